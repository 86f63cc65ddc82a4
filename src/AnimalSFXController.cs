using System;
using UnityEngine;

/// <summary>
/// An animal's one-shot sounds, each played by the AI at its moment.
/// </summary>
[Serializable]
public class AnimalSFXController : MonoBehaviour
{
	public AudioSource CallOutSound;
	public AudioSource RoarSound;
	public AudioSource DieSound;
	public AudioSource TailSound;
	public AudioSource PushSound;

	public virtual void OnCallOut() { PlayOnce(CallOutSound); }
	public virtual void OnRoar() { PlayOnce(RoarSound); }
	public virtual void OnDie() { PlayOnce(DieSound); }
	public virtual void OnTail() { PlayOnce(TailSound); }
	public virtual void OnPush() { PlayOnce(PushSound); }

	public virtual void PlayOnce(AudioSource Sound)
	{
		if (Sound != null) Sound.Play();
	}
}
