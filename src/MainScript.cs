/*
 * Runs the main menu: on first launch it stores a starting diamond balance and shows it, hides
 * purchase buttons whose PlayerPrefs flags are already set, and maps the Escape key and menu
 * buttons onto showing and hiding panels. The settings drawer is opened and closed by coroutines
 * that play an Animator clip on MenuPanel. SettingsOpen changes only after their 0.6 second wait,
 * so an action that must follow the drawer closing has to wait, as GameStart does.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class MainScript : MonoBehaviour {

	/// <summary>
	/// Static handle to this menu, assigned in Awake so it is set before any Start in the scene
	/// runs.
	/// </summary>
	public static MainScript mainInstance;
	public GameObject Board,
	MenuPanel,
	ExitPanel,
	ModePanel,
	EnvPanel,
	HelpPanel,
	PurchasePanel,
	totaldaimonds,
	SettingButton,
	noAdsButton,
	unlockAllLevelsButton;

	/// <summary>
	/// Becomes true only when OpenSettings finishes its wait and false only when CloseSettings
	/// does, so during either animation it still holds the old state.
	/// </summary>
	public bool SettingsOpen;

	public GameObject BGEnviron;
	public GameObject BackgroundCanvas;
	public GameObject PlaynowImage;
	public GameObject logo;

	public GameObject RateusPanel;

	void Awake(){
		mainInstance = this;
	}
	// Use this for initialization
	void Start () {


		// GetInt returns 0 for a missing key, so only the first run sets diamond to 5 and then
		// marks DefaultFreeDiamonds as 1, making the grant one-time.
		if (PlayerPrefs.GetInt ("DefaultFreeDiamonds") == 0) {
			
			PlayerPrefs.SetInt ("diamond", 5);
			totaldaimonds.GetComponent<Text> ().text = PlayerPrefs.GetInt ("diamond").ToString ();
			PlayerPrefs.SetInt ("DefaultFreeDiamonds", 1);
		}
		// Runs on every launch so the label shows the saved balance even when the grant was
		// skipped.
		totaldaimonds.GetComponent<Text> ().text = PlayerPrefs.GetInt ("diamond").ToString ();

		//Home page require Purchasing Functions;
		if (PlayerPrefs.GetInt ("AppleShooterGirlNoAds") == 1 && noAdsButton!=null) {
			noAdsButton.SetActive (false);
		}
		// Hidden only when the stored count is exactly 40; any other value, including 0 for an
		// unset key, leaves the button visible.
		if (PlayerPrefs.GetInt ("unlocklevels") == 40 && unlockAllLevelsButton!=null) {
			unlockAllLevelsButton.SetActive(false);
		}
	}
	
	// Update is called once per frame
	void Update () {

		// While the environment panel is shown, the background environment object is kept hidden
		// every frame.
		if (EnvPanel.activeInHierarchy) {
		
		
			if(BGEnviron.activeInHierarchy)
			{
			BGEnviron.SetActive(false);
			}
			}
		// The environment panel steps back to the mode panel first; otherwise every check below
		// runs in turn, so one press can both toggle the exit prompt and close other panels.
		if (Input.GetKeyDown (KeyCode.Escape)) {
			if (EnvPanel.activeInHierarchy) {
				BackgroundCanvas.SetActive(true);
				EnvPanel.SetActive(false);
				ModePanel.SetActive(true);
			}else
			{
			// The exit prompt opens only from the bare menu with no overlay and settings closed,
			// and it also starts looping pulse and shake tweens on the play image and logo.
			if (MenuPanel.activeInHierarchy && !ExitPanel.activeInHierarchy && !HelpPanel.activeInHierarchy && !PurchasePanel.activeInHierarchy && !SettingsOpen) {
				ExitPanel.SetActive (true);
				iTween.ScaleTo (PlaynowImage, iTween.Hash ("x", 0.95f, "y", 0.95f, "z", 0.95f, "time", 0.5f, "looptype", "pingpong"));
				iTween.ShakeRotation (logo,iTween.Hash("x",0.9f,"y",0.9f,"z",0.9f,"time",0.5f,"looptype","pingpong"));
			}
			else if(RateusPanel.activeInHierarchy)
			{
				RateusPanel.SetActive(false);
			}
			else {
				// Reached when the exit prompt is already showing, so a second Escape dismisses
				// it.
				ExitPanel.SetActive (false);
				
			}
			// This check runs before the overlays below are hidden, so one press closes a help or
			// purchase overlay and the next press closes the drawer.
			if (SettingsOpen && !HelpPanel.activeInHierarchy && !PurchasePanel.activeInHierarchy) {
				StartCoroutine (CloseSettings ());
			}
			if (ModePanel.activeInHierarchy) {
				ModePanel.SetActive (false);
				MenuPanel.SetActive (true);
			} 
			if (EnvPanel.activeInHierarchy) {
				EnvPanel.SetActive (false);
				ModePanel.SetActive (true);
			} 
			if (HelpPanel.activeInHierarchy) {
				HelpPanel.SetActive (false); 
			}
			if (PurchasePanel.activeInHierarchy) {
				PurchasePanel.SetActive (false); 
			}
		}
		}
	}

	#region public Menu Function

	/// <summary>
	/// With settings open, the switch to the mode panel waits for the drawer to close.
	/// </summary>
	public void GameStart(){
		Sound.Instance.ButtonClickSound ();

		if (SettingsOpen) {
			StartCoroutine (WaitUntilClose ());
		} else {
			MenuPanel.SetActive (false);
			ModePanel.SetActive (true);
		}
	}

	/// <summary>
	/// Swaps the panels after 0.5 seconds while CloseSettings still runs its own 0.6 second wait.
	/// </summary>
	IEnumerator WaitUntilClose() {
		StartCoroutine (CloseSettings ());
		yield return new WaitForSeconds (0.5f);
		MenuPanel.SetActive (false);
		ModePanel.SetActive (true);
	}


	public void HelpButton(){
		Sound.Instance.ButtonClickSound ();
		HelpPanel.SetActive (true);
	}
				
				public void Playmore ()
				{
				Sound.Instance.ButtonClickSound ();
						ExitPanel.SetActive (false);
				}
	
				/// <summary>
				/// Closes whichever overlay is open; only when neither help nor purchase is showing
				/// does it quit the application.
				/// </summary>
				public void No ()
				{
				Sound.Instance.ButtonClickSound ();
				if (HelpPanel.activeInHierarchy) {
						HelpPanel.SetActive (false);
						return;
				}
				if(PurchasePanel.activeInHierarchy)
				{
				PurchasePanel.SetActive(false);
				return;
				}
						Application.Quit ();
				}

	public void Rateit ()
	{
		RateusPanel.SetActive (true);
	}

	public void OpenCrossPromoAd ()
	{
		Application.OpenURL ("market://details?id=com.jaltedex.cookinggame");
	}

	/// <summary>
	/// A second tap during the animation is blocked because each coroutine makes the settings
	/// button non-interactable until its wait ends.
	/// </summary>
	public void Settings() {
		Sound.Instance.ButtonClickSound ();
				if (!SettingsOpen) {
					StartCoroutine (OpenSettings ());
				} else {
					StartCoroutine (CloseSettings ());
				}
	}
		
		/// <summary>
		/// Plays the Settings clip from its start, waits 0.6 seconds, then records the open state
		/// and disables the Animator again.
		/// </summary>
		IEnumerator OpenSettings() {
				if (!SettingsOpen) {
						SettingButton.GetComponent<Button> ().interactable = false;
				}
				MenuPanel.GetComponent<Animator> ().enabled = true;
				MenuPanel.GetComponent<Animator> ().Play ("Settings", -1, 0.0f);
				yield return new WaitForSeconds(0.6f);
				SettingsOpen = true;
				MenuPanel.GetComponent<Animator> ().enabled = false;
				SettingButton.GetComponent<Button> ().interactable = true;
		}
		
		/// <summary>
		/// Mirrors OpenSettings with the SettingsClose clip; SettingsOpen becomes false only after
		/// the wait.
		/// </summary>
		IEnumerator CloseSettings () {
				if (SettingsOpen) {
						SettingButton.GetComponent<Button> ().interactable = false;
				}
				MenuPanel.GetComponent<Animator> ().enabled = true;
				MenuPanel.GetComponent<Animator> ().Play ("SettingsClose", -1, 0.0f);
				yield return new WaitForSeconds(0.6f);
				SettingsOpen = false;
				MenuPanel.GetComponent<Animator> ().enabled = false;
				SettingButton.GetComponent<Button> ().interactable = true;
		}

	#endregion

	#region IAP


	/// <summary>
	/// Opens the purchase panel, which the Escape handler and No both close.
	/// </summary>
	public void AddDiamonds ()
	{
		Sound.Instance.ButtonClickSound ();
		PurchasePanel.SetActive (true);
	}

	public void NoAds ()
	{
		InApp_NoAds.instance.NoAds ();
	}
	#endregion
	/// <summary>
	/// Same step back as the Escape handler's first branch: re-shows the background canvas and
	/// returns from the environment panel to the mode panel.
	/// </summary>
	public void Back ()
	{
		if (EnvPanel.activeInHierarchy) {
			BackgroundCanvas.SetActive (true);
			EnvPanel.SetActive (false);
			ModePanel.SetActive (true);
		}
	}
		}
