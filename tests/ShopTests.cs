/*
 * These tests drive the menu's two shops through ShopScene.Menu, which boots an edition with a
 * given sunga balance and a filled price table. The item-shop tests click from the upgrade screen
 * through to confirmation and check the ShopSQBought prefs, the SungaAmount pref and the balance
 * labels. The currency-shop tests choose a pack, then check the billing key, the requested and
 * consumed product names, the credited sungas, ad removal and the popup titles that
 * MobileNativeMessage records. A purchase only counts as paid when GoogleIAB.PayForNextPurchase is
 * called before the confirm click.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class ShopTests : HostTest
{
	/// <summary>
	/// Enumerable.Last throws if no popup was shown, so any test calling this also requires a
	/// popup.
	/// </summary>
	static string Last() => MobileNativeMessage.Shown.Last().title;

	/// <summary>
	/// Free item 2 costs 10·2 = 20 and paid item 49 costs 20·49 = 980. From 1000 that leaves 980
	/// and 20. The label named ShopSQSungaPaidLabel shows the edition's own cost in both rows.
	/// </summary>
	[Theory] // The item shop: the edition's cost is shown, asked, paid; item 49 brings arrows
	[InlineData("free", 2, 20, 0)]
	[InlineData("paid", 49, 980, 5)]
	public void ItemShopBuysAnAffordableItem(string edition, int item, int cost, int arrows)
	{
		var menu = ShopScene.Menu(edition, 1000);
		menu.UpgradeItemsClicked();
		Assert.Equal(cost.ToString(), menu.ShopSQSungaPaidLabel[item].text);
		Assert.True(menu.ShopSQImageObj[item].activeSelf);
		menu.ShopBuyItemClicked(item);
		Assert.True(menu.ShopConfirmObj.activeSelf);
		Assert.Equal(cost.ToString(), menu.ShopBuyAmountLabel.text);
		menu.ClickedBuyYesButton();
		Assert.Equal(2, PlayerPrefs.GetInt("ShopSQBought" + item));
		Assert.Equal(1000 - cost, PlayerPrefs.GetInt("SungaAmount"));
		Assert.Equal((1000 - cost).ToString(), menu.MenuSungaAmount.text);
		Assert.Equal((1000 - cost).ToString(), menu.ShopSungaAmount.text);
		Assert.Equal(arrows, PlayerPrefs.GetInt("CrossbowArrowsNo"));
		Assert.False(menu.ShopConfirmObj.activeSelf);
		Assert.False(menu.ShopSQSunga[item].activeSelf);
	}

	/// <summary>
	/// Item 3 costs 30 on the free edition, more than the 25 held, so its dark cover and price stay
	/// shown. Item 2 costs 20 but is owned, so both are hidden. In both rows the click opens no
	/// confirmation and the balance stays 25.
	/// </summary>
	[Theory] // an item dearer than the purse, or already owned, is never offered
	[InlineData(3, false)]
	[InlineData(2, true)]
	public void ItemShopRefuses(int item, bool owned)
	{
		if (owned) PlayerPrefs.SetInt("ShopSQBought2", 2);
		var menu = ShopScene.Menu("free", 25);
		menu.UpgradeItemsClicked();
		Assert.Equal(!owned, menu.ShopSQDarkImageObj[item].activeSelf);
		Assert.Equal(!owned, menu.ShopSQSunga[item].activeSelf);
		menu.ShopBuyItemClicked(item);
		Assert.False(menu.ShopConfirmObj.activeSelf);
		Assert.Equal(25, menu.SungaAmount);
	}

	[Theory] // a safari update moves an old purchase to its new slot once, not on down the chain
	[InlineData("safari2")]
	[InlineData("4x4")]
	public void TheSafariUpdateMovesEachOldItemOnce(string edition)
	{
		PlayerPrefs.SetInt("ShopSQBought2", 2);
		var menu = ShopScene.Menu(edition, 0);
		// The old slot-2 purchase appears at slot 3 only. Slots 5 and 9 stay unowned, and the pref
		// for slot 5 stays 0.
		Assert.True(menu.ShopSQBought[3]);
		Assert.False(menu.ShopSQBought[5] || menu.ShopSQBought[9]);
		Assert.Equal(new[] { 2, 0 }, new[] { PlayerPrefs.GetInt("ShopSQBought3"), PlayerPrefs.GetInt("ShopSQBought5") });
	}

	[Fact] // The currency shop: the pack is chosen, billing keyed and asked; a paid purchase credits and removes ads
	public void CurrencyShopCreditsAPaidPack()
	{
		var menu = ShopScene.Menu("free", 5);
		menu.UpgradeItemsClicked();
		Assert.True(AdMobAndroid.BannerShown);
		menu.ClickedSungaShopButton();
		Assert.True(menu.SungaShopDiscloseAndroidObj.activeSelf);
		Assert.True(menu.SungaShopAllItemsObj.activeSelf);
		menu.ShopChestItemClicked();
		Assert.Equal("ICE_AGE_FREE_GOOGLE_PLAY_PUBLIC_KEY", GoogleIAB.PublicKey);
		Assert.True(menu.SungaShopBuyChoiceObj[3].activeSelf && menu.ShopConfirmObj.activeSelf);
		GoogleIAB.PayForNextPurchase();
		menu.ClickedBuyYesButton();
		Assert.Equal(new[] { "chest.100.sungas" }, GoogleIAB.Requested);
		Assert.Equal(105, PlayerPrefs.GetInt("SungaAmount"));
		Assert.Equal("105", menu.MenuSungaAmount.text);
		Assert.Equal(5, PlayerPrefs.GetInt("HaveBoughtSungas"));
		Assert.True(menu.AdRemove);
		Assert.False(AdMobAndroid.BannerShown);
		Assert.False(menu.ContactingStore || menu.SungaShopPleaseWaitObj.activeSelf);
		Assert.Equal("Purchase Successful", Last());
		Assert.Contains("100", MobileNativeMessage.Shown.Last().message);
	}

	[Fact] // the stand-in answers unpaid: nothing credited, the failure popup shows
	public void CurrencyShopIsUnpaidByDefault()
	{
		var menu = ShopScene.Menu("paid", 5);
		menu.UpgradeItemsClicked();
		menu.ClickedSungaShopButton();
		Assert.True(menu.SungaShopDisAndroiPaidObj.activeSelf);
		menu.ShopHandFullItemClicked();
		Assert.Equal("ICE_AGE_PAID_GOOGLE_PLAY_PUBLIC_KEY", GoogleIAB.PublicKey);
		menu.ClickedBuyYesButton();
		Assert.Equal(new[] { "handful.10.sungas" }, GoogleIAB.Requested);
		// Without PayForNextPurchase the request is made but nothing is consumed or credited, and
		// the please-wait state still clears.
		Assert.Empty(GoogleIAB.Consumed);
		Assert.Equal(5, PlayerPrefs.GetInt("SungaAmount"));
		Assert.Equal(0, PlayerPrefs.GetInt("HaveBoughtSungas"));
		Assert.False(menu.ContactingStore || menu.SungaShopPleaseWaitObj.activeSelf);
		Assert.Equal("Purchase Failed", Last());
	}

	[Theory] // each pack consumed under the name it was bought, so it can be bought again
	[InlineData("free", 0, "handful.10.sungas")]
	[InlineData("free", 3, "chest.100.sungas")]
	[InlineData("free", 4, "cart.300.sungas")]
	[InlineData("free", 5, "wagon.1000.sungas")]
	[InlineData("free", 6, "shed.3000.sungas")]
	[InlineData("safari2", 6, "safari2.shed.3000.sungas")]
	[InlineData("zombie", 3, "chest.65.sungas")]
	public void BoughtPackIsConsumedAndBuyableAgain(string edition, int pack, string product)
	{
		var menu = ShopScene.Menu(edition, 0);
		menu.UpgradeItemsClicked();
		menu.ClickedSungaShopButton();
		menu.ShopSungaItemNo = pack;
		for (int i = 0; i < 2; i++)
		{
			menu.SungaShopItemClicked();
			GoogleIAB.PayForNextPurchase();
			menu.ClickedBuyYesButton();
		}
		Assert.Equal(new[] { product, product }, GoogleIAB.Consumed);
		Assert.Equal(2 * ShopScene.Packs[pack], PlayerPrefs.GetInt("SungaAmount"));
		Assert.Equal("Purchase Successful", Last());
	}

	[Fact] // with no answer (Amazon asks nobody) the please-wait holds the shop, then ends by itself
	public void PleaseWaitEndsByItself()
	{
		var menu = ShopScene.Menu("amazon", 0);
		menu.UpgradeItemsClicked();
		menu.ClickedSungaShopButton();
		menu.ShopCartItemClicked();
		// No billing request is sent for this edition, yet the store-contact state and please-wait
		// screen are set.
		Assert.Empty(GoogleIAB.Requested);
		Assert.True(menu.ContactingStore && menu.SungaShopPleaseWaitObj.activeSelf);
		Engine.Run(450);
		// Back is ignored while waiting. The wait then ends by itself between 450 and 550 frames
		// in, and only after that does Back leave the sunga shop.
		menu.ClickedBackButton();
		Assert.True(menu.SungaShopScene && menu.SungaShopPleaseWaitObj.activeSelf);
		Assert.True(Engine.RunUntil(() => !menu.ContactingStore, 100));
		Assert.False(menu.SungaShopPleaseWaitObj.activeSelf || menu.SungaShopFadeObj.activeSelf);
		menu.ClickedBackButton();
		Assert.False(menu.SungaShopScene);
	}
}
