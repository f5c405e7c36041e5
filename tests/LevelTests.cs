/*
 * Drives the five level panels (lobby cleanup and decoration, cosmetic shopping and checkout, the
 * information counter, the fashion boutique and car parking) through scene objects built by hand.
 * Static builders make the shared pieces: Lobby wires the decoration buttons, textures and grids,
 * Tool and Draggable make colliders carrying a ToolController, and Touch delivers a collider
 * message. Each test wires the panel's fields before its first Engine.Frame. It then plays the
 * level by sending trigger, press and button calls and advancing time with Engine.Run, checking
 * active flags, textures, positions and counters after every step.
 */
using System;
using UnityEngine;
using Xunit;
using State = GameNavigationController.GameState;

/// <summary>
/// The five levels, played from their scene objects.
/// </summary>
public class LevelTests : Scene
{
	/// <summary>
	/// The lobby with its decor: item buttons, the room's textures and a sub-grid for each category.
	/// </summary>
	static KitchenCleanupPanel Lobby ()
	{
		// Button counts per category (3, 4, 4, 4, 5) equal the texture counts and the catalogue
		// sizes checked in ManagerTests, so item i of a category pairs with texture i; the
		// decoration test relies on that pairing.
		KitchenCleanupPanel lobby = Add<KitchenCleanupPanel> ("Lobby");
		GameObject room = lobby.gameObject;
		lobby.ceilingItems = Buttons (room, 3);
		lobby.centerPieceItems = Buttons (room, 4);
		lobby.floorItems = Buttons (room, 4);
		lobby.flowerItems = Buttons (room, 4);
		lobby.wallItems = Buttons (room, 5);
		lobby.ceilingTextures = Textures (3);
		lobby.centerPieceTextures = Textures (4);
		lobby.floorTextures = Textures (4);
		lobby.flowerTextures = Textures (4);
		lobby.wallTextures = Textures (5);
		lobby.ceilingObj = Add<UITexture> ("Ceiling").gameObject;
		lobby.centerPieceObj = Add<UITexture> ("CenterPiece").gameObject;
		lobby.floorObj = Add<UITexture> ("Floor").gameObject;
		lobby.flowerObj = Add<UITexture> ("Flower").gameObject;
		lobby.wallObj = Add<UITexture> ("Wall").gameObject;
		// One sub-grid per decor category; MainGridButton with an object named "3" is expected to
		// show subGrids[3] and no other.
		lobby.subGrids = new[] { Obj ("Grid0"), Obj ("Grid1"), Obj ("Grid2"), Obj ("Grid3"), Obj ("Grid4") };
		// GridBG, Next and Final are built with false as the third argument, and the tests expect
		// each of them to turn active only after a selection or a next press.
		lobby.subgridBG = Obj ("GridBG", null, false);
		lobby.nextButton = Obj ("Next", null, false);
		lobby.decorationObj = Obj ("Decoration");
		lobby.settingsObj = Obj ("Settings");
		lobby.finalObj = Obj ("Final", null, false);
		return lobby;
	}

	/// <summary>
	/// A tool, inactive until its step comes; it becomes draggable two seconds after it starts.
	/// </summary>
	static GameObject Tool (string name)
	{
		GameObject tool = Collider (name);
		tool.SetActive (false);
		// The ToolController is switched off as well as the object, and the lobby test sees the
		// dryer and the machine turn active only once the step before them is done.
		tool.AddComponent<ToolController> ().enabled = false;
		return tool;
	}

	/// <summary>
	/// Something the player drags, with what the level turns off when it lands.
	/// </summary>
	static GameObject Draggable (string name)
	{
		GameObject go = Collider (name);
		go.AddComponent<ToolController> ();
		go.AddComponent<UIDragObject> ();
		// The cash test checks that the next note's TweenScale becomes enabled, so these tweens
		// must be present on every draggable.
		Tween<TweenScale> (go);
		Tween<TweenPosition> (go);
		return go;
	}

