/*
 * Treats six scenery objects as one set: TutorialOn, called from Awake, hides all of them, and
 * TutorialOff shows them again.
 */
using System;
using UnityEngine;

[Serializable]
public class IceAgeIslandMainLoop : MonoBehaviour
{
	public GameObject[] TutorialScenearyObj;
	public IceAgeIslandMainLoop() { TutorialScenearyObj = new GameObject[6]; }

	public virtual void Awake()
	{
		TutorialOn();
	}
	public virtual void TutorialOn()
	{
		int i = 0;
		// Both loops expect exactly six entries, but the Inspector can change the array's length.
		for (; i < 6; i++)
		{
			TutorialScenearyObj[i].SetActive( false );
		}
	}
	public virtual void TutorialOff()
	{
		int i = 0;
		for (; i < 6; i++)
		{
			TutorialScenearyObj[i].SetActive( true );
		}
	}
	public virtual void Main()
	{
	}
}
