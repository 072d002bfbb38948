/*
 * Ends the round when an arrow hits the character this script sits on. OnCollisionEnter plays the
 * fall animation and starts WaitAndShowRetryPanel. That coroutine frees the Player-tagged
 * rigidbodies and disables the bow, pause button and camera control, then marks a panel active on
 * Bow. After 1.5 seconds it shows the retry panel with a failed-level message and an interstitial.
 * RetryPanelIsActiveStatus, reset to 0 in Awake, lets the panel appear only once per scene load.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class KilledFriend : MonoBehaviour
{
    public static KilledFriend instance;
    public GameObject Hero;
    public bool HeFellDown;
    GameObject Retry;
    void Awake()
    {
        instance = this;
        PlayerPrefs.SetInt("RetryPanelIsActiveStatus", 0);
    }
    IEnumerator WaitAndShowRetryPanel()
    {
        // Player-tagged objects that have a Rigidbody are made non-kinematic and unconstrained, so
        // they drop under physics while the fall plays.
        GameObject[] AllApples = GameObject.FindGameObjectsWithTag("Player");
        for (int i = 0; i < AllApples.Length; i++)
        {
            if (AllApples[i].GetComponent<Rigidbody>())
            {
                AllApples[i].GetComponent<Rigidbody>().isKinematic = false;
                AllApples[i].GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
            }
        }
        Sound.Instance.GirlFallSound();

        //After Dead
        GameObject.Find("FPSController/FirstPersonCharacter/Bow/Player").SetActive(false);
        GameObject.Find("FPSController/Canvas/Pause").SetActive(false);
        GameObject.Find("FPSController/FirstPersonCharacter").GetComponent<MoveCamera>().enabled = false;

        PlayerPrefs.SetInt("isAnyPopupsActiveOnGamePlay", 1);
        // Setting isAnyPanelActive blocks any later arrow hit in OnCollisionEnter from starting
        // this sequence again.
        Bow.BowInstance.isAnyPanelActive = true;
        PlayerPrefs.SetInt("ForCharacterStatus", 0);
        // Only in mode 2 is Bow's GamePlayTime reset to 0 here.
        if (PlayerPrefs.GetInt("SelectedModeNo") == 2)
        {
            Bow.BowInstance.GamePlayTime = 0;
        }
        yield return new WaitForSeconds(1.5f);
        if (PlayerPrefs.GetInt("RetryPanelIsActiveStatus") == 0)
        {
            Bow.BowInstance.RetryPanel.SetActive(true);
            PlayerPrefs.SetInt("RetryPanelIsActiveStatus", 1);
            // The texts are filled only while the scroll view is active, because GameObject.Find
            // returns active objects only.
            if (Bow.BowInstance.GameOver_ScrollView.activeInHierarchy)
            {
                GameObject.Find("GameOver_ScrollView/Gameover/GameOverText").GetComponent<Text>().text = "Level " + PlayerPrefs.GetInt("SelectedLevelIndex") + " Failed";
                GameObject.Find("GameOver_ScrollView/Gameover/DiamondText").GetComponent<Text>().text = "Diamonds : " + PlayerPrefs.GetInt("diamond").ToString();
                GameObject.Find("GameOver_ScrollView/Gameover/Won").SetActive(false);
                GameObject.Find("GameOver_ScrollView/Gameover/Fail").SetActive(true);
            }


            // The interstitial goes through Bow and only runs on the first pass that actually
            // opens the retry panel.
            Bow.BowInstance.ShowInterstitial();
        }

    }


    void OnCollisionEnter(Collision collision)
    {
        // Reacts only to instantiated arrow clones, and only while isAppleGotGit isn't 1.
        if (collision.gameObject.name == "Arrow(Clone)" && PlayerPrefs.GetInt("isAppleGotGit") != 1)
        {
            if (!Bow.BowInstance.isAnyPanelActive)
            {
                HeFellDown = true;
                Hero.GetComponent<Animator>().Play("falling_back_death");
                Hero.GetComponent<Animator>().enabled = true;
                Hero.GetComponent<CapsuleCollider>().enabled = false;

             	StartCoroutine(WaitAndShowRetryPanel());
            }
        }
    }
    IEnumerator WaitForSecond()
    {
        yield return new WaitForSeconds(1.5f);
    }

}
