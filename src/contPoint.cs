using UnityEngine;

/// <summary>
/// On every car: scores a point for each of the track's gates passed in order (in a flag race only
/// while this car holds the flag). The first car to 5 finishes the race; a player's win in career
/// opens the same race on the next track.
/// </summary>
public class contPoint : MonoBehaviour {

public int idCar;
public Transform[] gate;

public static int numberGate;
public static int pointPlayer;
public static int pointBot_1;
public static int pointBot_2;
public static int pointBot_3;
public static bool finish;

private int nextGate;
private int modeGame;
private int gameModeQC;

void  Start (){

	// Statics outlive a scene, so each race starts from zero.
	if(idCar == 0)
	{
	pointPlayer = 0;
	numberGate = 0;
	finish = false;
	}
	if(idCar == 1) { pointBot_1 = 0; }
	if(idCar == 2) { pointBot_2 = 0; }
	if(idCar == 3) { pointBot_3 = 0; }

	modeGame = PlayerPrefs.GetInt("modeGame");
	gameModeQC = PlayerPrefs.GetInt("gameModeQC");
}


void OnTriggerEnter(Collider col){

	if(finish || col.transform != gate[nextGate])
	{
	return;
	}
	if(modeGame == 1 && flag.idCar != idCar)
	{
	return;
	}

	nextGate = (nextGate + 1) % gate.Length;

	int point = 0;
	if(idCar == 0) { numberGate = nextGate; point = ++pointPlayer; }
	if(idCar == 1) { point = ++pointBot_1; }
	if(idCar == 2) { point = ++pointBot_2; }
	if(idCar == 3) { point = ++pointBot_3; }

	if(point >= 5)
	{
	finish = true;
		// The scene track_N opens its own number, which gameMode reads as the next track's lock.
		if(idCar == 0 && gameModeQC == 1)
		{
		PlayerPrefs.SetInt((modeGame == 0 ? "openTrackGate_" : "openTrackFlag_") + Application.loadedLevelName.Replace("track_", ""), 1);
		}
	}
}
}
