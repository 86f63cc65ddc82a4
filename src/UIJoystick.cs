using System;
using UnityEngine;

/// <summary>
/// An on-screen stick. Value is where the thumb is pushed; the stick remembers where it was placed.
/// </summary>
[Serializable]
public class UIJoystick : MonoBehaviour
{
	public Transform ThumbTransform;
	public Vector3 Value;
	Vector3 StartPosition;

	public virtual void Awake()
	{
		StartPosition = transform.localPosition;
	}

	/// <summary>
	/// Lets go of the stick: the thumb goes back to the centre.
	/// </summary>
	public virtual void ResetJoystick()
	{
		Value = Vector3.zero;
		if (ThumbTransform != null) ThumbTransform.localPosition = Vector3.zero;
	}

	/// <summary>
	/// Puts the stick back where it was placed, centred.
	/// </summary>
	public virtual void ResetPoJoystick()
	{
		transform.localPosition = StartPosition;
		ResetJoystick();
	}
}
