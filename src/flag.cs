using UnityEngine;

/// <summary>
/// The flag of a flag race: a car that touches it takes it from whoever held it, and it rides on
/// that car. idCar is the holder's contPoint.idCar, -1 while nobody holds it.
/// </summary>
public class flag : MonoBehaviour {

public static int idCar;
private Transform car;

void  Start (){
	idCar = -1;
}


void  Update (){

	if(car != null)
	{
	transform.position = car.position;
	}
}


void OnTriggerEnter(Collider col){

	contPoint cp = col.GetComponent<contPoint>();
	if(cp != null)
	{
	idCar = cp.idCar;
	car = col.transform;
	}
}
}
