/*
 * Each test drives GunSelection's public methods on the Menu scene, then checks what is shown and
 * what PlayerPrefs holds. Visibility is read through activeInHierarchy, so an object is hidden
 * when it or any parent is inactive. Browsing is traced through the price list 0, 300, 600, 900,
 * 100, 50 that the Menu scene gives the store.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class StoreTests {

	static GunSelection OpenStore (int coins)
	{
		// Saved guns and coins from an earlier test would otherwise carry over, because
		// PlayerPrefs is static. LoadScene clears the objects and the waiting coroutines.
		PlayerPrefs.DeleteAll ();
		PlayerPrefs.SetInt ("Coin", coins);
		Play.Load ("Menu");
		Frames.Run (Program.TypingSeconds);
		return Play.Find ("Store").GetComponent<GunSelection> ();
	}

	[Fact]
	public void StoreOpensOnGunZeroWithTheSavedCoins ()
	{
		GunSelection shop = OpenStore (500);
		// The coin label is expected with a leading space here, but as "200" without one after a
		// purchase.
		Assert.Equal (" 500", Play.TextOf ("Coins"));
		Assert.Equal (new[]{ true, false, false, false, false, false }, shop._guns.Select (g => g.activeSelf));
		Assert.False (Play.Shown ("Left"));
		Assert.True (Play.Shown ("Select"));
		Assert.False (Play.Shown ("Buy"));
		// Gun 0 is expected to be recorded as owned after opening, even though every saved value
		// was just cleared.
		Assert.Equal (1, PlayerPrefs.GetInt ("Gun0"));
	}

	[Fact]
	public void BrowsingShowsEachGunWithItsPriceOrSelect ()
	{
		GunSelection shop = OpenStore (0);
		// Gun 2 is marked as owned before browsing, so the second right() reaches a gun that shows
		// Select rather than Buy and Price.
		PlayerPrefs.SetInt ("Gun2", 1);
		shop.right ();
		Assert.True (Play.Shown ("Gun1") && Play.Shown ("Item1") && Play.Shown ("Left"));
		Assert.False (Play.Shown ("Gun0") || Play.Shown ("Item0") || Play.Shown ("Select"));
		Assert.Equal ("SHOTGUN", Play.TextOf ("GunName"));
		// Child 1 of Price is PriceText, because PriceIcon was parented first.
		Assert.Equal ("300", shop._priceButton.GetChild (1).GetComponent<Text> ().text);
		Assert.True (Play.Shown ("Buy") && Play.Shown ("Price"));
		// 0.1 s is ten frames of 0.01 s. TrimEnd ignores any trailing blanks after the typed part.
		Frames.Run (0.1f);
		Assert.Equal ("Powe", Play.TextOf ("Description").TrimEnd ());
		Frames.Run (Program.TypingSeconds);
		Assert.Equal (shop.gunsAndPropsDescriptions [1], Play.TextOf ("Description"));

		shop.right ();
		Assert.True (Play.Shown ("Select"));
		Assert.False (Play.Shown ("Buy") || Play.Shown ("Price"));
		// Starting at index 2, three more rights reach index 5, the last gun, where Right is
		// expected hidden. Five lefts then return to index 0.
		for (int n = 0; n < 3; n++) shop.right ();
		Assert.Equal ("GRENADE", Play.TextOf ("GunName"));
		Assert.False (Play.Shown ("Right"));
		for (int n = 0; n < 5; n++) shop.left ();
		Assert.True (Play.Shown ("Gun0") && Play.Shown ("Right"));
		Assert.False (Play.Shown ("Left"));
	}

	[Fact]
	public void BuyingTakesThePriceOrShowsNotEnough ()
	{
		GunSelection shop = OpenStore (500);
		// Gun 1 costs 300, so 500 - 300 leaves 200.
		shop.right ();
		shop.buy ();
		Assert.Equal ("200", Play.TextOf ("Coins"));
		Assert.Equal (200, PlayerPrefs.GetInt ("Coin"));
		Assert.Equal (1, PlayerPrefs.GetInt ("Gun1"));
		Assert.True (Play.Shown ("Select"));
		Assert.False (Play.Shown ("Buy") || Play.Shown ("Price"));

		// Gun 2 costs 600, more than the 200 left, so nothing is bought or saved.
		shop.right ();
		shop.buy ();
		Assert.True (Play.Shown ("NotEnough"));
		Assert.Equal (200, PlayerPrefs.GetInt ("Coin"));
		Assert.Equal (0, PlayerPrefs.GetInt ("Gun2"));
		shop.exitNotEnough ();
		Assert.False (Play.Shown ("NotEnough"));
	}

	[Fact]
	public void ItemsFromIndexFourAreBoughtEachTime ()
	{
		GunSelection shop = OpenStore (1000);
		// Four rights reach index 4, priced 100. Two buys give 1000 - 2 × 100 = 800, and Gun4 is
		// still expected unrecorded.
		for (int n = 0; n < 4; n++) shop.right ();
		shop.buy ();
		shop.buy ();
		Assert.Equal (800, PlayerPrefs.GetInt ("Coin"));
		Assert.Equal ("800", Play.TextOf ("Coins"));
		Assert.Equal (0, PlayerPrefs.GetInt ("Gun4"));
	}

	[Fact]
	public void SelectingSavesTheWeaponOrderAndOpensTheLevels ()
	{
		GunSelection shop = OpenStore (0);
		// The static keeps its value between tests, so it is reset first.
		GunSelection.y = 0;
		shop.right ();
		shop.select ();
		Assert.Equal (3, PlayerPrefs.GetInt ("EquipeItem"));
		Assert.True (Play.Shown ("LevelPanel"));
		Assert.False (Play.Shown ("Store"));
		Assert.Equal (1, GunSelection.y);

		shop.Level_Back ();
		Assert.True (Play.Shown ("Store"));
		Assert.False (Play.Shown ("LevelPanel"));
	}

	[Fact]
	public void LevelSelectLoadsTheGameWithThatObjective ()
	{
		// bl_SceneLoader loads at once, so Store is already gone without running a frame.
		OpenStore (0).Level_Select (3);
		Assert.Equal (3, PlayerPrefs.GetInt ("Levels"));
		Assert.Null (Play.Find ("Store"));
		Frames.Run (Program.TypingSeconds);
		Assert.Equal ("Their boss is about to takeoff on his helicopter, kill him before he escapes.", Play.TextOf ("ObjectiveText"));
	}

	[Fact]
	public void BackShowsTheMainMenu ()
	{
		OpenStore (0).back ();
		Frames.Run (Program.TypingSeconds);
		Assert.False (Play.Shown ("Store"));
		Assert.True (Play.Shown ("MainMenu"));
		Assert.Equal ("MAIN MENU", Play.TextOf ("Title"));
	}

	[Fact]
	public void CloseDemoEndsThePlayerLoop ()
	{
		// quitting is a static event, so the listener is removed before the assert; otherwise it
		// would stay attached for later tests.
		bool quit = false;
		System.Action listener = () => quit = true;
		Application.quitting += listener;
		OpenStore (0);
		Play.Find ("Close").GetComponent<closedemo> ().CloseDemo ();
		Application.quitting -= listener;
		Assert.True (quit);
	}
}
