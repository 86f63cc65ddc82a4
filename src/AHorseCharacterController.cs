using System;
using UnityEngine;

/// <summary>
/// The horse. HorseRide is true while the ranger rides it.
/// </summary>
[Serializable]
public class AHorseCharacterController : MonoBehaviour
{
	public bool HorseRide;
}
