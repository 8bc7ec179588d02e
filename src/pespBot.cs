/*
 * Moves a bot car back to pointResp if it stays inside a "limPoint" trigger for 5 seconds. Leaving
 * the trigger stops the countdown. OnGUI draws the bot's points out of 5 above the car, using the
 * contPoint counter that matches idCar 1, 2 or 3.
 */
using UnityEngine;

public class pespBot : MonoBehaviour {

public int idCar;
public GameObject pointResp;
public GUIStyle text;

private bool stopBot;
private float timer = 5;


void  Start (){
 text.fontSize =  Screen.width/60;
}


void  Update (){
	
	if(stopBot == true)
	{
		timer -= Time.deltaTime;
		if( timer <= 0)
		{
		this.transform.position = pointResp.transform.position;
		stopBot = false;
		// OnTriggerExit clears stopBot without resetting timer, so a later entry continues from
		// the time that was left.
		timer = 5;
		}
	}
	
	}
	
	
void OnTriggerEnter(Collider col){
	
	if(col.tag =="limPoint") 
	{ 
	 stopBot = true;
	}
	}
	void OnTriggerExit(Collider col){
	
	if(col.tag =="limPoint") 
	{ 
	 stopBot = false;
	}
	}
void OnGUI() {
    Vector3 screenPos = Camera.main.WorldToScreenPoint(transform.position);
    if(idCar == 1)
    {
      // A positive z in camera space means the car is in front of the camera. A label is drawn
      // only then, and only once the bot has at least one point.
      if(Camera.main.transform.InverseTransformPoint(transform.position).z > 0 && contPoint.pointBot_1 > 0)
      {
        // GUI coordinates count y from the top while screen points count from the bottom, hence
        // Screen.height - screenPos.y. The label sits 25 pixels left of the car and 50 pixels
        // above it.
        GUI.Label(new Rect(screenPos.x - 25, Screen.height - screenPos.y - 50, 200, 30), contPoint.pointBot_1+"/5", text);
      }
    }
    
    
    if(idCar == 2)
    {
      if(Camera.main.transform.InverseTransformPoint(transform.position).z > 0 && contPoint.pointBot_2 > 0)
      {
        GUI.Label(new Rect(screenPos.x - 25, Screen.height - screenPos.y - 50, 200, 30), contPoint.pointBot_2+"/5", text);
      }
    }
    
    if(idCar == 3)
    {
      if(Camera.main.transform.InverseTransformPoint(transform.position).z > 0 && contPoint.pointBot_3 > 0)
      {
        GUI.Label(new Rect(screenPos.x - 25, Screen.height - screenPos.y - 50, 200, 30), contPoint.pointBot_3+"/5", text);
      }
    }
    
  }
	
}