	static void Touch (GameObject go, string message, GameObject other)
	{
		// The argument is the other object's BoxCollider, not the GameObject, so other must carry
		// one, as every object built by Collider or Draggable here does.
		go.SendMessage (message, other.GetComponent<BoxCollider> ());
	}

	[Fact]
	public void LobbyCleanupTakesTheTrashThenDriesThenCleans ()
	{
		// SoundManager must exist here; the dryer and machine steps call into it while they play.
		Sound ();
		KitchenCleanupPanel lobby = Lobby ();
		DustBin bin = Add<DustBin> ("Bin");
		bin.kObj = lobby;
		lobby.dustBin = bin.gameObject;
		Tween<TweenPosition> (bin.gameObject);
		lobby.progressBar = Obj ("Progress", null, false);
		lobby.trashItems = new GameObject[3];
		for (int i = 0; i < 3; i++) {
			lobby.trashItems [i] = Draggable ("Trash" + i);
			lobby.trashItems [i].tag = "Trash";
			// Only Trash0 starts touchable; the loop below checks that each landing disables that
			// piece and enables the next one, so the bin takes the trash in order.
			lobby.trashItems [i].GetComponent<BoxCollider> ().enabled = i == 0;
			Obj ("Hint", lobby.trashItems [i]);
		}
		Dryer dryer = Tool ("Dryer").AddComponent<Dryer> ();
		dryer.waterMask = Add<UITexture> ("WaterMask").gameObject;
		dryer.animation = Obj ("Air");
		dryer._progress = Add<UITexture> ("DryerBar");
		lobby.dryerObj = dryer.gameObject;
		CleaningMachine machine = Tool ("Machine").AddComponent<CleaningMachine> ();
		machine.dirtMask = Add<UITexture> ("DirtMask").gameObject;
		machine.animation = Obj ("Foam");
		// MachineBar sits under the progress bar, which the cleanup shows together with the dryer
		// and hides when the machine finishes.
		machine._progress = Add<UITexture> ("MachineBar", lobby.progressBar);
		machine.decorPanel = Obj ("Decor", null, false);
		dryer.cleaningMachine = machine.gameObject;
		Engine.Frame ();

		// Leaf carries no Trash tag, so it must not count: trashSequence stays at 0.
		Touch (bin.gameObject, "OnTriggerEnter", Collider ("Leaf"));
		Assert.Equal (0, lobby.trashSequence);
		for (int i = 0; i < 3; i++) {
			Assert.False (dryer.gameObject.activeSelf);
			Touch (bin.gameObject, "OnTriggerEnter", lobby.trashItems [i]);
			Assert.False (lobby.trashItems [i].GetComponent<BoxCollider> ().enabled);
			Assert.True (i == 2 || lobby.trashItems [i + 1].GetComponent<BoxCollider> ().enabled);
		}
		Assert.True (dryer.gameObject.activeSelf && lobby.progressBar.activeSelf);

		GameObject water = Collider ("water");
		// The loop ends as soon as the dryer deactivates; 400 only bounds a stuck run, and the
		// assertion below checks that the water mask faded all the way to alpha 0.
		for (int i = 0; i < 400 && dryer.gameObject.activeSelf; i++) {
			Touch (dryer.gameObject, "OnTriggerStay", water);
		}
		Assert.Equal (0f, dryer.waterMask.GetComponent<UITexture> ().alpha);
		Assert.True (!dryer.gameObject.activeSelf && machine.gameObject.activeSelf);

		GameObject dirt = Collider ("dirt");
		// Dirt touched before the machine is pressed leaves the mask at full alpha 1, so cleaning
		// counts only after OnPress(true).
		Touch (machine.gameObject, "OnTriggerStay", dirt);
		Assert.Equal (1f, machine.dirtMask.GetComponent<UITexture> ().alpha);
		machine.gameObject.SendMessage ("OnPress", true);
		for (int i = 0; i < 400 && machine.gameObject.activeSelf; i++) {
			Touch (machine.gameObject, "OnTriggerStay", dirt);
		}
		Assert.Equal (0f, machine.dirtMask.GetComponent<UITexture> ().alpha);
		// Finishing the machine ends the cleanup: the machine hides, the decor panel appears and
		// the shared progress bar is hidden.
		Assert.True (!machine.gameObject.activeSelf && machine.decorPanel.activeSelf && !lobby.progressBar.activeSelf);
	}

