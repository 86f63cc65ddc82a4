using System;
using UnityEngine;

/// <summary>
/// The jeep. The flags say whether the ranger can drive it, drives it, stands at the rifle in the
/// back, is getting in or out; JeepHumanExitTrans is where passengers step out.
/// </summary>
[Serializable]
public class CarMain : MonoBehaviour
{
	public bool CanJeepDrive;
	public bool DriverSteer;
	public bool JeepPickRiffle;
	public bool JeepEnter;
	public bool JeepGettingOut;
	public Transform JeepHumanExitTrans;
	public Rigidbody JeepRigidbody;
	public float JeepThrottle;

	/// <summary>
	/// The jeep stops where it is while the game pauses.
	/// </summary>
	public virtual void PauseBrakeStop()
	{
		JeepThrottle = 0;
		if (JeepRigidbody != null) JeepRigidbody.velocity = Vector3.zero;
	}
}
