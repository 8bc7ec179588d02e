/*
 * Each frame, copies only the X Euler angle of point's rotation onto this object and sets Y and Z
 * to zero.
 */
using UnityEngine;

public class limSkyBox : MonoBehaviour 
{
	public GameObject point;
	
	void Start () 
	{
	}
	
	void Update () 
	{
		transform.rotation = Quaternion.Euler (point.transform.rotation.eulerAngles.x, 0, 0);
	}
}
