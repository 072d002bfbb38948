/*
 * UI button handlers that load scenes by build index and pause or resume through Time.timeScale.
 * The stored UserClickedOnNextLevelFromGameOver flag is 1 only when the next scene is reached
 * through NextLevel.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class GameButtons : MonoBehaviour
{

    public void Retry()
    {
		PlayerPrefs.SetInt("UserClickedOnNextLevelFromGameOver", 0);
        SceneManager.LoadScene(2);
    }
    public void NextLevel()
    {
		PlayerPrefs.SetInt("UserClickedOnNextLevelFromGameOver", 1);
        SceneManager.LoadScene(1);
    }
	public void Home()
    {
		// Restores normal time so a game paused with Pause doesn't open the menu frozen.
		Time.timeScale = 1;
		PlayerPrefs.SetInt("UserClickedOnNextLevelFromGameOver", 0);
        SceneManager.LoadScene(0);
    }
    public void Pause()
    {
        Time.timeScale = 0;
    }
    public void Resume()
    {
        Time.timeScale = 1;
    }
    public void NoAds()
    {
        InApp_NoAds.instance.NoAds();
    }
    
}
