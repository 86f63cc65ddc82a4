/*
 * When a collider tagged JeepDriver enters this trigger, broadcasts CanyonOn with 9 and 10 to
 * every animal under AnimalsObj, starting their canyon runs.
 */
using UnityEngine;

public class CanyonRun : MonoBehaviour
{
	public GameObject AnimalsObj;

	public MainLoop OurDinoMainLoop;


	
	public void OnTriggerEnter (Collider other) 
	{
		if (other.gameObject.tag == "JeepDriver")
		{
			AnimalsObj.BroadcastMessage("CanyonOn", 9, SendMessageOptions.DontRequireReceiver);	
			AnimalsObj.BroadcastMessage("CanyonOn", 10, SendMessageOptions.DontRequireReceiver);	
		}


	}
}
