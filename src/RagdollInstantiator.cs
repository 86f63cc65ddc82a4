using System;
using UnityEngine;

/// <summary>
/// Puts a ragdoll in place of the body when the animal dies and removes it again.
/// </summary>
[Serializable]
public class RagdollInstantiator : MonoBehaviour
{
	public GameObject Ragdoll;
	public GameObject BodyObj;
	public GameObject RagdollObj;

	/// <summary>
	/// The body is hidden and a ragdoll made where it was.
	/// </summary>
	public virtual void Die()
	{
		Transform body = BodyObj != null ? BodyObj.transform : transform;
		RagdollObj = (GameObject)Instantiate(Ragdoll, body.position, body.rotation);
		if (BodyObj != null) BodyObj.SetActive(false);
	}

	/// <summary>
	/// The ragdoll is removed, ready for the next death.
	/// </summary>
	public virtual void DestroyDie()
	{
		if (RagdollObj != null) Destroy(RagdollObj);
		RagdollObj = null;
	}
}
