/*
 * Keeps one long-lived manager holding the pause state, a sound flag, and one item dictionary per
 * category filled from DataProvider in Awake. Awake destroys this object if more than one object
 * tagged "GameManager" exists. Otherwise the object is kept across scene loads and schedules a
 * repeating local notification. Pausing works through Time.timeScale.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using Assets.SimpleAndroidNotifications;

public class GameManager : Singleton<GameManager> {

	public Player player;
	public bool isPaused = false;
	public bool isSoundPaused;

	public bool onUnlockCharacterClicked = false;

	public Dictionary<string,BaseItem> shoeDictionary;
	public Dictionary<string,BaseItem> bagDictionary;
	public Dictionary<string,BaseItem> dressDictionary;
	public Dictionary<string,BaseItem> glassesDictionary;
	public Dictionary<string,BaseItem> hairDictionary;
	public Dictionary<string,BaseItem> shirtDictionary;
	public Dictionary<string,BaseItem> shortsDictionary;
	public Dictionary<string,BaseItem> ceilingDictionary;
	public Dictionary<string,BaseItem> centerPieceDictionary;
	public Dictionary<string,BaseItem> floorDictionary;
	public Dictionary<string,BaseItem> flowerDictionary;
	public Dictionary<string,BaseItem> wallDictionary;
	public Dictionary<string,BaseItem> categoriesDictionary;

	public void PauseGame (){
		isPaused = true;
		// A timeScale of 0 stops scaled time, such as physics steps and WaitForSeconds. Unscaled
		// time keeps running.
		Time.timeScale = 0f;
	}

	public void UnPauseGame (){
		isPaused = false;
		Time.timeScale = 1f;
	}

	void Awake(){
		shoeDictionary = DataProvider.GetShoeDictionary ();
		bagDictionary = DataProvider.GetBagsDictionary ();
		dressDictionary = DataProvider.GetDressDictionary ();
		glassesDictionary = DataProvider.GetGlassesDictionary ();
		hairDictionary = DataProvider.GetHairDictionary ();
		shirtDictionary = DataProvider.GetShirtDictionary ();
		shortsDictionary = DataProvider.GetShortsDictionary ();
		ceilingDictionary = DataProvider.GetCeilingDictionary ();
		centerPieceDictionary = DataProvider.GetCenterPieceDictionary ();
		floorDictionary = DataProvider.GetFloorDictionary ();
		flowerDictionary = DataProvider.GetFlowerDictionary ();
		wallDictionary = DataProvider.GetWallDictionary ();
		categoriesDictionary = DataProvider.GetCategoriesDictionary ();

		// The dictionaries are filled before this check, so a copy about to be destroyed still
		// builds its own. Destroy takes effect at the end of the frame.
		if(GameObject.FindGameObjectsWithTag("GameManager").Length > 1){
			Destroy(this.gameObject);
		}
		else
		{
			DontDestroyOnLoad(this.gameObject);
			ScheduleLocalNotification ();
		}
		// This runs in both branches, so every waking copy, a destroyed duplicate included, sets
		// isSoundPaused on Instance to false.
		Singleton<GameManager>.Instance.isSoundPaused = false;
	}

	public void OnDestroy(){
		// applicationIsQuitting is not declared in this class. It is set only when no object
		// tagged "GameManager" is found at destruction time.
		if (GameObject.FindGameObjectsWithTag ("GameManager").Length < 1) {
			applicationIsQuitting = true;
		}
	}

	public void ShowMoreApps () {
		Application.OpenURL (Constants.MORE_GAMES_URL);
	}

	void ScheduleLocalNotification(){
		string[] txt = new string[]{"Play Shopping Mall Adventure to show your creativity",
			"New categories waiting just for you, play Shopping Mall Adventure now!",
			"Select from range of colors. Play Shopping Mall Adventure now!" };

		// The notification repeats every 8 hours. The message is chosen at random from the three
		// texts; the integer Range excludes its maximum, so the index is 0 to 2.
		TimeSpan repeatInterval = new TimeSpan(8, 0, 0);
		NotificationManager.SendWithAppIcon(repeatInterval, "Shopping Mall Adventure", txt[UnityEngine.Random.Range(0,txt.Length)], new Color(0, 0.6f, 1), NotificationIcon.Bell);
	}
}
