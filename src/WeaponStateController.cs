using System;
using UnityEngine;

/// <summary>
/// Which weapon the ranger holds: the gun is drawn while gunOn, the bow while CompoundBowOn.
/// </summary>
[Serializable]
public class WeaponStateController : MonoBehaviour
{
	public bool gunOn;
	public bool CompoundBowOn;
	public bool UnlimitedClips;
	public GameObject GunObj;

	/// <summary>
	/// Puts the gun away.
	/// </summary>
	public virtual void HolsterGun()
	{
		gunOn = false;
		if (GunObj != null) GunObj.SetActive(false);
	}
}
