using System;
using UnityEngine;

/// <summary>
/// The bike. BikeRide is true while the ranger rides it.
/// </summary>
[Serializable]
public class BikeMain : MonoBehaviour
{
	public bool BikeRide;
}