	[Fact]
	public void LobbyDecorationPutsUnlockedItemsOnTheRoomAndOffersLockedOnes ()
	{
		GameNavigationController nav = Nav ();
		KitchenCleanupPanel lobby = Lobby ();
		Engine.Frame ();

		// The pressed object's name selects the grid: "3" shows the background and subGrids[3]
		// only.
		lobby.MainGridButton (Obj ("3"));
		Assert.True (lobby.subgridBG.activeSelf);
		for (int i = 0; i < lobby.subGrids.Length; i++) {
			Assert.Equal (i == 3, lobby.subGrids [i].activeSelf);
		}

		var picks = new (Action<GameObject> pick, GameObject[] items, GameObject room, Texture[] textures)[] {
			(lobby.CeleingSelection, lobby.ceilingItems, lobby.ceilingObj, lobby.ceilingTextures),
			(lobby.CenterPieceSelection, lobby.centerPieceItems, lobby.centerPieceObj, lobby.centerPieceTextures),
			(lobby.FloorSelection, lobby.floorItems, lobby.floorObj, lobby.floorTextures),
			(lobby.FlowerSelection, lobby.flowerItems, lobby.flowerObj, lobby.flowerTextures),
			(lobby.WallSelection, lobby.wallItems, lobby.wallObj, lobby.wallTextures)
		};
		// In every lobby category item 1 is free and item 2 is locked, matching the two free items
		// each of these catalogues holds.
		for (int i = 0; i < picks.Length; i++) {
			Assert.False (Locked (picks [i].items [1]));
			Assert.True (Locked (picks [i].items [2]));
			picks [i].pick (picks [i].items [1]);
			Assert.Same (picks [i].textures [1], picks [i].room.GetComponent<UITexture> ().mainTexture);
			// The next button stays hidden after the first two picks and shows from the third pick
			// (floor) on.
			Assert.Equal (i >= 2, lobby.nextButton.activeSelf);
		}

		// Locked floor item 3 is not applied: it opens the watch-video pop-up with the catalogue
		// entry "3", the label "Floor" and the button's texture as the unlock target, and the
		// floor keeps texture 1.
		lobby.FloorSelection (lobby.floorItems [3]);
		AssertOnTop (nav, State.WatchVideoPopUp);
		Assert.Same (Manager ().floorDictionary ["3"], Purchases ().itemToUnlock);
		Assert.Equal ("Floor", Purchases ().itemToUnlockText);
		Assert.Same (lobby.floorItems [3].GetComponent<UITexture> ().mainTexture, Purchases ().itemToUnlockTexture);
		Assert.Same (lobby.floorTextures [1], lobby.floorObj.GetComponent<UITexture> ().mainTexture);

		lobby.NextButtonPressed ();
		// The next press swaps decoration and settings for the final view and hides the next
		// button.
		Assert.True (lobby.finalObj.activeSelf && !lobby.decorationObj.activeSelf && !lobby.settingsObj.activeSelf && !lobby.nextButton.activeSelf);
	}

	static CosmeticCounter Counter ()
	{
		CosmeticCounter counter = Add<CosmeticCounter> ("Counter");
		counter.nextButton = Obj ("Next", null, false);
		counter.shoppingScene = Obj ("Shopping");
		counter.counterScene = Obj ("CounterScene", null, false);
		counter.cashScene = Obj ("CashScene", null, false);
		counter.finalPanel = Obj ("Final", null, false);
		counter.settingsObj = Obj ("Settings");
		return counter;
	}

