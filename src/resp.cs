/*
 * Keeps this object 3 units above the player car chosen by indexCar. While that car's z roll is
 * between 150 and 210 degrees, a 5 second countdown runs and is shown. When it ends, the car is
 * set upright with zero roll and moved to this object's position.
 */
using UnityEngine;

public class resp : MonoBehaviour {


public Transform[] target;
private bool recpB;

public GUIStyle text;
private float timer = 5;
private int indexCar;

void  Start (){
 text.fontSize =  Screen.width/30;
 indexCar = PlayerPrefs.GetInt("indexCar");
}

void  Update (){

	
Vector3 tarPos=new Vector3(target[indexCar].transform.position.x,target[indexCar].transform.position.y+3,target[indexCar].transform.position.z);

	this.transform.position=tarPos;


    if(recpB)
	{
	timer -= Time.deltaTime;
		if(timer <= 0)
		{
		// The new rotation takes x and y from this object's rotation, not from the car's.
		target[indexCar].transform.rotation = Quaternion.Euler(this.transform.rotation.eulerAngles.x, this.transform.rotation.eulerAngles.y, 0);
        target[indexCar].transform.position=this.transform.position;
		timer = 5;
		recpB = false;
		}
	}
	
	// Checked after the countdown each frame, so a car that is upright again clears recpB and
	// hides the label.
	if(target[indexCar].rotation.eulerAngles.z >= 150 && target[indexCar].rotation.eulerAngles.z <= 210)
	{
	recpB = true;
	}
    else
	{
	recpB = false;
	} 
}


void OnGUI() {

    
	if(recpB == true)
    {
  GUI.Label(new Rect(Screen.width/2.5f, Screen.height/4, 300, 100), "respawn  "+Mathf.Round(timer), text);
  }
	
}

}
