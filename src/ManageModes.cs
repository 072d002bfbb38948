/*
 * Stores the chosen mode number under SelectedModeNo, hides the background canvas and swaps the
 * mode selection panel for the environment selection panel.
 */
using UnityEngine;

public class ManageModes : MonoBehaviour {

	public GameObject ArcadeTextPanel;
	public GameObject TimeTextPanel;
	public GameObject ModeSelPanel;
	public GameObject EnvSelPanel;
	GameObject ModePanel;
	GameObject EnvPanel;
	public GameObject BackgroundCanvas;

	public void ModeSelection(int modeNo) {

				BackgroundCanvas.SetActive (false);
		Sound.Instance.ButtonClickSound ();
				PlayerPrefs.SetInt ("SelectedModeNo", modeNo);

				ModeSelPanel.SetActive (false);
				EnvSelPanel.SetActive (true);
				
		}
	

}
