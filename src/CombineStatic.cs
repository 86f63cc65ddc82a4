/*
 * Combines the meshes under OurObj for static batching once, in Awake, before the first frame is
 * drawn.
 */
using System;
using UnityEngine;

[Serializable]
public class CombineStatic : MonoBehaviour
{
	public GameObject OurObj;	public CombineStatic() {}

	public virtual void Awake()
	{
		StaticBatchingUtility.Combine( OurObj );
	}
	public virtual void Main()
	{
	}
}
