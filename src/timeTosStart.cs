/*
 * Holds the three bots and the chosen player car kinematic during a 5 second countdown shown on
 * screen, then releases them. Only the car at indexCar stays active. Once contPoint.finish is set,
 * all four cars get a drag of 5.
 */
using UnityEngine;

public class timeTosStart : MonoBehaviour {

public GameObject[] carBot;
public GameObject[] carPlayer;

private int indexCar;

private float TimerToStart = 5;

public GUIStyle text;

void  Start (){

TimerToStart = 5;

carBot[0].rigidbody.isKinematic = true;
carBot[1].rigidbody.isKinematic = true;
carBot[2].rigidbody.isKinematic = true;

indexCar = PlayerPrefs.GetInt("indexCar");
carPlayer[indexCar].rigidbody.isKinematic = true;


 text.fontSize =  Screen.width/10;
 
 
 	// Every player car is turned off first, so only the one saved as indexCar is left active.
 	for (int i=0; i < carPlayer.Length; i++) 
	{
	carPlayer[i].SetActive(false);
	}
	
carPlayer[indexCar].SetActive(true);	
}


void  Update (){

if(TimerToStart > 0)
{
TimerToStart -= Time.deltaTime;	
}

// After the countdown, this runs on every frame and sets isKinematic to false again each time.
if(TimerToStart <= 0)
{
carBot[0].rigidbody.isKinematic = false;
carBot[1].rigidbody.isKinematic = false;
carBot[2].rigidbody.isKinematic = false;
carPlayer[indexCar].rigidbody.isKinematic = false;
}

if(contPoint.finish == true)
{
carBot[0].rigidbody.drag = 5;
carBot[1].rigidbody.drag = 5;
carBot[2].rigidbody.drag = 5;
carPlayer[indexCar].rigidbody.drag = 5;
}


}

void OnGUI() {

  if(TimerToStart >0)
  {
  // The time is rounded, so 4.6 seconds left shows as 5.
  GUI.Label(new Rect (Screen.width/2.1f, Screen.height/3, 100, 100), ""+Mathf.Round(TimerToStart), text);
  }

}
}