	[Fact]
	public void CosmeticShoppingFillsTheCartWithNineItemsThenOpensTheCounter ()
	{
		CosmeticCounter counter = Counter ();
		Engine.Frame ();
		// Starting the counter prints its screen name, which is how the screen change is observed.
		Assert.Contains ("screen Cosmetic Counter Screen", Printed);
		GameObject cart = Collider ("Cart");
		for (int i = 0; i < 9; i++) {
			GameObject item = Draggable (i.ToString ());
			CosmeticItem cosmetic = item.AddComponent<CosmeticItem> ();
			cosmetic.ccObj = counter;
			cosmetic.nextbutton = counter.nextButton;
			// A shelf contact is ignored: the item stays touchable and next stays hidden.
			Touch (item, "OnTriggerEnter", Collider ("Shelf"));
			Assert.True (item.GetComponent<BoxCollider> ().enabled);
			Assert.False (counter.nextButton.activeSelf);
			// Landing in the cart disables dragging and the collider; about a second later the
			// item rests in the cart with x between -288 and -150 and y at -227, except the
			// seventh item (i == 6) at -212.
			Touch (item, "OnTriggerEnter", cart);
			Assert.False (item.GetComponent<UIDragObject> ().enabled || item.GetComponent<BoxCollider> ().enabled);
			Engine.Run (1.02f);
			Assert.InRange (item.transform.localPosition.x, -288f, -150f);
			Assert.Equal (i == 6 ? -212f : -227f, item.transform.localPosition.y);
		}
		// Next appears only after the ninth item lands.
		Assert.True (counter.nextButton.activeSelf && Shone ());

		counter.ShoppingNextButtonPressed ();
		Assert.True (counter.counterScene.activeSelf && !counter.shoppingScene.activeSelf);
		Assert.Equal (0, counter.itemIndex);
	}

	[Fact]
	public void CosmeticCheckoutPricesEachItemThenTakesSixNotes ()
	{
		CosmeticCounter counter = Counter ();
		counter.basketObj = Collider ("Basket");
		counter.basketGesture = Obj ("Gesture");
		counter.priceLabel = Add<UILabel> ("Price");
		counter.itemsInBasket = new GameObject[9];
		for (int i = 0; i < 9; i++) {
			ItemInBasket item = Add<ItemInBasket> ("Item" + i);
			item.ccObj = counter;
			item.nextbutton = counter.nextButton;
			item.tween1 = Tween<TweenPosition> (Obj ("Lift", item.gameObject));
			item.tween2 = Tween<TweenPosition> (Obj ("Scan", item.gameObject));
			item.tween3 = Tween<TweenPosition> (Obj ("Bag", item.gameObject));
			// Each item chains three tweens by method name: the lift ends in PlayTween2, the scan
			// in Tween2Finished and the bag in Tween3Finished.
			item.tween1.onFinished.Add (new EventDelegate (item, "PlayTween2"));
			item.tween2.onFinished.Add (new EventDelegate (item, "Tween2Finished"));
			item.tween3.onFinished.Add (new EventDelegate (item, "Tween3Finished"));
			counter.itemsInBasket [i] = item.gameObject;
		}
		Engine.Frame ();
		counter.ShoppingNextButtonPressed ();
		for (int i = 0; i < 9; i++) {
			// A tap locks the basket and hides the gesture until the item's chain ends within 3.5
			// s; then the label shows a price of 7 to 11 dollars with cents from 30 to 99, the
			// item is hidden, and the basket reopens for every item but the ninth.
			counter.BasketTapped ();
			Assert.False (counter.basketObj.GetComponent<BoxCollider> ().enabled || counter.basketGesture.activeSelf);
			Engine.Run (3.5f);
			Assert.Matches (@"^(7|8|9|10|11)\.[3-9][0-9]\$$", counter.priceLabel.text);
			Assert.False (counter.itemsInBasket [i].activeSelf);
			Assert.Equal (i < 8, counter.basketObj.GetComponent<BoxCollider> ().enabled);
			Assert.Equal (i == 8, counter.nextButton.activeSelf);
		}

		counter.counterNextButtonPressed ();
		Assert.True (counter.cashScene.activeSelf && !counter.counterScene.activeSelf);
		// Checkout left next showing; hiding it lets the cash step prove that it shows next
		// itself.
		counter.nextButton.SetActive (false);
		counter.cashToDrag = new GameObject[6];
		for (int i = 0; i < 6; i++) {
			counter.cashToDrag [i] = Draggable ("Note" + i);
			CashToDrag cash = counter.cashToDrag [i].AddComponent<CashToDrag> ();
			cash.ccObj = counter;
			cash.nextButton = counter.nextButton;
		}
		for (int i = 0; i < 6; i++) {
			// Note i first meets a differently named note ((i + 1) % 6, so Note5 meets Note0) and
			// cashIndex must not move; meeting its own name advances cashIndex, capped at 5 (i = 5
			// gives min(6, 5) = 5), enables the next note's scale tween and shows next after the
			// sixth.
			Touch (counter.cashToDrag [i], "OnTriggerEnter", Collider ("Note" + (i + 1) % 6));
			Assert.Equal (i, counter.cashIndex);
			Touch (counter.cashToDrag [i], "OnTriggerEnter", Collider ("Note" + i));
			Assert.Equal (Math.Min (i + 1, 5), counter.cashIndex);
			Assert.True (i == 5 || counter.cashToDrag [i + 1].GetComponent<TweenScale> ().enabled);
			Assert.Equal (i == 5, counter.nextButton.activeSelf);
		}

		counter.cashNextButtonPressed ();
		Assert.True (counter.finalPanel.activeSelf && !counter.settingsObj.activeSelf && !counter.nextButton.activeSelf);
	}

