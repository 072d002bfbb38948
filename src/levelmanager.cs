/*
 * The level screen: level 1 is unlocked from the first start, the level buttons can be chosen up to
 * "unlocklevels", and choosing one starts it in scene 2.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class levelmanager : MonoBehaviour {

	public static levelmanager share;
	// The 40 level buttons, in level order.
	public Button[] LevelButtons;

	void Awake () {
		share = this;
	}

	void Start () {
		unlocklevels ();
	}

	public void unlocklevels () {
		if (PlayerPrefs.GetInt ("unlocklevels") == 0) {
			PlayerPrefs.SetInt ("unlocklevels", 1);
		}
		for (int i = 0; i < LevelButtons.Length; i++) {
			LevelButtons [i].interactable = i < PlayerPrefs.GetInt ("unlocklevels");
		}
	}

	public void SelectLevel (int levelNo) {
		PlayerPrefs.SetInt ("SelectedLevelIndex", levelNo);
		SceneManager.LoadScene (2);
	}
}
