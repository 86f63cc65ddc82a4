/*
 * When a collider tagged JeepDriver enters this trigger, AnimalsOff is broadcast with the value
 * 100 to AnimalsObj and its children.
 */
using System;
using UnityEngine;

[Serializable]
public class CanyonRunOff : MonoBehaviour
{
	public GameObject AnimalsObj;	public CanyonRunOff() {}

	public virtual void OnTriggerEnter( Collider other )
	{
		if ( other.gameObject.tag == "JeepDriver" )
		{
			// DontRequireReceiver means objects that have no AnimalsOff method are passed over
			// without an error.
			AnimalsObj.BroadcastMessage("AnimalsOff", 100, SendMessageOptions.DontRequireReceiver);
		}
	}
	public virtual void Main()
	{
	}
}
