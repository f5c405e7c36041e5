/*
 * Tests cover unlocking through the store, the watch-video, try-later and daily-bonus popups, and
 * the surprise box. They check lock flags in GameManager's catalogues, the item InAppPurchases
 * holds, panel order on the navigation stack and picture sizes. BillingStore.SetPaidForTest and
 * AdNetwork.rewardedVideoReady decide whether a purchase or a video succeeds, and PlayerPrefs
 * decides whether this counts as a first session. The helpers fill the prefab fields each panel
 * reads; the tests then push panels, call handlers and advance time with Engine.Run.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;
using State = GameNavigationController.GameState;

/// <summary>
/// Unlocking: the store, the popups around a rewarded video or a purchase, and the surprise box.
/// </summary>
public class StoreTests : Scene
{
	/// <summary>
	/// Each watch button carries a UIButton so its enabled state can be checked, and the buy
	/// button's texture shows its greyed state.
	/// </summary>
	static StorePanel Store (GameNavigationController nav)
	{
		StorePanel store = Panel<StorePanel> (nav, State.Store);
		store.itemsTextures = Textures (3);
		store.watchVideoButtons = new UITexture[3];
		for (int i = 0; i < 3; i++) {
			store.watchVideoButtons [i] = Add<UITexture> ("Watch" + i, store.gameObject);
			store.watchVideoButtons [i].gameObject.AddComponent<UIButton> ();
		}
		store.buyButton = Add<UIButton> ("Buy", store.gameObject);
		store.buyButton.gameObject.AddComponent<UITexture> ();
		store.watchButtonGreyed = new Texture (8, 8);
		store.buyButtonGreyed = new Texture (8, 8);
		return store;
	}

	/// <summary>
	/// The disabled alpha tween towards 0 on the congratulation popup's widget is what fades it
	/// before it closes.
	/// </summary>
	static void WatchPopup (GameNavigationController nav)
	{
		WatchVideoPopup popup = Panel<WatchVideoPopup> (nav, State.WatchVideoPopUp);
		popup.itemToUnlockTexture = Add<UITexture> ("Picture", popup.gameObject);
		popup.itemToUnloclText = Add<UILabel> ("Name", popup.gameObject);
		CongratzPopup congratz = Panel<CongratzPopup> (nav, State.CongratzPopup);
		congratz.imageHolder = Add<UITexture> ("Picture", congratz.gameObject);
		congratz.imageName = Add<UILabel> ("Name", congratz.gameObject);
		congratz.gameObject.AddComponent<UIWidget> ();
		Tween<TweenAlpha> (congratz.gameObject).to = 0f;
	}

	static SurprizeBox Box ()
	{
		SurprizeBox box = Add<SurprizeBox> ("SurpriseBox");
		box.categoriesText = new[] { "Summer", "Party", "Sport" };
		box.categoriesTextures = new[] { new Texture (400, 200), new Texture (400, 200), new Texture (400, 200) };
		// The scale tween starting from zero is what shrinks the box away.
		box.gameObject.AddComponent<TweenScale> ().from = new Vector3 (0, 0, 0);
		return box;
	}

	/// <summary>
	/// Every item of every catalogue GameManager holds.
	/// </summary>
	static IEnumerable<BaseItem> AllItems ()
	{
		// Reflection takes every public GameManager field holding a Dictionary<string, BaseItem>
		// and flattens the values, so any such catalogue field is covered.
		return typeof(GameManager).GetFields ().Select (f => f.GetValue (Manager ())).OfType<Dictionary<string, BaseItem>> ().SelectMany (c => c.Values);
	}

	[Fact]
	public void StoreUnlocksCategoriesByVideoAndEverythingOnlyWhenBillingSaysPaid ()
	{
		GameNavigationController nav = Nav ();
		StorePanel prefab = Store (nav);
		Engine.Frame ();
		Action<StorePanel>[] categoryButtons = { s => s.OnCategoryOneClicked (), s => s.OnCategoryTwoClicked (), s => s.OnCategoryThreeClicked () };
		// Pass i opens a fresh store after categories 0 to i-1 are unlocked. Their buttons must be
		// disabled and greyed, while the rest stay enabled with no texture. Pass 3 only checks and
		// leaves the store open.
		for (int i = 0; i <= 3; i++) {
			StorePanel store = Open<StorePanel> (nav, State.Store);
			for (int j = 0; j < 3; j++) {
				Assert.Equal (j >= i, store.watchVideoButtons [j].GetComponent<UIButton> ().isEnabled);
				Assert.Equal (j < i ? prefab.watchButtonGreyed : null, store.watchVideoButtons [j].mainTexture);
			}
			if (i < 3) {
				// A category button unlocks it by video, makes its picture the item to unlock and
				// shows the congratulation. One PopMenu returns to the main menu.
				categoryButtons [i] (store);
				Assert.False (Manager ().categoriesDictionary [i.ToString ()].isLocked);
				Assert.Same (prefab.itemsTextures [i], Purchases ().itemToUnlockTexture);
				AssertOnTop (nav, State.CongratzPopup);
				nav.PopMenu ();
				AssertOnTop (nav, State.MainMenu);
			}
		}

		// While billing reports unpaid, neither call unlocks anything, and only the main menu and
		// one store remain.
		Top<StorePanel> (nav).OnUnlockEverythingClicked ();
		Open<StorePanel> (nav, State.Store).OnRestoreButtonClicked ();
		Assert.True (Manager ().shoeDictionary ["2"].isLocked);
		Assert.Equal (2, nav.transform.childCount);
		nav.PopMenu ();

		// Once paid, restore and unlock everything each unlock every item. After that the store
		// shows the buy button disabled and greyed.
		BillingStore.SetPaidForTest (true);
		Open<StorePanel> (nav, State.Store).OnRestoreButtonClicked ();
		Assert.All (AllItems (), item => Assert.False (item.isLocked));
		AssertOnTop (nav, State.StoreCongratzPopup);
		PlayerPrefs.DeleteAll ();
		Open<StorePanel> (nav, State.Store).OnUnlockEverythingClicked ();
		Assert.All (AllItems (), item => Assert.False (item.isLocked));
		AssertOnTop (nav, State.StoreCongratzPopup);
		StorePanel bought = Open<StorePanel> (nav, State.Store);
		Assert.False (bought.buyButton.isEnabled);
		Assert.Same (prefab.buyButtonGreyed, bought.buyButton.GetComponent<UITexture> ().mainTexture);
	}

	[Fact]
	public void WatchingTheVideoUnlocksTheItemRewardsTheBoxAndCongratulates ()
	{
		GameNavigationController nav = Nav ();
		WatchPopup (nav);
		SurprizeBox box = Box ();
		// The first-session box appears after 25 seconds and offers the first locked category,
		// "0".
		Engine.Run (25.1f);
		box.OnSurprizeBoxClicked ();
		Engine.Frame ();
		WatchVideoPopup popup = Top<WatchVideoPopup> (nav);
		Assert.Equal ("Summer", popup.itemToUnloclText.text);
		Assert.Same (box.categoriesTextures [0], popup.itemToUnlockTexture.mainTexture);
		// The 400 by 200 picture has its longer side capped at 90, giving 90 by 45. The
		// congratulation caps at 290, giving 290 by 145.
		Assert.Equal ((90, 45), (popup.itemToUnlockTexture.width, popup.itemToUnlockTexture.height));

		// A successful video also hides the box and counts one reward in SBOX_ITEMS.
		popup.OnWatchVideoButtonClicked ();
		Assert.False (Manager ().categoriesDictionary ["0"].isLocked);
		Assert.False (box.gameObject.activeSelf);
		Assert.Equal (1, PlayerPrefs.GetInt ("SBOX_ITEMS", 0));
		Engine.Frame ();
		CongratzPopup congratz = Top<CongratzPopup> (nav);
		Assert.Equal ("Summer", congratz.imageName.text);
		Assert.Equal ((290, 145), (congratz.imageHolder.width, congratz.imageHolder.height));
		// The congratulation stays opaque for about 5 seconds, is part faded at 5.4 and is gone by
		// 6.1.
		Engine.Run (4.9f);
		Assert.Equal (1f, congratz.GetComponent<UIWidget> ().alpha);
		Engine.Run (0.5f);
		Assert.InRange (congratz.GetComponent<UIWidget> ().alpha, 0.1f, 0.9f);
		AssertOnTop (nav, State.CongratzPopup);
		Engine.Run (0.7f);
		AssertOnTop (nav, State.MainMenu);
		Assert.Equal (1, nav.transform.childCount);
	}

	[Fact]
	public void WatchVideoPopupOtherwiseOffersTryLaterStoreOrEverything ()
	{
		GameNavigationController nav = Nav ();
		WatchPopup (nav);
		Engine.Frame ();
		Purchases ().itemToUnlock = Manager ().bagDictionary ["3"];
		Purchases ().itemToUnlockTexture = new Texture (50, 50);

		// With no video ready, watching leads to the try-later popup instead of unlocking.
		AdNetwork.rewardedVideoReady = false;
		Open<WatchVideoPopup> (nav, State.WatchVideoPopUp).OnWatchVideoButtonClicked ();
		AssertOnTop (nav, State.TryLaterVideoPopup);
		nav.PopMenu ();
		Open<WatchVideoPopup> (nav, State.WatchVideoPopUp).OnStoreButtonClicked ();
		AssertOnTop (nav, State.Store);
		nav.PopMenu ();
		// An unpaid purchase prints a refusal and closes the popup within a frame, leaving the bag
		// locked.
		Open<WatchVideoPopup> (nav, State.WatchVideoPopUp).OnUnlockEverythingClicked ();
		Engine.Frame ();
		Assert.Contains ("[Billing] purchase unlock_everything: not paid", Printed);
		Assert.Equal (1, nav.transform.childCount);
		Assert.True (Manager ().bagDictionary ["3"].isLocked);
	}

	[Fact]
	public void DailyBonusTicksEachFeaturedItemOnceUnlocked ()
	{
		GameNavigationController nav = Nav ();
		DailyBonusPopup prefab = Panel<DailyBonusPopup> (nav, State.dailyBonusPopup);
		prefab.ticks = new GameObject[9];
		for (int i = 0; i < 9; i++) {
			prefab.ticks [i] = Obj ("Tick" + i, prefab.gameObject, false);
		}
		Engine.Frame ();
		GameManager m = Manager ();
		BaseItem[] featured = { m.shoeDictionary ["2"], m.bagDictionary ["2"], m.dressDictionary ["2"], m.glassesDictionary ["4"], m.hairDictionary ["4"],
			m.ceilingDictionary ["2"], m.centerPieceDictionary ["2"], m.floorDictionary ["2"], m.flowerDictionary ["2"] };
		// One featured item starts unlocked, giving one tick. Glasses "3" is not featured and adds
		// none.
		featured [0].isLocked = false;
		m.glassesDictionary ["3"].isLocked = false;
		DailyBonusPopup popup = Open<DailyBonusPopup> (nav, State.dailyBonusPopup);
		// Pass i expects ticks 0 to i-1. Unlocking the next featured item shows its tick within 2
		// seconds while the popup stays open.
		for (int i = 1; i <= 9; i++) {
			for (int j = 0; j < 9; j++) {
				Assert.Equal (j < i, popup.ticks [j].activeSelf);
			}
			if (i < 9) {
				featured [i].isLocked = false;
				Engine.Run (2f);
			}
		}
		popup.OnCloseButtonClicked ();
		AssertOnTop (nav, State.MainMenu);
	}

	[Fact]
	public void SurpriseBoxComesAfter25SecondsOffersTheFirstLockedCategoryAndShrinksAway ()
	{
		GameNavigationController nav = Nav ();
		WatchPopup (nav);
		// With "0" unlocked, the box must offer "1", the first category still locked.
		Manager ().categoriesDictionary ["0"].isLocked = false;
		SurprizeBox box = Box ();
		Engine.Run (24.9f);
		Assert.False (box.gameObject.activeSelf);
		Engine.Run (0.2f);
		Assert.True (box.gameObject.activeSelf && Shone ());

		box.OnSurprizeBoxClicked ();
		Assert.Same (Manager ().categoriesDictionary ["1"], Purchases ().itemToUnlock);
		Assert.Equal ("Party", Purchases ().itemToUnlockText);
		Top<WatchVideoPopup> (nav).OnCancelButtonClicked ();
		AssertOnTop (nav, State.MainMenu);
		// A RewardUser broadcast after cancelling leaves the box visible.
		NGUITools.Broadcast ("RewardUser");
		Assert.True (box.gameObject.activeSelf);

		// At 45.5 seconds, about 20 seconds after appearing, the box is mid-shrink, and by 46.2 it
		// is hidden.
		Engine.Run (20.4f);
		Assert.InRange (box.transform.localScale.x, 0.1f, 0.9f);
		Engine.Run (0.7f);
		Assert.False (box.gameObject.activeSelf);
	}

	[Fact]
	public void SurpriseBoxComesAfterTenSecondsOnALaterSessionAndNeverWithNothingLocked ()
	{
		// The FirstSessionPlayed flag cuts the delay to about 10 seconds. A box made once every
		// category is unlocked never shows.
		PlayerPrefs.SetInt ("FirstSessionPlayed", 1);
		SurprizeBox box = Box ();
		Engine.Run (10.1f);
		Assert.True (box.gameObject.activeSelf);
		foreach (BaseItem category in Manager ().categoriesDictionary.Values) {
			category.isLocked = false;
		}
		SurprizeBox none = Box ();
		Engine.Run (30f);
		Assert.False (none.gameObject.activeSelf);
	}

	[Fact]
	public void TryLaterPopupClosesOrAsksBilling ()
	{
		GameNavigationController nav = Nav ();
		Panel<TryLaterVideoPopup> (nav, State.TryLaterVideoPopup);
		Engine.Frame ();
		// OK just closes the popup. Unlock everything returns to the main menu when unpaid, and
		// only a paid purchase unlocks items and shows the store congratulation.
		Open<TryLaterVideoPopup> (nav, State.TryLaterVideoPopup).OnOKButtonClicked ();
		AssertOnTop (nav, State.MainMenu);
		Open<TryLaterVideoPopup> (nav, State.TryLaterVideoPopup).OnUnlockEverythingClicked ();
		AssertOnTop (nav, State.MainMenu);
		Assert.Contains ("[Billing] purchase unlock_everything: not paid", Printed);
		Assert.True (Manager ().shoeDictionary ["2"].isLocked);
		BillingStore.SetPaidForTest (true);
		Open<TryLaterVideoPopup> (nav, State.TryLaterVideoPopup).OnUnlockEverythingClicked ();
		Assert.False (Manager ().shoeDictionary ["2"].isLocked);
		AssertOnTop (nav, State.StoreCongratzPopup);
		nav.PopMenu ();
		AssertOnTop (nav, State.MainMenu);
	}

	[Fact]
	public void PicturesAreCappedOnTheLongerSideAndSmallOnesKeepTheirSize ()
	{
		GameNavigationController nav = Nav ();
		WatchPopup (nav);
		Engine.Frame ();
		// 300 by 600 has its longer side capped at 90 and 290, giving 45 by 90 and 145 by 290. 80
		// by 40 is under both caps and keeps its size.
		var cases = new[] { (new Texture (300, 600), (45, 90), (145, 290)), (new Texture (80, 40), (80, 40), (80, 40)) };
		foreach (var (texture, watchSize, congratzSize) in cases) {
			Purchases ().itemToUnlockTexture = texture;
			nav.PushPanel (State.WatchVideoPopUp);
			nav.PushPanel (State.CongratzPopup);
			Engine.Frame ();
			// The watch popup was pushed first, so it sits second from the top.
			UITexture shown = nav.transform.GetChild (nav.transform.childCount - 2).GetComponent<WatchVideoPopup> ().itemToUnlockTexture;
			Assert.Equal (watchSize, (shown.width, shown.height));
			shown = Top<CongratzPopup> (nav).imageHolder;
			Assert.Equal (congratzSize, (shown.width, shown.height));
		}
	}
}
