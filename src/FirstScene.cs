/*
 * Shows or hides the first scene's background music object from the stored sound setting on Start:
 * 0 hides it, 1 shows it, and any other value, or no saved value at all, which reads as 0, is
 * handled by those same two branches only.
 */
using UnityEngine;


public class FirstScene : MonoBehaviour
{
    public GameObject First_BGM;
    void Start()
    {
        Pause_BGM();
    }
    public void Pause_BGM()
    {

        if (PlayerPrefs.GetInt("isEnableAppleShooterSound") == 0)
        {
            First_BGM.SetActive(false);
        }
        else if (PlayerPrefs.GetInt("isEnableAppleShooterSound") == 1)
        {
            First_BGM.SetActive(true);
        }
    }

	
}
