using System;
using UnityEngine;

/// <summary>
/// Sits on the object tagged "AreaParts" and hands the hunt's main scripts to whoever finds it.
/// The references are set in the scene.
/// </summary>
[Serializable]
public class GameControlScripts : MonoBehaviour
{
	public MainLoop OurDinoMainLoop;
	public Quest OurQuest;
	public SceneController OurSceneController;
	public AIHumanCharacterControllerJS OurHumanAI;
	public CharacterController OurHumanCharacterController;
	public GunAimer OurGunAimer;
	public WeaponStateController OurWeaponStateController;
	public CarMain OurJeepMain;
	public Transform RangerTransform;
	/// <summary>
	/// True while the menu is up; the menu clears it when a hunt starts and MainLoop sets it on the
	/// way back.
	/// </summary>
	public bool InMenu = true;
}
