/*
 * Plays s[0] or s[1] at random on start. Integer Random.Range excludes 3, so rnd is 1 or 2.
 */
using UnityEngine;

public class sound : MonoBehaviour {


public AudioSource[] s;
private int rnd;

void  Start (){

rnd = Random.Range (1,3);

if(rnd == 1)
{
s[0].Play();
}

if(rnd == 2)
{
s[1].Play();
}

}


void  Update (){

}
}
