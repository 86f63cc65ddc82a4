// The scenes the game's files expect, built in code as the engine would load them from scene files.
// Engine and widget references are filled with blank objects (Engine.FillReferences); references to
// the game's own classes are wired here.
using System;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
	public static T Add<T>(string name, string tag = "Untagged") where T : MonoBehaviour
	{
		var go = new GameObject(name) { tag = tag };
		var c = go.AddComponent<T>();
		Engine.FillReferences(c);
		return c;
	}

	/// <summary>The boot scene: the loader, set up for one edition and platform, and its loading view (slots dark).</summary>
	public static LoadMainLoop Boot(Action<LoadMainLoop> edition)
	{
		var loader = Add<LoadMainLoop>("LoadingMainLoop");
		edition(loader);
		foreach (var slot in loader.LoadingSymbolGUIImage) slot.color = new Color(1, 1, 1, 0);
		new GameObject("Loading UI Root");
		return loader;
	}

	/// <summary>The menu scene with the hunt's main object and map, the rate helper and the try-me button (games 0..10).</summary>
	public static MenuMainLoop Menu()
	{
		var listener = new GameObject("AudioListener") { tag = "AudioListener" };
		listener.AddComponent<AudioListener>();
		var parts = Add<GameControlScripts>("AreaParts", "AreaParts");
		parts.OurDinoMainLoop = Add<MainLoop>("MainLoop");
		parts.OurSceneController = Add<SceneController>("SceneController");
		var map = parts.OurDinoMainLoop.OurNGUIMessages = Add<NGUIMessages>("NGUIMessages");
		map.OurSceneController = parts.OurSceneController;
		map.MapGCObj = new GameObject[36]; // the scene's marker list: the marker loops run to 35
		map.OurShooterGameCamera = Add<ShooterGameCamera>("GameCamera");
		Add<Etc>("Etc", "Etc");
		var menu = Add<MenuMainLoop>("MenuMainLoop", "MenuMainLoop");
		menu.ScrollMenuAnimation.AddClip("ScrollOpen", 1f);
		menu.ScrollMenuAnimation.AddClip("ScrollClose", 1f);
		menu.FadeScript = Add<Fade>("Fade");
		menu.FadeCanvasObj = menu.FadeScript.gameObject;
		menu.TryMeMax = 10;
		Array.Fill(menu.SungaShopZombiePrice, "");
		Array.Fill(menu.SungaShopZombieAmounts, "");
		menu.TryMeEventObj.AddComponent<TryMe>();
		return menu;
	}

	/// <summary>Runs frames until the loader asks for the menu scene, then builds it.</summary>
	public static MenuMainLoop BootToMenu(Action<LoadMainLoop> edition)
	{
		Boot(edition);
		if (!Engine.RunUntil(() => Application.LoadedLevels.Contains("MenuScene"), 100))
			throw new InvalidOperationException("the loader never asked for MenuScene");
		return Menu();
	}

	/// <summary>Runs the menu until one of its play buttons shows.</summary>
	public static bool RunUntilPlayShows(MenuMainLoop menu)
	{
		Engine.Frame();
		return Engine.RunUntil(() => menu.DesktopPlayButtonObj.activeSelf || menu.AndroidPlayButtonObj.activeSelf || menu.IosPlayButtonObj.activeSelf, 500);
	}
}
