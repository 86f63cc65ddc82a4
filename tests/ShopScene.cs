// The menu scene with its shop filled in as the scene file would: 50 items (0 and 1 free, item n
// costing 10n sungas on free editions and 20n on paid ones) and the seven sunga packs.
using System;
using UnityEngine;

public static class ShopScene
{
	public static readonly int[] Packs = { 10, 20, 45, 100, 300, 1000, 3000 };

	public static Action<LoadMainLoop> Edition(string name) => name switch
	{
		"free" => l => { l.IceAgeGame = true; l.AndroidVersion = true; l.FreeVersion = true; },
		"paid" => l => { l.IceAgeGame = true; l.AndroidVersion = true; },
		"safari2" => l => { l.Safari2Game = true; l.AndroidVersion = true; l.FreeVersion = true; },
		"4x4" => l => { l.Safari4x4Game = true; l.AndroidVersion = true; l.FreeVersion = true; },
		"zombie" => l => { l.ZombieGame = true; l.ZombieDinoGame = true; l.AndroidVersion = true; l.FreeVersion = true; },
		"amazon" => l => { l.IceAgeGame = true; l.AndroidVersion = true; l.AmazonVersion = true; l.FreeVersion = true; },
		_ => throw new ArgumentException(name)
	};

	/// <summary>Boots the edition to the menu with the player holding the sungas, until play shows.</summary>
	public static MenuMainLoop Menu(string edition, int sungas)
	{
		var menu = Scenes.BootToMenu(Edition(edition));
		menu.ShopMaxItems = 50;
		for (int i = 2; i < 50; i++) { menu.ShopSQSungaFreeCost[i] = 10 * i; menu.ShopSQSungaPaidCost[i] = 20 * i; }
		for (int i = 0; i < 7; i++)
		{
			menu.SungaShopSungas[i] = menu.SungaZombieShopSungas[i] = Packs[i];
			menu.SungaShopZombiePrice[i] = "$" + i;
			menu.SungaShopZombieAmounts[i] = Packs[i].ToString();
		}
		PlayerPrefs.SetInt("SungaAmount", sungas);
		if (!Scenes.RunUntilPlayShows(menu)) throw new InvalidOperationException("the menu never showed play");
		return menu;
	}
}
