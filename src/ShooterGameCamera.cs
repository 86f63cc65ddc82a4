using System;
using UnityEngine;

/// <summary>
/// The ranger's camera. GamePaused is set by the pause scroll while the map is open.
/// </summary>
[Serializable]
public class ShooterGameCamera : MonoBehaviour
{
	public bool GamePaused;
}
