/*
 * Fills a scrolling list with buttons that promote other games, each opening that game's store
 * page when clicked. On enable it destroys the old "prototype"-tagged buttons. When online, it
 * fetches a JSON list in a coroutine; when offline, it builds eight buttons from the bundled
 * sprites and texts. This object's tag picks which JSON array to use, and each entry starts an
 * icon download. A button is added only for packages that have no launch intent on the device.
 * Once the last entry's icon has arrived, the bundled list is shown if no "prototype" object
 * exists.
 */
using UnityEngine;
using System.Collections;
using LitJson;
using UnityEngine.UI;
using WebP;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Security.Cryptography.X509Certificates;

public class CrossPromotionNew : MonoBehaviour
{
	Thread thread;
	JsonData jsonData;

	public GameObject button, content;
	public Sprite[] GameImages;
	public string[] textfiles;
	public GameObject loading;
	bool status = false;
	/// <summary>
	/// Shared by all icon coroutines; each overwrites it before building its button.
	/// </summary>
	Sprite icon;
	public string ANDROID_JSON_URL = "https://promo.example/games/android/crosspromotion/newpromotion/gamepromotion.JSON";
	string IOS_JSON_URL = "https://promo.example/games/ios/crosspromotion/newpromotion/gamepromotion.JSON";
	public GameObject noAdsButton;
    

	void OnEnable ()
	{
		Debug.logger.logEnabled = false;
		// Clearing first keeps repeated enables from stacking duplicate buttons.
		DestroyAll ();
		if (InternetStatus ()) {
			StartCoroutine (DownloadJSON ());
		} else {
			showDefaultGames ();
		}
		// A missing key reads as 0, so the button stays visible unless the flag is exactly 1.
		if (PlayerPrefs.GetInt ("AppleShooterGirlNoAds") == 1) {
			if (noAdsButton != null) {
				noAdsButton.SetActive (false);
			}
		}
	}
		
	void DestroyAll ()
	{
		GameObject[] go = GameObject.FindGameObjectsWithTag ("prototype");
		if (go.Length > 0) {
			for (int i = 0; i < go.Length; i++) {
				Destroy (go [i]);
			}
		}
		Caching.CleanCache ();
	}

	public void showDefaultGames ()
	{
		loading.SetActive (false);
		// Needs at least eight entries in both GameImages and textfiles, or indexing throws.
		for (int i = 0; i < 8; i++) {
			GameObject go = Instantiate (button);
			go.transform.SetParent (content.transform);
			go.transform.localScale = new Vector3 (1f, 1f, 1f);
			go.gameObject.transform.GetChild (0).GetComponent<Image> ().sprite = GameImages [i];
			go.gameObject.transform.GetChild (1).GetComponent<Text> ().text = textfiles [i];
			// The sprite's name serves as the store package id, and the per-iteration local gives
			// each listener its own value.
			string package = GameImages [i].name;
			go.GetComponent<Button> ().onClick.AddListener (() => {
				OnClick (package);
			});
		}
	}

	IEnumerator DownloadJSON ()
	{
		// The timestamp query makes every request URL unique, for example "?t=1000".
		WWW www = new WWW (ANDROID_JSON_URL + getUTCTime ());
		// Polls once a frame until the request finishes, and abandons it if reachability reports
		// no network.
		while (www != null && !www.isDone) {
			if (!InternetStatus ()) {
				www.Dispose ();
				www = null;
				break;
			}
			yield return null;
		}
		try {
			if (www != null && www.error == null) {
				if (www.isDone == true) {
					if (www.bytes.Length > 0) {
						ProcessJSON (www.text);
						www.Dispose ();
						www = null;
					}
				}
			}
		} catch (Exception e) {
			UnityEngine.Debug.Log ("Download Exception" + e.Message);
		}
	}

	void ProcessJSON (string jsonString)
	{
		if (jsonString != null) {
			jsonData = JsonMapper.ToObject (jsonString);
			int length = 0;
			string quittag = string.Empty;
			if (gameObject.tag == "gamequit") {
				// Any tag other than these two leaves length at 0, so no icons are requested.
				length = jsonData ["game_quit_games"].Count;
				quittag = "game_quit_games";
			} else if (gameObject.tag == "gameover") {
				length = jsonData ["game_over_games"].Count;
				quittag = "game_over_games";
			}

			for (int i = 0; i < length; i++) {
				if (InternetStatus ()) {
					// Index and length travel with each request so that only the final entry's
					// coroutine runs the fallback check.
					StartCoroutine (DownloadICON (jsonData [quittag] [i] ["app_name"].ToString (), jsonData [quittag] [i] ["app_package"].ToString (), jsonData [quittag] [i] ["icon_url"].ToString (), length, i));
				}
			}
		}
	}

