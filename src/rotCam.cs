/*
 * Swings the object left and right about y by 0.01 degrees per frame. The first swing lasts 4
 * seconds and every later one lasts 8, so the speed depends on frame rate.
 */
using UnityEngine;

public class rotCam : MonoBehaviour {

private bool RL;
private float timerRot = 4;


void  Start (){

timerRot = 4;
}


void  Update (){
	
	if(RL == false)
	{
	transform.Rotate(0, 0.01f, 0);
	timerRot -= Time.deltaTime;
		 if( timerRot <=0)
		 {
		 RL = true;
		 timerRot = 8;
		 }
	}
	
	if(RL == true)
	{
	transform.Rotate(0, -0.01f, 0);
		timerRot -= Time.deltaTime;
		 if( timerRot <=0)
		 {
		 RL = false;
		 timerRot = 8;
		 }
	}

}
}