	[Fact]
	public void InformationCounterServesFourCustomersThenTheMapGame ()
	{
		Sound ();
		// The counter is built inactive and switched on only after every field below is wired.
		InformationCounter counter = Add<InformationCounter> ("Info", null, false);
		counter.characters = new GameObject[4];
		counter.wishItems = new GameObject[4];
		counter.tableItems = new GameObject[4];
		for (int i = 0; i < 4; i++) {
			counter.characters [i] = Obj ("Customer" + i, null, false);
			TweenPosition walk = counter.characters [i].AddComponent<TweenPosition> ();
			walk.from = new Vector3 (-800, 0, 0);
			// Each customer walks in from x = -800, and the walk's finish calls GenerateWish on
			// the counter.
			walk.onFinished.Add (new EventDelegate (counter, "GenerateWish"));
			counter.wishItems [i] = Obj ("Wish" + i, null, false);
			counter.tableItems [i] = Collider ("Table" + i);
			Tween<TweenScale> (counter.tableItems [i]);
		}
		counter.messageBubble = Obj ("Bubble");
		Tween<TweenScale> (counter.messageBubble);
		counter.infoPanel = Obj ("InfoPanel");
		counter.mapPanel = Obj ("Map", null, false);
		counter.settingsObj = Obj ("Settings");
		counter.finalPanel = Obj ("Final", null, false);
		counter.nextButton = Obj ("Next", null, false);
		BallHead ball = Collider ("Head").AddComponent<BallHead> ();
		ball.icObj = counter;
		ball.nextbutton = counter.nextButton;
		ball.redScreen = Obj ("Red", null, false);
		counter.characterHead = ball.gameObject;
		counter.gameObject.SetActive (true);

		// Each round allows 2.1 s for the walk: the customer and its wish are shown, only one wish
		// is active, and the previous customer has moved on to x = 1142.
		for (int i = 0; i < 4; i++) {
			Engine.Run (2.1f);
			Assert.True (i == 0 || counter.characters [i - 1].transform.localPosition.x == 1142f);
			Assert.True (counter.characters [i].activeSelf && counter.wishItems [i].activeSelf);
			Assert.Single (counter.wishItems, wish => wish.activeSelf);
			// A wrong table item leaves the walk tween off; the matching one (table i for customer
			// i) hides and restarts the walk.
			counter.itemPressed (counter.tableItems [(i + 1) % 4]);
			Assert.False (counter.characters [i].GetComponent<TweenPosition> ().enabled);
			counter.itemPressed (counter.tableItems [i]);
			Assert.True (!counter.tableItems [i].activeSelf && counter.characters [i].GetComponent<TweenPosition> ().enabled);
		}

		counter.TurnMapScreenOn ();
		Assert.True (counter.mapPanel.activeSelf && !counter.infoPanel.activeSelf);
		// Holding Up for 0.2 s lifts the ball to y = 15, and after ArowRelease it stays there.
		counter.ArrowFunction (Obj ("Up"));
		Engine.Run (0.2f);
		Assert.Equal (15f, ball.transform.localPosition.y);
		counter.ArowRelease ();
		Engine.Run (0.2f);
		Assert.Equal (15f, ball.transform.localPosition.y);

		// A hurdle-tagged contact shows the red screen for about a second: it is still on at 0.98
		// s and off by 1.02 s.
		Touch (ball.gameObject, "OnTriggerEnter", Collider ("Cone", "hurdle"));
		Engine.Run (0.98f);
		Assert.True (ball.redScreen.activeSelf);
		Engine.Run (0.04f);
		Assert.False (ball.redScreen.activeSelf);

		// The finish tag sets isFinished and shows next, and after that the arrows no longer move
		// the ball.
		Touch (ball.gameObject, "OnTriggerEnter", Collider ("Desk", "finish"));
		Assert.True (counter.isFinished && counter.nextButton.activeSelf);
		counter.ArrowFunction (Obj ("Up"));
		Engine.Run (0.2f);
		Assert.Equal (15f, ball.transform.localPosition.y);
		counter.NextButtonPressed ();
		Assert.True (counter.finalPanel.activeSelf && !counter.mapPanel.activeSelf && !counter.settingsObj.activeSelf && !counter.nextButton.activeSelf);
	}