	IEnumerator DownloadICON (string name, string package, string url, int length, int i)
	{

		using (WWW www = new WWW (url)) {
			yield return www;
			if (www.error == null) {
				if (www.texture) {
					if (www.isDone) {
						if (www.bytes.Length != 0) {
							// The spinner is hidden only once the list already holds at least one
							// child.
							if (content.transform.childCount > 0) {
								loading.SetActive (false);
							}
							if (IsAppInstalled (package) == false) {
								icon = ConvertToWebP (www.bytes);
								GameObject go = Instantiate (button);
								go.transform.GetChild (0).GetComponent<Image> ().sprite = icon;
								go.transform.GetChild (1).GetComponent<Text> ().text = name;
								go.transform.SetParent (content.transform);
								go.transform.localScale = new Vector3 (1f, 1f, 1f);
								go.GetComponent<Button> ().onClick.AddListener (() => {
									OnClick (package);
								});
								go = null;
								if (icon == null) {
									Debug.Log ("the icon of package is NULLLL    " + package);
								}
							}
							// This check runs only in the coroutine for the final index (i == 4
							// when length is 5), and only when that icon download succeeded.
							if (i == length - 1) {
								GameObject[] go1 = GameObject.FindGameObjectsWithTag ("prototype");
								if (go1.Length == 0) {
									showDefaultGames ();
								}
							}
						}
					}
				}
			}
		}
	}

	void OnClick (string pckgName)
	{
		
        Application.OpenURL("market://details?id=" + pckgName);
	}

	Sprite ConvertToWebP (byte[] bytes)
	{
		
		Sprite logoAvatar = null;
		if (bytes != null) {
			try {
				Error error;
				// The downloaded bytes are decoded as WebP into a new texture.
				Texture2D texture = Texture2DExt.CreateTexture2DFromWebP (bytes, false, true, out error, null);
				texture.filterMode = FilterMode.Point;
				if (error == Error.Success) {
					// The sprite covers the whole texture, with its pivot at the bottom-left
					// corner.
					logoAvatar = Sprite.Create (texture, new UnityEngine.Rect (0f, 0f, texture.width, texture.height), new Vector2 (0f, 0f));
				} else {
					Debug.LogError ("Webp Load Error : " + error.ToString ());
				}
			} catch (Exception e) {
				Debug.LogError ("Exception Error : " + e.Message);
			}
		} else {
			Debug.LogError ("File not found error ");
		}
		return logoAvatar;
	}

	string getUTCTime ()
	{
		
		// Whole seconds since the Unix epoch, truncated to int.
		int timestamps = (int)(System.DateTime.UtcNow.Subtract (new System.DateTime (1970, 1, 1))).TotalSeconds;
		return "?t=" + timestamps.ToString ();
	}

	public static bool InternetStatus ()
	{
		if (Application.internetReachability == NetworkReachability.NotReachable) {
			return false;
		} else {
			return true;
		}
	}

	public bool IsAppInstalled (string bundleID)
	{
		AndroidJavaClass up = new AndroidJavaClass ("com.unity3d.player.UnityPlayer");    
		AndroidJavaObject ca = up.GetStatic<AndroidJavaObject> ("currentActivity");    
		AndroidJavaObject packageManager = ca.Call<AndroidJavaObject> ("getPackageManager");    
		AndroidJavaObject launchIntent = null;
		try {        
			// This call returns null for a package with no launchable activity, and an exception
			// also counts as not installed.
			launchIntent = packageManager.Call<AndroidJavaObject> ("getLaunchIntentForPackage", bundleID);    
		} catch (Exception e) {
			Debug.Log ("exception" + e.Message);
		}         
		if (launchIntent == null)        
			return false;    
		else             
			return true;
	}

	public void NoAds ()
	{
		// Does nothing when no IAP instance exists.
		if (InApp_NoAds.instance != null) {
			InApp_NoAds.instance.NoAds ();
		}
	}

	public void QuitApplication ()
	{
        Application.Quit ();
        // After the quit request, the process is killed outright.
        System.Diagnostics.Process.GetCurrentProcess().Kill ();
	}
}
