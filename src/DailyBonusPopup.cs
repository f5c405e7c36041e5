/*
 * Shows which daily bonus rewards are owned by ticking a mark for each specific unlocked item,
 * checked once on Start and then every two seconds while the popup lives.
 */
using UnityEngine;

public class DailyBonusPopup : BasePanel
{

	public GameObject[] ticks;

	void Start()
	{
		OnDailyBonusTickMark ();
		// Repeating lets ticks appear as items unlock while the popup stays open.
		InvokeRepeating ("OnDailyBonusTickMark", 1.0f, 2.0f);
	}

	public void OnCloseButtonClicked()
	{
		SoundManager.Instance.PlayButtonClickSound();
		GameNavigationController.Instance.PopMenu();
	}

	public void OnDailyBonusTickMark() {
		// Ticks are only switched on, never off, and ticks must hold at least nine entries matched
		// by index to the items below.
		if (!GameManager.Instance.shoeDictionary ["2"].isLocked) {
			ticks [0].SetActive (true);
		}

		if (!GameManager.Instance.bagDictionary ["2"].isLocked) {
			ticks [1].SetActive (true);
		}

		if (!GameManager.Instance.dressDictionary ["2"].isLocked) {
			ticks [2].SetActive (true);
		}

		if (!GameManager.Instance.glassesDictionary ["4"].isLocked) {
			ticks [3].SetActive (true);
		}

		if (!GameManager.Instance.hairDictionary["4"].isLocked) {
			ticks [4].SetActive (true);
		}

		if (!GameManager.Instance.ceilingDictionary["2"].isLocked) {
			ticks [5].SetActive (true);
		}

		if (!GameManager.Instance.centerPieceDictionary["2"].isLocked) {
			ticks [6].SetActive (true);
		}

		if (!GameManager.Instance.floorDictionary["2"].isLocked) {
			ticks [7].SetActive (true);
		}

		if (!GameManager.Instance.flowerDictionary["2"].isLocked) {
			ticks [8].SetActive (true);
		}
	}
}
