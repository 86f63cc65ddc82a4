/*
 * Holds a Unity component's configuration in public fields only: boolean switches, arrays of
 * scene-name strings and integer counts, which the Inspector can edit. The class declares no
 * methods and keeps no rule tying switches, arrays and counts together.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

[Serializable]
public class SceneBuildSettings : MonoBehaviour {
	
		/// <summary>
		/// Every switch starts false, so a freshly added component has none set until the Inspector
		/// or other code sets it.
		/// </summary>
		public bool ResetAll = false;
		public bool FreeVersion = false;
		public bool AndroidVersion = false;
		public bool KindleVersion = false;
		public bool AmazonVersion = false;
		public bool IpadVersion = false;
		public bool IphoneVersion = false;
		public bool UniversalVersion = false;
		public bool PCVersion = false;
		public bool MacVersion = false;
		public bool BlackBerryVersion = false;
		public bool Win8Version = false;
		public bool WP8Version = false;
		public bool ZombieGame = false;
		public bool ZombieFortress = false;
		public bool ZombieDinoGame = false;
		public bool ZombieIceAgeGame = false;
		public bool ZombieSafariGame = false;
		public bool ZombieTrophyGame = false;
		public bool AssassinGame = false;
		public bool IceAgeGame = false;
		public bool Safari2Game = false;
		public bool Dino2Game = false;
		public bool TrophyHuntGame = false;
		public bool DinoSafariGame = false;
		public bool Safari4x4Game = false;
		/// <summary>
		/// These arrays have no initializer, so in plain C# they are null until assigned.
		/// </summary>
		public string[] ResetAllScenes;
		public string[] ZombieFortressScenes;
		public string[] ZombieDinoScenes;
		public string[] ZombieIceAgeScenes;
		public string[] ZombieSafariScenes;
		public string[] ZombieTrophyScenes;
		public string[] AssassinScenes;
		public string[] IceAgeScenes;
		public string[] Safari2Scenes;
		public string[] Dino2Scenes;
		public string[] TrophyHuntScenes;
		/// <summary>
		/// Nothing links each count to the Length of the array with the matching name, so the two
		/// can differ.
		/// </summary>
		public int ZombieFortressScenesMax;
		public int ZombieDinoScenesMax;
		public int ZombieIceAgeScenesMax;
		public int ZombieSafariScenesMax;
		public int ZombieTrophyScenesMax;
		public int AssassinScenesMax;
		public int IceAgeScenesMax;
		public int Safari2ScenesMax;
		public int Dino2ScenesMax;
		public int TrophyHuntScenesMax;
		/// <summary>
		/// These start at zero, zero and null respectively.
		/// </summary>
		public int SceneMax;
		public int iLoop;
		public string MapString;
}
