/*
 * Holsters the weapon controller's gun on every frame it is out, so this character never keeps it
 * drawn.
 */
using System;
using UnityScript.Lang;
using Boo.Lang;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
public class AIRangerCharacterControllerJS : MonoBehaviour
{
	public WeaponStateController OurWeaponStateController;

	public virtual void Update()
	{
		if (OurWeaponStateController.gunOn)
		{
			OurWeaponStateController.HolsterGun();
		}
	}

	public virtual void Main()
	{
	}
}
