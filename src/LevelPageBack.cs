/*
 * Skips the main menu and opens the environment picker on start when a saved flag says the player
 * returned from levels.
 */
using UnityEngine;

public class LevelPageBack : MonoBehaviour {

	public GameObject MenuPanel;
	public GameObject Environ_Selection;
	public GameObject BackgroundCanvas;

	void Start () {
		if(PlayerPrefs.GetInt("isUserComingBackFromLevels") == 1)
		{
			MenuPanel.SetActive(false);
			Environ_Selection.SetActive(true);
			BackgroundCanvas.SetActive(false);
			// Clearing the flag stops later starts from skipping the menu.
			PlayerPrefs.SetInt("isUserComingBackFromLevels",0);
		}

	}
}
