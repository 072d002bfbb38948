/*
 * Opens social pages and the store listing from UI buttons, preferring an installed native app
 * over the browser. Twitter and FacebookLike play the click sound and ask checkPackageAppIsPresent
 * whether the app's Android package is installed. They then open either an app-scheme URL or a web
 * URL. The package check and StartPackage reach the Android PackageManager through the current
 * Unity activity over JNI, so they only work in an Android player.
 */
using UnityEngine;

public class FacebookAndTwitter : MonoBehaviour {


	/// <summary>
	/// Set in Start to the most recently started instance, so other scripts can reach this
	/// component without a reference.
	/// </summary>
	public static FacebookAndTwitter instance;

	void Start(){
		instance = this;
	}

	public void Twitter(){


		Sound.Instance.ButtonClickSound ();
		if(checkPackageAppIsPresent("com.twitter.android")){
			Application.OpenURL("twitter://user?user_id=100000000000000002");
		}else{
			Application.OpenURL("http://www.telvovex.example/go/twitter_games");      
		}
	}

	public void FacebookLike(){

		Sound.Instance.ButtonClickSound ();
		if(checkPackageAppIsPresent("com.facebook.katana")){
			Application.OpenURL("fb://page/100000000000001");

		}else{
			Application.OpenURL("https://www.facebook.com/Jaltedex-popular-games-100000000000001/");       
		}
	}

	/// <summary>
	/// Launches an installed app by asking the PackageManager for that package's launch intent and
	/// starting it from the current activity.
	/// </summary>
	void StartPackage(string package){

		AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer"); 
		AndroidJavaObject curActivity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");

		AndroidJavaObject packageManager = curActivity.Call<AndroidJavaObject>("getPackageManager");
		AndroidJavaObject intent = packageManager.Call<AndroidJavaObject> ("getLaunchIntentForPackage", package);

		curActivity.Call("startActivity", intent);
	}

	/// <summary>
	/// Scans the whole installed-package list and compares each packageName with CompareTo. It
	/// returns true on the first match, and false when nothing matches, including when the list is
	/// empty.
	/// </summary>
	bool checkPackageAppIsPresent(string package){
		AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer"); 
		AndroidJavaObject curActivity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
		AndroidJavaObject packageManager = curActivity.Call<AndroidJavaObject>("getPackageManager");
		AndroidJavaObject packageInfoList = packageManager.Call<AndroidJavaObject>("getInstalledPackages",0);

		int count = packageInfoList.Call<int>("size");
		for(int i = 0; i < count; i++){
			AndroidJavaObject APPInfo = packageInfoList.Call<AndroidJavaObject>("get",i);
			string packageNew = APPInfo.Get<string>("packageName");
			if(packageNew.CompareTo(package) == 0){
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// Opens the store listing directly, with no click sound and no installed-app check.
	/// </summary>
	public void rateusbutton(){
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.jaltedex.unblockthief&hl=en");
	}

}
