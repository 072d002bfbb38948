/*
 * On the first Awake in the app, decides whether to request a launch interstitial. It skips the
 * request and hides the loading canvas when the no-ads preference is 1 or the device is offline.
 * RequestAdmob sets the state to Requesting, runs TimeOut, and wires the ad
 * handlers. The first of four events (load, failure, opening or timeout) hides the canvas and
 * stops the timeout. The static flags persist across scenes, so only the first instance ever
 * requests. OnApplicationPause drops a pending request when the app is backgrounded and requests
 * again on return.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using GoogleMobileAds.Api;
using UnityEngine.SceneManagement;

/// <summary>
/// Shows a launch interstitial ad, if there is any, behind a loading canvas on the first call in the app.
/// </summary>
public class GameStartup : MonoBehaviour {
	/// <summary>
	/// Awake clears this after its first run, so later GameStartup instances always take the skip
	/// branch.
	/// </summary>
	public static bool veryFirstCallInApp = true;
	public static GameStartup instance;
	public string LaunchAdUnitId;
	public string NoAdsPlayerPreference;
	public State launchAdState;
	/// <summary>
	/// Once true, OnApplicationPause ignores pauses; it is set when the ad opens, fails, or is
	/// skipped.
	/// </summary>
	public static bool LaunchAdsShownOnce;
	public InterstitialAd interstitial;
	public GameObject LoadingCanvas;
	private IEnumerator coroutine;
	/// <summary>
	/// Seconds that CloseLoadingCanvasIfDelayExceed waits before forcing the canvas shut.
	/// </summary>
	public int DefaultAdsTimeOut = 15;
	private System.Threading.Thread thread;

	public enum State { //potential states of GameStartup loading
		Requesting, 
		Interrupted,
		Completed,
		Failed
	}


	// Reset static flag before the first scene loads
	[RuntimeInitializeOnLoadMethod(RuntimeInitializeLoadType.BeforeSceneLoad)]
	static void OnBeforeSceneLoadRuntimeMethod ()
	{
		LaunchAdsShownOnce = false;
	}

	// Use this for initialization
	void Awake() {
		if (veryFirstCallInApp) {
			// GetInt returns 0 for a missing key, so only a stored 1 counts as ad removal.
			if (PlayerPrefs.GetInt (NoAdsPlayerPreference) == 1) {
				LaunchAdsShownOnce = true;
				if (LoadingCanvas.activeInHierarchy) {
					LoadingCanvas.SetActive (false);
				}
			} else {
				if (InternetStatus () && PlayerPrefs.GetInt (NoAdsPlayerPreference) != 1) {
					RequestAdmob ();
				} else if (!InternetStatus () && LoadingCanvas.activeInHierarchy) {
					LaunchAdsShownOnce = true;
					LoadingCanvas.SetActive (false);
				}
			}
		} else {
			LaunchAdsShownOnce = true;
			if (LoadingCanvas.activeInHierarchy) {
				LoadingCanvas.SetActive (false);
			}
		}	
		veryFirstCallInApp = false;

		// Only the first instance becomes the singleton and is made persistent across scene loads.
		if (instance == null) {
			instance = this;
			DontDestroyOnLoad (this);
		}
	}

	// this method mostly handles timeout/error/completeness/interrupts and state changes
	public void HandleOnAdLoaded(object sender, EventArgs args)
	{
		// The ad arrived before the timeout, so cancel the timeout coroutine and thread before
		// they destroy the ad.
		StopCoroutine (coroutine);
		if (thread.IsAlive) {
			thread.Abort ();
		}
		// Shows the ad only while the canvas is still up; if a timeout or pause already hid it,
		// the late ad is not shown.
		if (interstitial.IsLoaded () && PlayerPrefs.GetInt (NoAdsPlayerPreference) != 1 && LoadingCanvas.activeInHierarchy) {
			interstitial.Show ();
		} else {
			LoadingCanvas.SetActive(false);
		}
	}

	public void HandleOnAdFailedToLoad(object sender, AdFailedToLoadEventArgs args)
	{
		StopCoroutine (coroutine);
		if (thread.IsAlive) {
			thread.Abort ();
		}
		launchAdState = State.Failed;
		LaunchAdsShownOnce = true;
		if (LoadingCanvas.activeInHierarchy) {
			LoadingCanvas.SetActive (false);
			interstitial.Destroy ();
		}
	}

	public void HandleOnAdOpened(object sender, EventArgs args)
	{
		// Opening counts as completion, because the ad now covers the screen and the canvas
		// beneath can go.
		launchAdState = State.Completed;
		LaunchAdsShownOnce = true;
		if (LoadingCanvas.activeInHierarchy) {
			LoadingCanvas.SetActive (false);
		}
	}

	public void HandleOnAdClosed(object sender, EventArgs args)
	{
		interstitial.Destroy ();
	}
		

	//This method also handles timeout/error/completeness/interrupt
	void OnApplicationPause(bool pauseStatus)
	{
		if (SceneManager.GetActiveScene ().buildIndex == 0 && !LaunchAdsShownOnce) { // this if statement handles only for the scene 0.
			// in fact applicationPause is true on game does not mean it has to go to background. because of ads its already interrupted pause
			// so in order to avoid dual fire of pause state call, we use simple pattern
			if (pauseStatus) { //If state is true, it means paused state . Apply methods
				if (launchAdState == State.Requesting) {
					launchAdState = State.Interrupted;
					if (interstitial != null) {
						interstitial.Destroy ();
					}
					StopCoroutine (coroutine);
					if (thread.IsAlive) {
						thread.Abort ();
					}
					if (LoadingCanvas.activeInHierarchy) {
						LoadingCanvas.SetActive (false);
					}
				}
			} else { // if its false, it means focus , get back from background state then apply methods if there is internet access and loadin canvas still not hide
				// Returning after an interrupted request shows the canvas again and calls
				// RequestAdmob, which also starts a fresh timeout.
				if (launchAdState == State.Interrupted && InternetStatus () && PlayerPrefs.GetInt (NoAdsPlayerPreference) != 1) {
					LoadingCanvas.SetActive (true);
					RequestAdmob ();
				}
			}
		}
	}
		
	public static bool InternetStatus() {
		if (Application.internetReachability == NetworkReachability.NotReachable) {
			return false;
		}
		return true;
	}


	//Called by RequestAdmob, wait for certain amount of time and hide loading canvas related UI forcely
	public void TimeOut() {
		// The coroutine is stored so that the handlers can stop this exact instance.
		coroutine = CloseLoadingCanvasIfDelayExceed ();
		StartCoroutine (coroutine);
	}
		

	//method, timeout canvas shut 
	private IEnumerator CloseLoadingCanvasIfDelayExceed () {
		// Example: with DefaultAdsTimeOut at 15, the ad is destroyed and the canvas hidden 15 s
		// after RequestAdmob, unless a handler stopped this first.
		yield return new WaitForSeconds(DefaultAdsTimeOut);
		interstitial.Destroy ();
		LoadingCanvas.SetActive (false);
		StopCoroutine (coroutine);
		if (thread.IsAlive) {
			thread.Abort ();
		}
	}

		
	// request
	public void RequestAdmob(){
		// Requesting is the only state that OnApplicationPause turns into Interrupted.
		launchAdState = State.Requesting;
		// timeout controlling, on the main thread (the thread is never started, so IsAlive stays false)
		thread = new System.Threading.Thread (TimeOut);
		TimeOut ();

		// there is no banner ad to load in launch
		// A new ad object is made for each request; the handlers, the pause path and the timeout
		// destroy it.
		interstitial = new InterstitialAd( LaunchAdUnitId );
		interstitial.OnAdLoaded += HandleOnAdLoaded;
		interstitial.OnAdFailedToLoad += HandleOnAdFailedToLoad;
		interstitial.OnAdOpening += HandleOnAdOpened;
		interstitial.OnAdClosed += HandleOnAdClosed;
		AdRequest request = new AdRequest.Builder().Build();
		interstitial.LoadAd( request );
	}
}