	[Fact]
	public void FashionBoutiqueDressesTheCharacter ()
	{
		GameNavigationController nav = Nav ();
		FashionBoutiquePanel shop = Add<FashionBoutiquePanel> ("Boutique");
		GameObject grid = shop.gameObject;
		// The assignments inside the tuples wire the boutique's fields and keep the same arrays
		// for the checks below.
		var wear = new (Action<GameObject> pick, GameObject[] items, GameObject worn, Texture[] textures)[] {
			(shop.ShoeSelection, shop.shoeItems = Buttons (grid, 5), shop.shoesOnScreen = Obj ("Shoes"), shop.shoeTextures = Textures (5)),
			(shop.BagSelection, shop.bagItems = Buttons (grid, 5), shop.bagOnScreen = Obj ("Bag"), shop.bagsTextures = Textures (5)),
			(shop.GlassesSelection, shop.glassItems = Buttons (grid, 6), shop.glassesOnScreen = Obj ("Glasses"), shop.glassesTextures = Textures (6)),
			(shop.HairBandSelection, shop.hairBandItems = Buttons (grid, 6), shop.hairBandOnScreen = Obj ("HairBand"), shop.hairBandTextures = Textures (6)),
			(shop.ShirtSelection, shop.shirtItems = Buttons (grid, 5), shop.shirtOnScreen = Obj ("Shirt"), shop.shirtsTextures = Textures (5)),
			(shop.ShortsSelection, shop.shortItems = Buttons (grid, 5), shop.shortsOnScreen = Obj ("Shorts"), shop.shortsTextures = Textures (5)),
			(shop.DressSelection, shop.dressItems = Buttons (grid, 5), shop.dressOnScreen = Obj ("Dress"), shop.dressTextures = Textures (5))
		};
		foreach (var category in wear) {
			// Each worn slot needs a UITexture, because the selections set its mainTexture.
			category.worn.AddComponent<UITexture> ();
		}
		shop.sideGrids = new[] { Obj ("Side0"), Obj ("Side1"), Obj ("Side2") };
		shop.subgridBG = Obj ("SideBG", null, false);
		shop.character = Obj ("Character");
		Tween<TweenScale> (shop.character);
		Tween<TweenPosition> (shop.character);
		shop.nextButton = Obj ("Next", null, false);
		shop.settingsObj = Obj ("Settings");
		shop.GridBGs = Obj ("GridBGs");
		shop.mainScroll = Obj ("MainScroll");
		shop.finalScreen = Obj ("Final", null, false);
		Engine.Frame ();

		// The name "2" shows the background and side grid 2, with grids 0 and 1 hidden.
		shop.MainGridButton (Obj ("2"));
		Assert.True (shop.subgridBG.activeSelf && shop.sideGrids [2].activeSelf && !shop.sideGrids [0].activeSelf && !shop.sideGrids [1].activeSelf);

		foreach (var category in wear) {
			Assert.False (Locked (category.items [1]));
			// The last item of every category is locked and item 1 is free.
			Assert.True (Locked (category.items [category.items.Length - 1]));
			category.pick (category.items [1]);
			Assert.Same (category.textures [1], category.worn.GetComponent<UITexture> ().mainTexture);
		}
		// The dress, picked last, clears the shirt and shorts; picking shirt 0 then clears the
		// dress, and next stays shown either way.
		Assert.Null (shop.shirtOnScreen.GetComponent<UITexture> ().mainTexture);
		Assert.Null (shop.shortsOnScreen.GetComponent<UITexture> ().mainTexture);
		Assert.True (shop.nextButton.activeSelf);
		shop.ShirtSelection (shop.shirtItems [0]);
		Assert.Null (shop.dressOnScreen.GetComponent<UITexture> ().mainTexture);
		Assert.True (shop.nextButton.activeSelf);
		// An object named "del" removes the bag.
		shop.BagSelection (Obj ("del"));
		Assert.Null (shop.bagOnScreen.GetComponent<UITexture> ().mainTexture);

		// Locked glasses item 4 opens the video pop-up for catalogue entry "4" and leaves glasses
		// texture 1 in place.
		shop.GlassesSelection (shop.glassItems [4]);
		AssertOnTop (nav, State.WatchVideoPopUp);
		Assert.Same (Manager ().glassesDictionary ["4"], Purchases ().itemToUnlock);
		Assert.Same (shop.glassesTextures [1], shop.glassesOnScreen.GetComponent<UITexture> ().mainTexture);

		shop.NextButtonPressed ();
		// The final screen keeps the character and the chosen clothes while the grids, scroll,
		// settings and next are hidden.
		Assert.True (shop.finalScreen.activeSelf && shop.character.activeSelf && !shop.nextButton.activeSelf);
		Assert.True (!shop.GridBGs.activeSelf && !shop.mainScroll.activeSelf && !shop.settingsObj.activeSelf && !shop.sideGrids [2].activeSelf);
		Assert.Same (shop.shoeTextures [1], shop.shoesOnScreen.GetComponent<UITexture> ().mainTexture);
	}

