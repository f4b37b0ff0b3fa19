/*
 * Builds the shop canvas with its scroll view and the OnePlus popup prefab, then fills the rest
 * with placeholders. The first test buys items through the confirm board, watches the gold count
 * down, and leaves by Back, which saves. The second shows a purchase refused for lack of gold.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>J8: the shop, through CanvasShopControl as the scene joins it.</summary>
public class ShopTests : World {
	CanvasShopControl Shop() {
		GameObject canvas = Make("Canvas", null, "Canvas");
		canvas.AddComponent<AudioSource>();
		CanvasShopControl shop = canvas.AddComponent<CanvasShopControl>();
		shop.mask = Make("Mask", canvas.transform);
		shop.mask.AddComponent<ScrollRect>().verticalScrollbar = Make("Scrollbar", canvas.transform).AddComponent<Scrollbar>();
		shop.onePlus = Engine.Prefab(Element("OnePlus"));
		Fill(shop);
		// Fill creates the question board as an active element, so it is hidden here before any
		// BuyItem call.
		shop.questionBoard.SetActive(false);
		return shop;
	}

	[Fact]
	public void BuyingPaysTheGoldAndGivesTheItemAndBackSavesAndLeaves() {
		GlobalControl global = MainScene.BuildGlobal();
		global.gold = 5000;
		global.rock = 4;
		CanvasShopControl shop = Shop();
		Engine.Step();

		shop.BuyItem(1);
		Assert.True(shop.questionBoard.activeSelf);
		Assert.Equal("You definitely want to buy " + shop.listNameItem[1], shop.textQuestionBoard.text);
		shop.YesBuy();
		// YesBuy gives the item at once, but the gold reaches its new value only after the
		// countdown: 5000 − 300 = 4700 after 3 s.
		Assert.Equal(1, global.fertilizer);
		Engine.Run(3);
		Assert.Equal(4700, global.gold);
		Assert.Equal("4700", shop.gold.text);

		shop.BuyItem(5);
		shop.YesBuy();
		Engine.Run(3);
		Assert.Equal(5, global.rock);
		// Buying the rock also disables the first defensive item's button and relabels it Sold
		// Out.
		Assert.False(shop.listButtonDefensiveItem[0].enabled);
		Assert.Equal("Sold\nOut", shop.listButtonDefensiveItem[0].GetComponentInChildren<Text>().text);

		shop.BuyItem(9);
		Assert.Equal("You definitely want to unlock " + shop.listNameItem[9], shop.textQuestionBoard.text);
		shop.NoBuy();
		Assert.False(global.ListPlantUnlock[13]);
		shop.BuyItem(9);
		shop.YesBuy();
		// This click comes while the gold from item 9 is still counting down, so the test expects
		// it to do nothing.
		shop.BuyItem(16);
		Engine.Run(3);
		Assert.True(global.ListPlantUnlock[13]);
		Assert.False(global.ListOutfitEquiped[0], "a click while the gold still counts down is ignored");

		shop.BuyItem(0);
		shop.YesBuy();
		shop.Back();
		Engine.Run(0.5f);
		Assert.Equal(new[] { "ChoosePlant" }, Engine.LoadedScenes);
		// Back saves before leaving, so the file holds the gold left after items 5, 9 and 0 are
		// paid for: 3685.
		Assert.Contains("\"gold\":3685", System.IO.File.ReadAllText(SaveFile));
	}

	[Fact]
	public void NotEnoughGoldIsRefused() {
		GlobalControl global = MainScene.BuildGlobal();
		global.gold = 300;
		CanvasShopControl shop = Shop();
		Engine.Step();
		shop.BuyItem(1);
		Engine.Step();
		Assert.False(shop.questionBoard.activeSelf);
		// A refusal opens no question board; instead a OnePlus popup says Not Enough Gold, and
		// nothing is paid or given.
		Assert.Equal("Not Enough Gold", GameObject.Find("OnePlus(Clone)").GetComponentInChildren<Text>().text);
		Assert.Equal(300, global.gold);
		Assert.Equal(0, global.fertilizer);
	}
}
