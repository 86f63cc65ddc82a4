using System;
using UnityEngine;

/// <summary>
/// The gun's aim. RayHitSomething is what the last shot's ray struck; the tutorial reads how many
/// bottles were shot and whether all of them were.
/// </summary>
[Serializable]
public class GunAimer : MonoBehaviour
{
	public RaycastHit RayHitSomething;
	public bool AllBottlesShot;
	public int BootleShotCount;
}
