/*
 * Plays audio whenever a collider with any tag other than "Untagged" enters this trigger.
 */
using UnityEngine;

public class soundClash : MonoBehaviour {

public AudioSource audio;

void  Start (){

}


void  Update (){

}

void OnTriggerEnter (Collider col) {

	if(col.tag != "Untagged")
	{
	audio.Play();
	}
}

}
