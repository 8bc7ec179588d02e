/*
 * Turns this object toward the current gate, or toward targetFlag in mode 1 when flag.idCar is
 * nonzero, and measures the distance to that target. It tints strelka from green to white as that
 * distance nears the largest one seen so far. OnGUI shows the rounded distance, the player's
 * points out of 5 and a "gate:" label.
 */
using UnityEngine;

public class loocGate : MonoBehaviour {
public GameObject strelka;
public Transform[] gate;
public Transform targetFlag;


Color colorStart = Color.green;
Color colorEnd = Color.white;

private float dist;
private float dist1;
private int modeGame;

public GUIStyle text;
public GUIStyle text1;

void  Start (){
 
	text.fontSize =  Screen.width/45;
	text1.fontSize =  Screen.width/30;
	
	// Read once at start, so a mode change saved later has no effect on this scene.
	modeGame = PlayerPrefs.GetInt("modeGame");
}


void  Update (){
	
	if(modeGame == 0)
	{
	// contPoint.numberGate indexes gate, so it must stay below gate.Length.
	transform.LookAt(gate[contPoint.numberGate]);
	  dist = Vector3.Distance(transform.position,gate[contPoint.numberGate].transform.position);
	}
	
	if(modeGame == 1)
	{
	
	if(flag.idCar == 0)
	{
	transform.LookAt(gate[contPoint.numberGate]);
	  dist = Vector3.Distance(transform.position,gate[contPoint.numberGate].transform.position);
	}
	else
	{
	transform.LookAt(targetFlag);
	  dist = Vector3.Distance(transform.position,targetFlag.transform.position);
	}
	}
	
	
	
	 // dist1 only grows, so dist / dist1 stays between 0 and 1. For example, with dist1 at 100 and
	 // dist at 25, the arrow is a quarter of the way from green to white.
	 if (dist1 < dist) {
      dist1 = dist;
    }
   
	    strelka.renderer.material.color = Color.Lerp(colorStart, colorEnd, dist / dist1);

}

void OnGUI() {
   
  GUI.Label(new Rect( Screen.width/2.4f, Screen.height/1.1f, 200, 200), Mathf.Round(dist)+"m", text1);
  
  
   GUI.Label(new Rect(Screen.width/10, Screen.height/27, 200, 200),contPoint.pointPlayer+"/5", text);
   

   
  GUI.Label(new Rect(Screen.width/50, Screen.height/50, 200, 200),"gate:", text1);
}
}
