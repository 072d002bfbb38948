/*
 * Switches between four environments, each a scene object paired with a level list and a skybox
 * material, and saves the choice in PlayerPrefs. In scene 1, Start restores the saved environment.
 * If the player chose the next level from the game-over screen, Start instead picks the
 * environment from the saved level index and unlock count, stores currentselectedenv and clears
 * the request flag. SelectedEnv called in scene 0 loads scene 1, where Start applies the saved
 * index.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class ManageEnvs : MonoBehaviour {


	public static ManageEnvs Instance;
	public GameObject Env1LevelList;
	public GameObject Env2LevelList;
	public GameObject Env3LevelList;
	public GameObject Env4LevelList;
	public GameObject Env1;
	public GameObject Env2;
	public GameObject Env3;
	public GameObject Env4;
	public Material[] changeSkyBox;
	public GameObject UnlockAllButton;


	// Use this for initialization
	void Start () {
		// Assigned in Start, so code that reads it before this Start runs sees null.
		Instance = this;



		if (SceneManager.GetActiveScene().buildIndex == 1) {




			SelectedEnv (PlayerPrefs.GetInt("SelectedEnvironmentIndex"));

		}

		if (PlayerPrefs.GetInt ("unlocklevels") == 40) {
			UnlockAllButton.SetActive(false);
				}

		// Level index bands pick the environment. For example, index 15 with unlocklevels at 12
		// falls in the 10 to 19 band, and since 12 is above 10 it shows environment 2. The last
		// band includes 40.
		if (PlayerPrefs.GetInt ("UserClickedOnNextLevelFromGameOver") == 1) {

			if(PlayerPrefs.GetInt("SelectedLevelIndex") < 20 && PlayerPrefs.GetInt("SelectedLevelIndex") >= 10)
			{

				if(PlayerPrefs.GetInt("unlocklevels") <= 10)
				{
					SelectedEnv(1);
				}
				else{
					SelectedEnv(2);
				}
				// GetSelectedIndex later adds 1 to this value, so it reopens environment 2 for
				// this band.
				PlayerPrefs.SetInt("currentselectedenv",1);

			
			}else if(PlayerPrefs.GetInt("SelectedLevelIndex") < 30 && PlayerPrefs.GetInt("SelectedLevelIndex") >= 20)
			{
				if(PlayerPrefs.GetInt("unlocklevels") <= 20)
				{
					SelectedEnv(2);
				}
				else{
					SelectedEnv(3);
				}
				PlayerPrefs.SetInt("currentselectedenv",2);

			}
			else if(PlayerPrefs.GetInt("SelectedLevelIndex") <= 40 && PlayerPrefs.GetInt("SelectedLevelIndex") >= 30)
			{
				if(PlayerPrefs.GetInt("unlocklevels") <= 30)
				{
					SelectedEnv(3);
				}
				else{
					SelectedEnv(4);
				}
				PlayerPrefs.SetInt("currentselectedenv",3);

			}
			// Cleared so the redirect happens once per game-over request.
			PlayerPrefs.SetInt("UserClickedOnNextLevelFromGameOver",0);

		}
	
		}


	/// <summary>
	/// Saves the index, then shows only the matching environment and level list and sets skybox
	/// changeSkyBox[index-1]. An index outside 1 to 4 is still saved but changes nothing shown.
	/// </summary>
	public void SelectedEnv(int index)
	{

		PlayerPrefs.SetInt ("SelectedEnvironmentIndex", index);
			
	if(index == 1)
	{
		RenderSettings.skybox = changeSkyBox[0];
		Env1.SetActive(true);
		Env2.SetActive(false);
		Env3.SetActive(false);
		Env4.SetActive(false);
		Env1LevelList.SetActive(true);
			Env2LevelList.SetActive(false);
			Env3LevelList.SetActive(false);
			Env4LevelList.SetActive(false);
	}
	else if(index == 2)
	{
		RenderSettings.skybox = changeSkyBox[1];
		
		Env1.SetActive(false);
		Env2.SetActive(true);
		Env3.SetActive(false);
		Env4.SetActive(false);
		Env1LevelList.SetActive(false);
			Env2LevelList.SetActive(true);
			Env3LevelList.SetActive(false);
			Env4LevelList.SetActive(false);
	}
			
	else if(index == 3)
	{
		RenderSettings.skybox = changeSkyBox[2];
		
		Env1.SetActive(false);
		Env2.SetActive(false);
		Env3.SetActive(true);
		Env4.SetActive(false);
			Env1LevelList.SetActive(false);
			Env2LevelList.SetActive(false);
			Env3LevelList.SetActive(true);
			Env4LevelList.SetActive(false);
	}
	else if(index == 4)
	{
		RenderSettings.skybox = changeSkyBox[3];
		
		Env1.SetActive(false);
		Env2.SetActive(false);
		Env3.SetActive(false);
		Env4.SetActive(true);
			Env1LevelList.SetActive(false);
			Env2LevelList.SetActive(false);
			Env3LevelList.SetActive(false);
			Env4LevelList.SetActive(true);
	}


		// From scene 0 it then loads scene 1, whose Start restores the saved index.
		if (SceneManager.GetActiveScene ().buildIndex == 0) {// Pick Env;

						SceneManager.LoadScene (1);
				}
	}
			public void GetSelectedIndex ()
			{
			
				SelectedEnv (PlayerPrefs.GetInt ("currentselectedenv")+1);
	}
			
		/// <summary>
		/// Sets isUserComingBackFromLevels for the next scene before loading scene 0.
		/// </summary>
		public void Back (){
				PlayerPrefs.SetInt ("isUserComingBackFromLevels", 1);
				SceneManager.LoadScene (0);
		}

	public void UnlockAllLevels ()
	{
		InApp_NoAds.instance.UnlockAllLevels ();
	}

	/// <summary>
	/// Hides the unlock button once the stored count reaches 40, then calls
	/// levelmanager.share.unlocklevels.
	/// </summary>
	public void RefreshUnlockButtons ()
	{
	

		if (PlayerPrefs.GetInt ("unlocklevels") == 40) {
			UnlockAllButton.SetActive(false);
		}
		levelmanager.share.unlocklevels ();
	}
}
