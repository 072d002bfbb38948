/*
 * Fills a loading bar over LoadingTime seconds and shows its percentage. For example, a
 * LoadingTime of 4 adds 0.25 per second, and a fill of 0.456 displays "46". Unity clamps
 * fillAmount at 1, so the bar stays full at 100.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class LoadBar : MonoBehaviour {
	public static LoadBar LoadBarInstance;
	public float LoadingTime;
	public Image LoadingBar;
	public Text Percent;
	
    void Start () {
        LoadingBar.fillAmount = 0;

	}
	
	// Update is called once per frame
	void Update () {
		if(LoadingBar.fillAmount <=1f)
			LoadingBar.fillAmount += (1f / LoadingTime) * Time.deltaTime;
		Percent.text = (LoadingBar.fillAmount*100f).ToString("F0");
	}
}
