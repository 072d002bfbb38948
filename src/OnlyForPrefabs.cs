/*
 * Home and Retry reset a zero time scale to 1 before loading scene 0 or 2; NextLevel loads scene 1
 * without touching the time scale.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
public class OnlyForPrefabs : MonoBehaviour {

	public void Home()
	{
		if (Time.timeScale == 0) {
		Time.timeScale = 1f;		
	}
		SceneManager.LoadScene (0);
		}
	public void Retry()
	{
		
		if (Time.timeScale == 0) {
		Time.timeScale = 1f;		
	}


		SceneManager.LoadScene(2);
	}

	public void NextLevel()
	{
		SceneManager.LoadScene(1);

	}
}