	[Fact]
	public void CarParkingDrivesToTheFinish ()
	{
		ParkingPanel parking = Add<ParkingPanel> ("Parking");
		Car car = Collider ("Car").AddComponent<Car> ();
		parking.car = car.gameObject;
		car.pObj = parking;
		car.nextbutton = parking.nextButton = Obj ("Next", null, false);
		parking.arrow = Obj ("Arrow");
		parking.settingsObj = Obj ("Settings");
		parking.finalPanel = Obj ("Final", null, false);
		Engine.Frame ();

		parking.ArrowFunction (Obj ("Left"));
		Engine.Run (0.2f);
		// Both directions move at 50 units a second: Left for 0.2 s gives x = -10, and Right for
		// 0.1 s after release brings it back to -5.
		Assert.Equal (-10f, car.transform.localPosition.x);
		parking.ArowRelease ();
		parking.ArrowFunction (Obj ("Right"));
		Engine.Run (0.1f);
		Assert.Equal (-5f, car.transform.localPosition.x);

		Touch (car.gameObject, "OnTriggerEnter", Collider ("Spot", "finish"));
		// After the finish the arrow is hidden, and Engine.Run (0.1f) below shows the car holding
		// at -5.
		Assert.True (!parking.arrow.activeSelf && parking.nextButton.activeSelf && parking.isFinished);
		Engine.Run (0.1f);
		Assert.Equal (-5f, car.transform.localPosition.x);
		parking.NextButton ();
		Assert.True (parking.finalPanel.activeSelf && !parking.settingsObj.activeSelf && !parking.nextButton.activeSelf);
	}
}
