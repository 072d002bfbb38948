/*
 * Runs one shooting level: on start it reads the chosen mode, environment and level from
 * PlayerPrefs, spawns that level's prefabs, places the player and sets the arrow budget, countdown
 * and target count. Each frame, Update turns a press, hold and release into a charged shot, zooms
 * the camera while charging, and checks win and loss for arcade (mode 1, limited arrows) or timed
 * (mode 2) play. PlayerPrefs keys double as shared flags for a flying arrow, an open popup and an
 * ended level. A loss opens a continue offer whose diamond price climbs with each use.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using System.Collections;

public class Bow : MonoBehaviour
{
    /// <summary>
    /// Set in Awake so other scripts can reach the active bow; a later Awake on another Bow
    /// replaces it.
    /// </summary>
    public static Bow BowInstance;

    /// <summary>
    /// Skybox materials chosen by environment in loadlevelbyid; indexes 1, 2 and 3 are read, so
    /// environment 4 needs at least four entries.
    /// </summary>
    public Material[] changeSkyBox;

    /// <summary>
    /// Collider that spawnArrow tells physics to ignore against each new arrow's child collider, so
    /// a freshly spawned arrow is not stopped by it.
    /// </summary>
    public Collider origin;
    /// <summary>
    /// Prefab that fire instantiates at the bow's position and rotation for each shot; it must
    /// carry an Arrow component.
    /// </summary>
    public GameObject arrow;
    public GameObject TargetPointer;
    /// <summary>
    /// Arrow resting on the bow: spawnArrow hides it and WaitForTime shows it again 1.5 seconds
    /// later.
    /// </summary>
    public GameObject namesakeArrow;
    public GameObject GameDetails;
    public GameObject ArcadeBoard, TimeBoard, LevelCompletionPanel;
    public GameObject PausePanel;
    public GameObject RetryPanel;
    public GameObject continuepanel;
    public GameObject Text2;
    public GameObject Text10;
    public GameObject PurchaseShop;
    public GameObject lowgempopup;
    public Text ArrowsCount;
    public Text diamondtext, diamondcontinue, totladiamondvalue;
    public Text PlayTimeText;
    public Text TargetsReached;
    /// <summary>
    /// Arrows is the arcade shot budget: loadlevelbyid sets it per level, WaitForTime lowers it
    /// after each shot and each paid continue adds two.
    /// </summary>
    public int Arrows, Targets;
    public int currentlevel;
    public int indexOfModes, indexOfEnv;
    /// <summary>
    /// diamondcount counts paid continues in this level (0 to 7) and picks the case in
    /// diamondclick; valuecount is the next continue's step, starting at 1, and picks the price
    /// label in continuelevel.
    /// </summary>
    public int diamonds, valuecount, diamondcount;

    /// <summary>
    /// pulling is true from press until release and drives the charge in Update; when psuccess is
    /// set, onclosebuttinclck reopens the continue panel instead of resetting the continue counter.
    /// </summary>
    public bool displayonlyonce, pulling, diamondclicks, psuccess;
    /// <summary>
    /// power grows by powerIncreaseRate each frame while pulling, is clamped to maxPower and
    /// becomes the arrow's forward force; CountTouch is the hold time in seconds, and releases
    /// under 0.2 seconds fire nothing.
    /// </summary>
    public float power, maxPower, powerIncreaseRate,CountTouch;
    public GameObject Environ4;
    /// <summary>
    /// Holds the scene's original lightmaps, captured in Start before loadlevelbyid can replace
    /// LightmapSettings.lightmaps with an empty array.
    /// </summary>
    LightmapData[] lightmap_data;

    /// <summary>
    /// Local mirror of the popup state: while true, releases do not fire, charging does not zoom
    /// and touchEffect is skipped.
    /// </summary>
    public bool isAnyPanelActive;

    public int buttonindexlevel = 1;
    /// <summary>
    /// Diamond cost of the next paid continue; diamondclick raises it through 1, 3, 5, 9, 15, 25
    /// and 50, the same values continuelevel shows on its label.
    /// </summary>
    public int requiresdiamonds = 1;

    public Text LevelUpText, LevelFailedText;

    public GameObject Player;

    public GameObject PressAndHoldButton;

    public GameObject RateusPanel;

    public GameObject RatePanel;

    public GameObject WatchVideo;

    public GameObject GameOver_ScrollView;

    /// <summary>
    /// Gate for firing: fire does nothing while false, and Delay holds it false for 1.5 seconds
    /// after each shot so repeated releases cannot fire again.
    /// </summary>
    public bool mouseclick = true;
    
    public Camera cam;

    /// <summary>
    /// When true, touchEffect narrows the field of view toward 20 degrees; otherwise it widens back
    /// toward 40.
    /// </summary>
    public bool isZooming;

    /// <summary>
    /// Countdown in seconds for timed mode; loadlevelbyid overwrites this default per level and
    /// each paid continue adds 15.
    /// </summary>
    public float GamePlayTime = 100;

    void Awake()
    {
        // PlayerPrefs outlives the scene, so both shared flags are reset here; a leftover 1 would
        // make Escape resume instead of pause, or, for the arrow flag, stop Escape, Pause and the
        // end-of-level checks.
        PlayerPrefs.SetInt("isAnyPopupsActiveOnGamePlay", 0);

        PlayerPrefs.SetInt("isArrowFlyingInGame", 0);

        BowInstance = this;
    }

    public void UpdateTotalDiamondsAfterPurchase()
    {
        // Rereads the stored balance after a purchase so the total label matches PlayerPrefs.
        totladiamondvalue.text = PlayerPrefs.GetInt("diamond").ToString();
    }

    /// <summary>
    /// Acts only while the Player object is inactive and returns control only if the level is still
    /// running: arcade needs arrows left, timed needs a whole second left, and both need targets
    /// left and ForCharacterStatus nonzero. Time is unfrozen in either mode branch even when the
    /// player stays hidden.
    /// </summary>
    public void EnableBow()//Para liderar el juego despues de ver un video o cerrar un popup
    {   
        if (!Player.activeInHierarchy)
        {
            if (PlayerPrefs.GetInt("SelectedModeNo") == 1)
            {
                if (Arrows != 0 && PlayerPrefs.GetInt("SplitApple") != 0 && PlayerPrefs.GetInt("ForCharacterStatus") != 0) //si aun quedan flechas
                {
                    GameObject.Find("FPSController/Canvas/Pause").SetActive(true);

                    Player.SetActive(true);//Carga el jugador

                    isZooming = false;

                    // Only the pause panel is closed here; the PlayerPrefs popup flag and
                    // isAnyPanelActive are cleared by Resume or diamondclick.
                    if (PausePanel.activeInHierarchy)
                    {

                        PausePanel.SetActive(false);//Cierra el panel despues de ver un video o cerrar el popup
                    }

                }

                Time.timeScale = 1;//abre el juego despues de ver un video o cerrar un popup
            }
            else if (PlayerPrefs.GetInt("SelectedModeNo") == 2)
            {
                // The cast truncates, so any remaining time below one second counts as zero here.
                if ((int)GamePlayTime != 0 && PlayerPrefs.GetInt("SplitApple") != 0 && PlayerPrefs.GetInt("ForCharacterStatus") != 0)
                {
                    Player.SetActive(true);

                    GameObject.Find("FPSController/Canvas/Pause").SetActive(true);

                    isZooming = false;

                    if (PausePanel.activeInHierarchy)
                    {
                        PausePanel.SetActive(false);
                    }
                }

                Time.timeScale = 1;
            }
            
        }
    }

    void Start() 
    {
        // The press-and-hold hint shows until the first charge, when Update stores 1 under this
        // key and hides it.
        if (PlayerPrefs.GetInt("FirstTimeUserTryingToThrowArrow") == 0)
        {
            PressAndHoldButton.SetActive(true);
        }

        // Marks the character as available; EnableBow, levelFailed and continuelevel all require
        // this value to be nonzero.
        PlayerPrefs.SetInt("ForCharacterStatus",1);

        lightmap_data = LightmapSettings.lightmaps;
        // Must be read before loadlevelbyid, which compares it with the selected level to set the
        // status flag that decides whether finishing earns a diamond.
        currentlevel = PlayerPrefs.GetInt("unlocklevels");

        loadlevelbyid();

        // Starts the continue ladder at step 1, whose price is 1 diamond and which is the only
        // step that also offers the video option.
        valuecount = 1;
        // Runs after loadlevelbyid so the first label already shows this level's arrow budget.
        if (PlayerPrefs.GetInt("SelectedModeNo") == 1)
        {
            ArrowsCount = GameObject.Find("Canvas/Details/Arcade/Arrows").GetComponent<Text>();

            // ArrowsCount is looked up by path only in arcade mode, replacing any inspector
            // reference; Update reads it only under the same mode check.
            ArrowsCount.GetComponent<Text>().text = "Arrows:" + Arrows.ToString();

        }

        // Likewise reads SplitApple after loadlevelbyid has stored this level's target count.
        TargetsReached = GameObject.Find("Canvas/Details/Target/Targets").GetComponent<Text>();
        TargetsReached.GetComponent<Text>().text = "Targets:" + PlayerPrefs.GetInt("SplitApple").ToString();

        // Clears the end latch so Update's win and loss checks can each start their coroutine once
        // for this level.
        PlayerPrefs.SetInt("GameCompleteStatus", 0);
    }

    void Update()
    {
        // The score is formatted with no decimals for the comparison, while the label itself is
        // then written from the remaining-target count in SplitApple.
        if (TargetsReached.text != SumScore.Score.ToString("0"))
        {
            TargetsReached.text = SumScore.Score.ToString("0");
            TargetsReached.GetComponent<Text>().text = "Targets : " + PlayerPrefs.GetInt("SplitApple").ToString();
        }

        #region BackButtonClick

        // Unity also reports the Android back button as Escape; the first step closes any rating
        // panel and restores the game-over scroll view.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            if (RatePanel.activeInHierarchy || RateusPanel.activeInHierarchy)
            {
                RatePanel.SetActive(false);

                RateusPanel.SetActive(false);

                GameOver_ScrollView.SetActive(true);
            }

            // No pause is possible while an arrow is in flight; the empty branch ignores the key
            // then.
            if (PlayerPrefs.GetInt("isArrowFlyingInGame")==1)
            {

            }
            else
            {
                // The popup flag decides the toggle: 0 pauses by hiding the player, opening the
                // pause panel, freezing time and setting the flag; 1 calls Resume if the pause
                // panel is what is open, and unfreezes time in either case.
                if (PlayerPrefs.GetInt("isAnyPopupsActiveOnGamePlay") == 0)
                {
                    Player.SetActive(false);

                    PausePanel.SetActive(true);

                    Time.timeScale = 0;

                    PlayerPrefs.SetInt("isAnyPopupsActiveOnGamePlay", 1);
                }
                else
                {
                    if (PausePanel.activeInHierarchy)
                    {
                        Resume();
                    }

                    Time.timeScale = 1;
                }

                if (RateusPanel.activeInHierarchy)
                {
                    RateusPanel.SetActive(false);
                }
            }
        }

        #endregion BackButtonClick

        // Pressing starts a charge even while firing is blocked; the aim pointer is shown only
        // when the mouseclick gate is open.
        if (Input.GetMouseButtonDown(0))
        {
            if (mouseclick)
            {
                TargetPointer.SetActive(true);
            }

            startPull();
        }
        if (Input.GetMouseButtonUp(0))
        {
            // Releases held under 0.2 seconds, or made while a panel is open, fire nothing; a
            // valid release freezes the level's moving props before firing.
            if (CountTouch >= 0.2f && !isAnyPanelActive)
            {
                StartOrStopGirlAnimation(false);

                stopPull();
            }

            // Charge state and hold timer are reset on every release, whether or not a shot was
            // fired.
            pulling = false;

            if (!pulling)
            {
                CountTouch = 0;
            }
        }

        if (pulling)
        {
            // Example: with powerIncreaseRate 1.5 and maxPower 60, forty frames of holding reach
            // the cap and later frames leave power at 60.
            power += powerIncreaseRate;

            CountTouch += Time.deltaTime;

            if (power > maxPower)
                power = maxPower;

            // Zoom starts at the same 0.2 second threshold that release uses to fire.
            if(CountTouch>=0.2f && !isAnyPanelActive)
            {
                isZooming = true;
            }

            // Any charge dismisses the first-time hint and records that it should not return.
            PlayerPrefs.SetInt("FirstTimeUserTryingToThrowArrow", 1);
            PressAndHoldButton.SetActive(false);
        }

        // While a panel is open the zoom is left where it was.
        if(isAnyPanelActive==false)
        {
            touchEffect();
        }

        if (PlayerPrefs.GetInt("SelectedModeNo") == 1)
        {
            // Rewrites the arcade label from Arrows, which changes after WaitForTime or a paid
            // continue.
            if (ArrowsCount.text != Arrows.ToString())
            {
                ArrowsCount.text = "Arrows : " + Arrows.ToString();
            }

            // Arcade win: no targets left, end latch still 0 and no arrow flying, so the last
            // arrow's outcome settles first; setting GameCompleteStatus to 1 stops later frames
            // from starting the coroutine again.
            if (PlayerPrefs.GetInt("SplitApple")==0 && PlayerPrefs.GetInt("GameCompleteStatus") == 0 && PlayerPrefs.GetInt("isArrowFlyingInGame")==0)
            {
                PlayerPrefs.SetInt("GameCompleteStatus", 1);

                Player.SetActive(false);

                pulling = false;

                // With the popup flag at 1, Escape can only resume or unfreeze and cannot open the
                // pause panel over the result screens; isAnyPanelActive blocks shooting.
                PlayerPrefs.SetInt("isAnyPopupsActiveOnGamePlay", 1);

                isAnyPanelActive = true;

                StartCoroutine(levelSuccess());
            }
            else
            {
                // Checked only while targets remain, so a last arrow that clears the final target
                // counts as a win, not a loss.
                if (Arrows == 0)
                {
                    if (PlayerPrefs.GetInt("GameCompleteStatus") == 0  && PlayerPrefs.GetInt("isArrowFlyingInGame")==0)
                    {
                        PlayerPrefs.SetInt("GameCompleteStatus", 1);

                        Player.SetActive(false);

                        pulling = false;

                        PlayerPrefs.SetInt("isAnyPopupsActiveOnGamePlay", 1);

                        isAnyPanelActive = true;

                        StartCoroutine(levelFailed());
                    }
                }
            }
        }

        if (PlayerPrefs.GetInt("SelectedModeNo") == 2)
        {
            // The countdown runs before the checks below, so they see this frame's time.
            TimeFunction();

            if (PlayerPrefs.GetInt("SplitApple") == 0 && PlayerPrefs.GetInt("GameCompleteStatus") == 0 && PlayerPrefs.GetInt("isArrowFlyingInGame")==0)
            {
                PlayerPrefs.SetInt("GameCompleteStatus", 1);

                Player.SetActive(false);

                pulling = false;

                PlayerPrefs.SetInt("isAnyPopupsActiveOnGamePlay", 1);

                isAnyPanelActive = true;

                // Targets are tested before time, so hitting the last target in the final second
                // still wins.
                StartCoroutine(levelSuccess());
            }
            else if (PlayerPrefs.GetInt("SplitApple") != 0)
            {
                // Timed loss when less than one whole second remains (the cast truncates), targets
                // remain and no arrow is flying.
                if ((int)GamePlayTime == 0 && PlayerPrefs.GetInt("GameCompleteStatus") == 0  && PlayerPrefs.GetInt("isArrowFlyingInGame")==0)
                {
                    PlayerPrefs.SetInt("GameCompleteStatus", 1);

                    Player.SetActive(false);

                    pulling = false;

                    PlayerPrefs.SetInt("isAnyPopupsActiveOnGamePlay", 1);

                    isAnyPanelActive = true;

                    StartCoroutine(levelFailed());
                }
            }
        }
    }

    /// <summary>
    /// Mathf.Lerp with factor deltaTime × 2.5 closes a fixed share of the remaining gap each frame,
    /// which gives an ease-out. At 60 frames per second the factor is about 0.042, so the first
    /// zoomed frame goes from 40 to about 39.2 degrees and the view nears 20 within about two
    /// seconds. With time frozen, deltaTime is 0 and the view holds still.
    /// </summary>
    public void touchEffect()
    {
        if (isZooming)
        {
            cam.fieldOfView = Mathf.Lerp(cam.fieldOfView, 20, Time.deltaTime * 2.5f);
        }
        else
        {
            cam.fieldOfView = Mathf.Lerp(cam.fieldOfView, 40, Time.deltaTime * 2.5f);
        }
    }

    #region GamePlayTimeFunctions

    /// <summary>
    /// Counts GamePlayTime down in scaled seconds, pausing while an arrow flies or time is frozen.
    /// Convert.ToInt32 rounds to nearest with ties to even, so 2.6 shows as 3. Once the value drops
    /// below 0.5 it rounds to 0 and is pinned at exactly 0, and later frames keep it there because
    /// each small negative value also rounds back to 0.
    /// </summary>
    public void TimeFunction()
    {
        if (GamePlayTime >= 0 && PlayerPrefs.GetInt("isArrowFlyingInGame")==0) //correr el cronômetro de juego hasta el tiempo llegue a 0
        {
            GamePlayTime -= Time.deltaTime;

            int result = System.Convert.ToInt32(GamePlayTime);
            PlayTimeText.text = result.ToString();

            if (result == 0)
            {
                GamePlayTime = 0;
            }
        }
    }
    #endregion

    #region AdManager

    /// <summary>
    /// Skips the interstitial when the no-ads key holds 1; otherwise hands off to
    /// GameAdds.instance.
    /// </summary>
    public void ShowInterstitial()
    {
        if (PlayerPrefs.GetInt("AppleShooterGirlNoAds") != 1)
        {
            GameAdds.instance.ShowInterstitial();
        }
    }

    #endregion

    /// <summary>
    /// Started once per loss by Update after it sets the end latch and popup flags. After half a
    /// second it refreshes the total diamonds label, then offers a paid continue unless the
    /// completion panel is already showing or the character is unavailable, in which case only an
    /// interstitial is shown. Camera movement on this object and the aim pointer are turned off in
    /// both cases.
    /// </summary>
    private IEnumerator levelFailed()
    {
        Player.SetActive(false);

        yield return new WaitForSeconds(0.5f);

        totladiamondvalue.GetComponent<Text>().text = PlayerPrefs.GetInt("diamond").ToString();

        if (!LevelCompletionPanel.activeInHierarchy &&  PlayerPrefs.GetInt("ForCharacterStatus")!=0)
        {
            continuelevel();
        }
        else
        {
            ShowInterstitial();
        }

        gameObject.GetComponent<MoveCamera>().enabled = false;
        TargetPointer.SetActive(false);
    }

    /// <summary>
    /// Level success and new level unlock check
    /// </summary>
    private IEnumerator levelSuccess()
    {
        // Started once per win by Update; the one second wait comes before the unlock, the
        // interstitial and the completion panel.
        Player.SetActive(false);

        yield return new WaitForSeconds(1f);

        // The unlock runs first, so the rating milestones below test the updated value: finishing
        // level 4 while it is the frontier raises unlocklevels to 5, which can open the rating
        // prompt.
        checkNewLevelUnlock();

        ShowInterstitial();

        this.gameObject.GetComponent<MoveCamera>().enabled = false;
        GameDetails.SetActive(false);
        TargetPointer.SetActive(false);
        LevelCompletionPanel.SetActive(true);

        diamondtext.GetComponent<Text>().text = "Diamonds : " + PlayerPrefs.GetInt("diamond").ToString();

        LevelUpText.text = "Level " + PlayerPrefs.GetInt("SelectedLevelIndex") + " Completed";

        // The Won and Fail children are switched only once the completion panel is active, since
        // GameObject.Find does not return objects under an inactive parent.
        if (LevelCompletionPanel.activeInHierarchy)
        {
            GameObject.Find("GameOver_ScrollView/Gameover/Won").SetActive(true);

            GameObject.Find("GameOver_ScrollView/Gameover/Fail").SetActive(false);
        }

        #region Rateus
        yield return new WaitForSeconds(1f);
        // The rating prompt appears when the frontier is 5, 10, 20 or 30, and only until RateYes
        // stores 1 under UserClickedOnRateusStatus; it replaces the game-over scroll view, which
        // RateNo or Escape bring back.
        if ((PlayerPrefs.GetInt("unlocklevels") == 5 || PlayerPrefs.GetInt("unlocklevels") == 10 || PlayerPrefs.GetInt("unlocklevels") == 20 || PlayerPrefs.GetInt("unlocklevels") == 30) && PlayerPrefs.GetInt("UserClickedOnRateusStatus") == 0)
        {

            RatePanel.SetActive(true);

            GameOver_ScrollView.SetActive(false);
        }
        #endregion
    }

    /// <summary>
    /// Checks rayValue once, when started; if it is set, the level's moving props freeze for 2.5
    /// seconds and then restart. The lookup requires the bow to sit at
    /// FPSController/FirstPersonCharacter/Bow.
    /// </summary>
    private IEnumerator WaitandShoot()
    {
        if (GameObject.Find("FPSController/FirstPersonCharacter/Bow").GetComponent<RaycastShootComplete>().rayValue)
        {
            StartOrStopGirlAnimation(false);
            yield return new WaitForSeconds(2.5f);
            StartOrStopGirlAnimation(true);
        }
    }

#region PlayerAnimationHandler
    /// <summary>
    /// Enables or disables the Animator and RotateObject components that move each level's
    /// characters and props, so motion stops while a shot is released or a panel is open. Paths use
    /// the names Instantiate gives the prefabs spawned in loadlevelbyid, the prefab name plus
    /// "(Clone)", and each path must lead to an object carrying the named component. Levels 1 and
    /// 2, and any index outside 3 to 40, have no case, so nothing changes.
    /// </summary>
    public void StartOrStopGirlAnimation(bool status)
    {
        switch(PlayerPrefs.GetInt("SelectedLevelIndex"))
        {
            case 3: GameObject.Find("Level3(Clone)/Britney").GetComponent<Animator>().enabled = status;
                    break;
            case 4: GameObject.Find("Level4(Clone)/Britney").GetComponent<Animator>().enabled = status;
                    GameObject.Find("Level4(Clone)/Cube").GetComponent<Animator>().enabled = status;
                    break;            
            case 5: GameObject.Find("Level5(Clone)/Britney").GetComponent<Animator>().enabled = status;
                    GameObject.Find("Level5(Clone)/Britney/UniCycle").GetComponent<Animator>().enabled = status;
                    // Some props move through RotateObject instead of an Animator, so each line
                    // must name the component the prefab actually carries.
                    GameObject.Find("Level5(Clone)/SeeSawBig/Arm01").GetComponent<RotateObject>().enabled = status;
                    break;
            case 6: GameObject.Find("Level6(Clone)/GameObject/Lev6").GetComponent<Animator>().enabled = status;
                    break;
            case 7: GameObject.Find("Level7(Clone)/Table").GetComponent<RotateObject>().enabled = status;
                    break;
            case 8: GameObject.Find("Level8(Clone)/Britney1").GetComponent<Animator>().enabled = status;
                    GameObject.Find("Level8(Clone)/Britney2").GetComponent<Animator>().enabled = status;
                    break;
            case 9: GameObject.Find("Level9(Clone)/GameObject/Vehicle").GetComponent<Animator>().enabled = status;
                    break;
            case 10: GameObject.Find("Level10(Clone)/Britney").GetComponent<Animator>().enabled = status;
                     GameObject.Find("Level10(Clone)/Britney1").GetComponent<Animator>().enabled = status;
                     GameObject.Find("Level10(Clone)/Britney1/UniCycle").GetComponent<Animator>().enabled = status;
                     break;
            case 11: GameObject.Find("Level11(Clone)/SlidingShelf").GetComponent<Animator>().enabled = status;
                     GameObject.Find("Level11(Clone)/Britney").GetComponent<Animator>().enabled = status;
                     GameObject.Find("Level11(Clone)/Britney/UniCycle").GetComponent<Animator>().enabled = status;
                     GameObject.Find("Level11(Clone)/Britney1").GetComponent<Animator>().enabled = status;
                     GameObject.Find("Level11(Clone)/Britney1/UniCycle").GetComponent<Animator>().enabled = status;
                     break;
            case 12: GameObject.Find("Level12(Clone)/SlidingOnAir/AirVeh").GetComponent<Animator>().enabled = status;
                     GameObject.Find("Level12(Clone)/SeeSawBig/Arm01").GetComponent<RotateObject>().enabled = status;
                     GameObject.Find("Level12(Clone)/Barrels").GetComponent<Animator>().enabled = status;
                     break;
            case 13: GameObject.Find("Level13(Clone)/GameObject/Lev6").GetComponent<Animator>().enabled = status;
                     GameObject.Find("Level13(Clone)/Capsule/Sphere").GetComponent<RotateObject>().enabled = status;
                     break;
            case 14: GameObject.Find("Level14(Clone)/Britney").GetComponent<Animator>().enabled = status;
                     GameObject.Find("Level14(Clone)/DroneIn/drone5").GetComponent<Animator>().enabled = status;
                     break;
            case 15: GameObject.Find("Level15(Clone)/Britney").GetComponent<Animator>().enabled = status;
                     GameObject.Find("Level15(Clone)/Britney1").GetComponent<Animator>().enabled = status;
                     GameObject.Find("Level15(Clone)/SetIn/set1").GetComponent<Animator>().enabled = status;
                     break;
            case 16: GameObject.Find("Level16(Clone)/Ladder/Traincart02").GetComponent<Animator>().enabled = status;
                     GameObject.Find("Level16(Clone)/ShelfStand01/DoorOnly02").GetComponent<Animator>().enabled = status;
                     GameObject.Find("Level16(Clone)/SlidingShelf1").GetComponent<Animator>().enabled = status;
                     GameObject.Find("Level16(Clone)/SlidingShelf2").GetComponent<Animator>().enabled = status;
                     break;
            case 17: GameObject.Find("Level17(Clone)/SlidingOnAir/AirVeh").GetComponent<Animator>().enabled = status;
                     GameObject.Find("Level17(Clone)/RotatingCylinder").GetComponent<Animator>().enabled = status;
                     GameObject.Find("Level17(Clone)/RotatingCylinder/CircularPlatform01").GetComponent<RotateObject>().enabled = status;
                     GameObject.Find("Level17(Clone)/RotatingCylinder1").GetComponent<Animator>().enabled = status;
                     GameObject.Find("Level17(Clone)/RotatingCylinder1/CircularPlatform01").GetComponent<RotateObject>().enabled = status;
                     GameObject.Find("Level17(Clone)/GameObject/RestChair").GetComponent<Animator>().enabled = status;
                     break;
            case 18: GameObject.Find("Level18(Clone)/Table").GetComponent<RotateObject>().enabled = status;
                     GameObject.Find("Level18(Clone)/Table/Britney").GetComponent<Animator>().enabled = status;
                     // Within one level the kinds can differ: this small see-saw arm is an
                     // Animator, while the big see-saw arms in other levels use RotateObject.
                     GameObject.Find("Level18(Clone)/SeeSawSmall/Arm01").GetComponent<Animator>().enabled = status;
                     GameObject.Find("Level18(Clone)/Para/Parachuterl").GetComponent<Animator>().enabled = status;
                     GameObject.Find("Level18(Clone)/GameObject/Vehicle").GetComponent<Animator>().enabled = status;
                     break;
            case 19: GameObject.Find("Level19(Clone)/Britney").GetComponent<Animator>().enabled = status;
                     GameObject.Find("Level19(Clone)/WeighMachine").GetComponent<Animator>().enabled = status;
                     GameObject.Find("Level19(Clone)/Rotate1").GetComponent<RotateObject>().enabled = status;
                     GameObject.Find("Level19(Clone)/RotateCylinder").GetComponent<RotateObject>().enabled = status;
                     break;
            case 20: GameObject.Find("Level20(Clone)/GameObject/Lev6").GetComponent<Animator>().enabled = status;
                     break;
            case 21: GameObject.Find("Level21(Clone)/Ladder/Traincart02").GetComponent<Animator>().enabled = status;
                     GameObject.Find("Level21(Clone)/Ladder1/Traincart02").GetComponent<Animator>().enabled = status;
                     GameObject.Find("Level21(Clone)/Ladder2/Traincart02").GetComponent<Animator>().enabled = status;
                     break;
            case 22: GameObject.Find("Level22(Clone)/SeeSawSmall/Arm01").GetComponent<Animator>().enabled = status;
                     break;
            case 23: GameObject.Find("Level23(Clone)/GameObject/Vehicle").GetComponent<Animator>().enabled = status;
                     GameObject.Find("Level23(Clone)/GameObject1/Vehicle").GetComponent<Animator>().enabled = status;
                     GameObject.Find("Level23(Clone)/WeighMachine").GetComponent<Animator>().enabled = status;
                     break;
            case 24: GameObject.Find("Level24(Clone)/ChairHolder/RestChair").GetComponent<Animator>().enabled = status;
                     GameObject.Find("Level24(Clone)/Para/Parachuterl").GetComponent<Animator>().enabled = status;
                     GameObject.Find("Level24(Clone)/Sphere").GetComponent<RotateObject>().enabled = status;
                     GameObject.Find("Level24(Clone)/SeeSawBig/Arm01").GetComponent<RotateObject>().enabled = status;
                     GameObject.Find("Level24(Clone)/SeeSawBig/Arm02").GetComponent<RotateObject>().enabled = status;
                     break;
            case 25: GameObject.Find("Level25(Clone)/GameObject/drone5").GetComponent<Animator>().enabled = status;
                     GameObject.Find("Level25(Clone)/CylinderForCharacter/RotatingCylinder/CircularPlatform").GetComponent<RotateObject>().enabled = status;
                     GameObject.Find("Level25(Clone)/CylinderForCharacter/RotatingCylinder/CircularPlatform/Britney").GetComponent<Animator>().enabled = status;
                     GameObject.Find("Level25(Clone)/CylinderForCharacter/RotatingCylinder/CircularPlatform/Britney1").GetComponent<Animator>().enabled = status;
                     GameObject.Find("Level25(Clone)/CylinderForCharacter/RotatingCylinder/CircularPlatform/Britney2").GetComponent<Animator>().enabled = status;
                     break;
            case 26: GameObject.Find("Level26(Clone)/SlidingOnAir/AirVeh").GetComponent<Animator>().enabled = status;
                     GameObject.Find("Level26(Clone)/SlidingOnAir/AirVeh/Rotate").GetComponent<Animator>().enabled = status;
                     GameObject.Find("Level26(Clone)/SlidingOnAir/AirVeh/Rotate/CircularPlatform01").GetComponent<RotateObject>().enabled = status;
                     GameObject.Find("Level26(Clone)/Ladder/Traincart02").GetComponent<Animator>().enabled = status;
                     GameObject.Find("Level26(Clone)/Ladder1/Traincart02").GetComponent<Animator>().enabled = status;
                     break;
            case 27: GameObject.Find("Level27(Clone)/Baloons").GetComponent<Animator>().enabled = status;
                     GameObject.Find("Level27(Clone)/Britney").GetComponent<Animator>().enabled = status;
                     GameObject.Find("Level27(Clone)/Britney/UniCycle").GetComponent<Animator>().enabled = status;
                     GameObject.Find("Level27(Clone)/Britney1").GetComponent<Animator>().enabled = status;
                     GameObject.Find("Level27(Clone)/Britney1/UniCycle").GetComponent<Animator>().enabled = status;
                     GameObject.Find("Level27(Clone)/Table/Sphere").GetComponent<RotateObject>().enabled = status;
                     break;
            case 28: GameObject.Find("Level28(Clone)/SwingChair/ChairBase").GetComponent<Animator>().enabled = status;
                     GameObject.Find("Level28(Clone)/ShelfStand01/DoorOnly02").GetComponent<Animator>().enabled = status;
                     GameObject.Find("Level28(Clone)/ShelfStand02/DoorOnly02").GetComponent<Animator>().enabled = status;
                     break;
            case 29: GameObject.Find("Level29(Clone)/DoorShelf1/DoorOnly1/Platform1").GetComponent<Animator>().enabled = status;
                     GameObject.Find("Level29(Clone)/DoorShelf1/DoorOnly1/Platform2").GetComponent<Animator>().enabled = status;
                     GameObject.Find("Level29(Clone)/DoorShelf1/DoorOnly1/Platform3").GetComponent<Animator>().enabled = status;
                     GameObject.Find("Level29(Clone)/DoorShelf2/DoorOnly1/Platform1").GetComponent<Animator>().enabled = status;
                     GameObject.Find("Level29(Clone)/DoorShelf2/DoorOnly1/Platform2").GetComponent<Animator>().enabled = status;
                     GameObject.Find("Level29(Clone)/DoorShelf2/DoorOnly1/Platform3").GetComponent<Animator>().enabled = status;
                     GameObject.Find("Level29(Clone)/DoorShelf3/DoorOnly1/Platform1").GetComponent<Animator>().enabled = status;
                     GameObject.Find("Level29(Clone)/DoorShelf3/DoorOnly1/Platform2").GetComponent<Animator>().enabled = status;
                     GameObject.Find("Level29(Clone)/DoorShelf3/DoorOnly1/Platform3").GetComponent<Animator>().enabled = status;
                     GameObject.Find("Level29(Clone)/Rotate1").GetComponent<RotateObject>().enabled = status;
                     GameObject.Find("Level29(Clone)/Britney").GetComponent<Animator>().enabled = status;
                     GameObject.Find("Level29(Clone)/Britney/UniCycle").GetComponent<Animator>().enabled = status;
                     break;
            case 30: GameObject.Find("Level30(Clone)/GameObject/Parachuterl").GetComponent<Animator>().enabled = status;
                     GameObject.Find("Level30(Clone)/SlidingShelf01").GetComponent<Animator>().enabled = status;
                     GameObject.Find("Level30(Clone)/SlidingShelf02").GetComponent<Animator>().enabled = status;
                     GameObject.Find("Level30(Clone)/SeeSawBig/Arm01").GetComponent<RotateObject>().enabled = status;
                     GameObject.Find("Level30(Clone)/SeeSawBig/Arm02").GetComponent<RotateObject>().enabled = status;
                     GameObject.Find("Level30(Clone)/Sphere").GetComponent<RotateObject>().enabled = status;
                     break;
            case 31: GameObject.Find("Level31(Clone)/Capsule/Sphere").GetComponent<RotateObject>().enabled = status;
                     GameObject.Find("Level31(Clone)/DroneIn/Drone01").GetComponent<Animator>().enabled = status;
                     GameObject.Find("Level31(Clone)/Britney1").GetComponent<Animator>().enabled = status;
                     GameObject.Find("Level31(Clone)/Britney2").GetComponent<Animator>().enabled = status;
                     break;
            case 32: GameObject.Find("Level32(Clone)/SeeSawSmall/Arm01").GetComponent<Animator>().enabled = status;
                     GameObject.Find("Level32(Clone)/RotateCylinder").GetComponent<RotateObject>().enabled = status;
                     GameObject.Find("Level32(Clone)/Baloons").GetComponent<Animator>().enabled = status;
                     break;
            case 33: GameObject.Find("Level33(Clone)/SeeSawSmall/Arm01").GetComponent<Animator>().enabled = status;
                     GameObject.Find("Level33(Clone)/Cubes").GetComponent<Animator>().enabled = status;
                     GameObject.Find("Level33(Clone)/Britney1").GetComponent<Animator>().enabled = status;
                     GameObject.Find("Level33(Clone)/Britney2").GetComponent<Animator>().enabled = status;
                     GameObject.Find("Level33(Clone)/Britney2/UniCycle").GetComponent<Animator>().enabled = status;
                     GameObject.Find("Level33(Clone)/RotatingCylinder/CircularPlatform01").GetComponent<RotateObject>().enabled = status;
                     break;
            case 34: GameObject.Find("Level34(Clone)/SlidingOnAir/AirVeh").GetComponent<Animator>().enabled = status;
                     GameObject.Find("Level34(Clone)/Sphere").GetComponent<RotateObject>().enabled = status;
                     GameObject.Find("Level34(Clone)/SeeSawBig/Arm01").GetComponent<RotateObject>().enabled = status;
                     GameObject.Find("Level34(Clone)/SeeSawBig/Arm02").GetComponent<RotateObject>().enabled = status;
                     GameObject.Find("Level34(Clone)/GameObject/Vehicle").GetComponent<Animator>().enabled = status;
                     GameObject.Find("Level34(Clone)/Capsule/Sphere").GetComponent<RotateObject>().enabled = status;
                     GameObject.Find("Level34(Clone)/Barrels").GetComponent<Animator>().enabled = status;
                     break;
            case 35: GameObject.Find("Level35(Clone)/Britney").GetComponent<Animator>().enabled = status;
                     GameObject.Find("Level35(Clone)/Britney/UniCycle").GetComponent<Animator>().enabled = status;
                     GameObject.Find("Level35(Clone)/GameObject/drone5").GetComponent<Animator>().enabled = status;
                     GameObject.Find("Level35(Clone)/SeeSawBig/Arm01").GetComponent<RotateObject>().enabled = status;
                     // Here Arm02 is toggled as an Animator while Arm01 of the same see-saw is a
                     // RotateObject.
                     GameObject.Find("Level35(Clone)/SeeSawBig/Arm02").GetComponent<Animator>().enabled = status;
                     break;
            case 36: GameObject.Find("Level36(Clone)/DoorShelf1/DoorOnly1/Platform1").GetComponent<Animator>().enabled = status;
                     GameObject.Find("Level36(Clone)/DoorShelf1/DoorOnly1/Platform2").GetComponent<Animator>().enabled = status;
                     GameObject.Find("Level36(Clone)/DoorShelf1/DoorOnly1/Platform3").GetComponent<Animator>().enabled = status;
                     GameObject.Find("Level36(Clone)/Rotate1").GetComponent<RotateObject>().enabled = status;
                     GameObject.Find("Level36(Clone)/Rotate2").GetComponent<RotateObject>().enabled = status;
                     GameObject.Find("Level36(Clone)/ShelfStand01/DoorOnly02").GetComponent<Animator>().enabled = status;
                     GameObject.Find("Level36(Clone)/GameObject/RestChair").GetComponent<Animator>().enabled = status;
                     break;
            case 37: GameObject.Find("Level37(Clone)/Cylinder/RotatingCylinder02/CircularPlatform01").GetComponent<RotateObject>().enabled = status;
                     GameObject.Find("Level37(Clone)/DroneIn/Drone01").GetComponent<Animator>().enabled = status;
                     GameObject.Find("Level37(Clone)/SeeSawBig1/Arm01").GetComponent<RotateObject>().enabled = status;
                     GameObject.Find("Level37(Clone)/SeeSawBig1/Arm02").GetComponent<RotateObject>().enabled = status;
                     GameObject.Find("Level37(Clone)/SeeSawBig2/Arm01").GetComponent<RotateObject>().enabled = status;
                     GameObject.Find("Level37(Clone)/SeeSawBig2/Arm02").GetComponent<RotateObject>().enabled = status;
                     GameObject.Find("Level37(Clone)/Barrels").GetComponent<Animator>().enabled = status;
                     break;
            case 38: GameObject.Find("Level38(Clone)/DroneIn/drone5").GetComponent<Animator>().enabled = status;
                     GameObject.Find("Level38(Clone)/Barrels").GetComponent<Animator>().enabled = status;
                     GameObject.Find("Level38(Clone)/SlidingOnAir/AirVeh").GetComponent<Animator>().enabled = status;
                     GameObject.Find("Level38(Clone)/SlidingOnAir/AirVeh/Rotate").GetComponent<Animator>().enabled = status;
                     GameObject.Find("Level38(Clone)/Table/Sphere").GetComponent<RotateObject>().enabled = status;
                     break;
            case 39: GameObject.Find("Level39(Clone)/SetIn/set1").GetComponent<Animator>().enabled = status;
                     GameObject.Find("Level39(Clone)/Cubes").GetComponent<Animator>().enabled = status;
                     GameObject.Find("Level39(Clone)/GameObject/GameObject").GetComponent<Animator>().enabled = status;
                     break;
            case 40: GameObject.Find("Level40(Clone)/Baloons").GetComponent<Animator>().enabled = status;
                     GameObject.Find("Level40(Clone)/Ladder1/Traincart01").GetComponent<Animator>().enabled = status;
                     GameObject.Find("Level40(Clone)/Ladder2/Traincart01").GetComponent<Animator>().enabled = status;
                     GameObject.Find("Level40(Clone)/GameObject/drone5").GetComponent<Animator>().enabled = status;
                     GameObject.Find("Level40(Clone)/SeeSawBig/Arm01").GetComponent<RotateObject>().enabled = status;
                     GameObject.Find("Level40(Clone)/SeeSawBig/Arm02").GetComponent<RotateObject>().enabled = status;
                     GameObject.Find("Level40(Clone)/SeeSawBig1/Arm01").GetComponent<RotateObject>().enabled = status;
                     GameObject.Find("Level40(Clone)/SeeSawBig1/Arm02").GetComponent<RotateObject>().enabled = status;
                     break;
        }
    }
#endregion

    /// <summary>
    /// Finishes a shot 1.5 seconds after fire: the resting arrow reappears, the arcade budget drops
    /// by one without going below zero, the pointer returns and EnableBow brings the player back if
    /// the level is still running. Because the arrow is only counted here, Update's out-of-arrows
    /// check cannot fire before this wait ends.
    /// </summary>
    private IEnumerator WaitForTime()
    {
        yield return new WaitForSeconds(1.5f);

        namesakeArrow.SetActive(true);

        if (Arrows >= 1)
        {
            Arrows--;
        }

        TargetPointer.SetActive(true);

        EnableBow();
    }

    /// <summary>
    /// Each new press restarts the charge from zero.
    /// </summary>
    void startPull()
    {
        pulling = true;
        power = 0;
    }

    void stopPull()
    {
        StartCoroutine(Delay());
    }

    /// <summary>
    /// Started on each valid release. fire runs before the gate is closed, so it sees the gate as
    /// it was; the 1.5 second block matches WaitForTime's delay, and both coroutines end by calling
    /// EnableBow.
    /// </summary>
    private IEnumerator Delay()
    {
        pulling = false;

        fire();

        mouseclick = false;
        yield return new WaitForSeconds(1.5f);

        mouseclick = true;

        TargetPointer.SetActive(true);
        
        EnableBow();
    }

    /// <summary>
    /// Fires only when allowed: in arcade mode while Arrows is nonzero, in timed mode while at
    /// least one whole second remains. Each shot plays the sound, hides the pointer, clears the
    /// hold timer, stores 0 under isAppleGotGit, spawns the arrow, pushes it and starts
    /// WaitForTime.
    /// </summary>
    void fire()
    {
        if (mouseclick)
        {
            if (PlayerPrefs.GetInt("SelectedModeNo") == 1 && Arrows != 0)
            {
                Sound.Instance.ArrowLeft();

                TargetPointer.SetActive(false);
                CountTouch = 0;

                PlayerPrefs.SetInt("isAppleGotGit", 0);

                GameObject realArrow = spawnArrow();

                // AddRelativeForce pushes along the arrow's own forward axis, which the spawn
                // rotation aligns with the bow; the default ForceMode.Force means launch speed
                // also depends on the arrow's mass.
                realArrow.GetComponent<Rigidbody>().AddRelativeForce(Vector3.forward * power);

                StartCoroutine(WaitForTime());
            }
            else
            {
                if (PlayerPrefs.GetInt("SelectedModeNo") == 2)
                {
                    if ((int)GamePlayTime != 0)
                    {
                        Sound.Instance.ArrowLeft();
                        TargetPointer.SetActive(false);
                        CountTouch = 0;

                        PlayerPrefs.SetInt("isAppleGotGit", 0);

                        GameObject realArrow = spawnArrow();

                        realArrow.GetComponent<Rigidbody>().AddRelativeForce(Vector3.forward * power);

                        StartCoroutine(WaitForTime());
                    }
                }
            }
        }
    }

    /// <summary>
    /// Hides the resting arrow, spawns the real one at the bow's pose and stops collisions between
    /// origin and the new arrow; the prefab's Arrow component must have childCollider assigned.
    /// </summary>
    GameObject spawnArrow()
    {
        namesakeArrow.SetActive(false);

        GameObject realArrow = Instantiate(arrow, transform.position, transform.rotation);
        Arrow realArrowScript = realArrow.GetComponent<Arrow>();
        Physics.IgnoreCollision(origin, realArrowScript.childCollider);

        return realArrow;
    }

    /// <summary>
    /// Time.timeScale is global and survives a scene load, so it is restored before reloading build
    /// index 2; otherwise a retry from the pause menu would start frozen.
    /// </summary>
    public void Retry()
    {
        if (Time.timeScale == 0)
        {
            Time.timeScale = 1;
        }

        PlayerPrefs.SetInt("UserClickedOnNextLevelFromGameOver", 0);

        SceneManager.LoadScene(2);
    }

    /// <summary>
    /// Stores 1 under UserClickedOnNextLevelFromGameOver before loading build index 1; unlike Retry
    /// and Home it leaves Time.timeScale unchanged.
    /// </summary>
    public void NextLevel()
    {
        PlayerPrefs.SetInt("UserClickedOnNextLevelFromGameOver", 1);

        SceneManager.LoadScene(1);
    }

    /// <summary>
    /// Loads build index 0 with the flag cleared, unfreezing time first for the same reason as
    /// Retry.
    /// </summary>
    public void Home()
    {
        PlayerPrefs.SetInt("UserClickedOnNextLevelFromGameOver", 0);

        if (Time.timeScale == 0)
        {
            Time.timeScale = 1;
        }

        SceneManager.LoadScene(0);
    }

    /// <summary>
    /// Ignored while an arrow is in flight. Otherwise the panel flags are set and time is frozen
    /// even when the pause panel stays closed, which happens during the 1.5 second block after a
    /// shot or while the player is hidden; the player is hidden only when the panel actually
    /// opened.
    /// </summary>
    public void Pause()
    {
        if (PlayerPrefs.GetInt("isArrowFlyingInGame")==1)
        {

        }
        else
        {
            isAnyPanelActive = true;

            PlayerPrefs.SetInt("isAnyPopupsActiveOnGamePlay", 1);


            if (mouseclick && Player.activeInHierarchy)
            {
                PausePanel.SetActive(true);
            }

            Time.timeScale = 0;


            if (PausePanel.activeInHierarchy)
            {
                Player.SetActive(false);

            }
        }
    }

    /// <summary>
    /// Undoes Pause: player back, time running, panel closed, and both the PlayerPrefs popup flag
    /// and isAnyPanelActive cleared so input works again.
    /// </summary>
    public void Resume()
    {
        Player.SetActive(true);

        Time.timeScale = 1;

        PausePanel.SetActive(false);

        PlayerPrefs.SetInt("isAnyPopupsActiveOnGamePlay",0);

        isAnyPanelActive = false;
    }

    /// <summary>
    /// Builds the continue offer after a loss. The continue panel opens only when the completion
    /// panel is not showing and the character is available, and the level's props stop moving while
    /// it is shown; the retry panel is closed in any case.
    /// </summary>
    public void continuelevel()
    {
        isAnyPanelActive = true;

        PlayerPrefs.SetInt("isAnyPopupsActiveOnGamePlay",1);
        if (!LevelCompletionPanel.activeInHierarchy && PlayerPrefs.GetInt("ForCharacterStatus")!=0)
        {
            continuepanel.SetActive(true);

            StartOrStopGirlAnimation(false);
        }

        RetryPanel.SetActive(false);

        // Text2 is shown in arcade mode and Text10 in timed mode.
        if (PlayerPrefs.GetInt("SelectedModeNo") == 1)
        {
            Text2.SetActive(true);
            Text10.SetActive(false);

        }
        else if (PlayerPrefs.GetInt("SelectedModeNo") == 2)
        {
            Text2.SetActive(false);
            Text10.SetActive(true);

        }

        // WatchVideo is hidden first and turned back on only at step 1 in the switch below.
        WatchVideo.SetActive(false);

        diamondtext.GetComponent<Text>().text = "Diamonds : " + PlayerPrefs.GetInt("diamond").ToString();


        // Price labels by step are 1, 3, 5, 9, 15, 25 and 50 diamonds, the values requiresdiamonds
        // takes in diamondclick; past step 7 no case matches and the label keeps its last text.
        switch (valuecount)
        {
            case 1:
                diamondcontinue.text = 1.ToString();
                WatchVideo.SetActive(true);

                break;
            case 2:
                diamondcontinue.text = 3.ToString();
                break;
            case 3:
                diamondcontinue.text = 5.ToString();
                break;
            case 4:
                diamondcontinue.text = 9.ToString();
                break;
            case 5:
                diamondcontinue.text = 15.ToString();
                break;
            case 6:
                diamondcontinue.text = 25.ToString();
                break;
            case 7:
                diamondcontinue.text = 50.ToString();
                break;
        }


    }
    /// <summary>
    /// Opens the purchase shop in place of the continue panel and lets the props move again.
    /// </summary>
    private IEnumerator lowgems()
    {
        PurchaseShop.SetActive(true);
        continuepanel.SetActive(false);

        StartOrStopGirlAnimation(true);

        yield return new WaitForSeconds(0.5f);
    }
    /// <summary>
    /// Pays for one continue. With a stored balance of at least requiresdiamonds, the popup flags
    /// clear, the panel closes, the props resume, camera movement on FirstPersonCharacter is
    /// re-enabled and diamondcount advances; with too few, the shop opens and diamondcount stays,
    /// so the switch below finds the balance short and charges nothing.
    /// </summary>
    public void diamondclick()
    {
        diamonds = PlayerPrefs.GetInt("diamond");
        RetryPanel.SetActive(false);

        if (diamonds >= requiresdiamonds)
        {
            diamondclicks = true;

            PlayerPrefs.SetInt("isAnyPopupsActiveOnGamePlay", 0);
            isAnyPanelActive = false;

            CountTouch = 0;

            continuepanel.SetActive(false);

            StartOrStopGirlAnimation(true);

            GameObject.Find("FPSController/FirstPersonCharacter").GetComponent<MoveCamera>().enabled = true;

            // diamondcount stops at 7, the last priced case, so every further continue lands
            // there.
            if (diamondcount == 7)
            {
                diamondcount = 7;
            }
            else
            {
                diamondcount++;
            }
        }
        if (diamonds < requiresdiamonds)
        {
            diamondclicks = true;
            StartCoroutine(lowgems());
        }
        // Each case charges the current price, saves the new balance, grants 2 arrows and 15
        // seconds, sets the next price and step, and calls EnableBow. Example: with 10 diamonds on
        // the first continue, diamondcount becomes 1, 1 is charged leaving 9, Arrows goes from 0
        // to 2, requiresdiamonds becomes 3 and valuecount 2.
        switch (diamondcount)
        {

            case 1:

                if (diamonds >= requiresdiamonds)
                {
                    valuecount = 2;

                    diamonds = diamonds - requiresdiamonds;

                    PlayerPrefs.SetInt("diamond", diamonds);

                    Arrows = Arrows + 2;
                    // Both grants apply in either mode; arrows only matter in arcade play and
                    // seconds only in timed play.
                    GamePlayTime = GamePlayTime + 15;

                    requiresdiamonds = 3;

                    // Clearing the latch lets Update end the level again once the extra arrows or
                    // time run out.
                    PlayerPrefs.SetInt("GameCompleteStatus", 0);

                    // The player is inactive at this point, so EnableBow can reactivate it now
                    // that arrows or time remain.
                    EnableBow();
                }
                break;


            case 2:

                if (diamonds >= requiresdiamonds)
                {
                    valuecount = 3;

                    diamonds = diamonds - requiresdiamonds;

                    PlayerPrefs.SetInt("diamond", diamonds);

                    Arrows = Arrows + 2;
                    GamePlayTime = GamePlayTime + 15;

                    requiresdiamonds = 5;

                    PlayerPrefs.SetInt("GameCompleteStatus", 0);

                    EnableBow();
                }

                break;

            case 3:

                if (diamonds >= requiresdiamonds)
                {
                    valuecount = 4;

                    diamonds = diamonds - requiresdiamonds;

                    PlayerPrefs.SetInt("diamond", diamonds);

                    Arrows = Arrows + 2;
                    GamePlayTime = GamePlayTime + 15;

                    requiresdiamonds = 9;

                    PlayerPrefs.SetInt("GameCompleteStatus", 0);

                    EnableBow();
                }

                break;

            case 4:
                if (diamonds >= requiresdiamonds)
                {
                    valuecount = 5;

                    diamonds = diamonds - requiresdiamonds;

                    PlayerPrefs.SetInt("diamond", diamonds);

                    Arrows = Arrows + 2;
                    GamePlayTime = GamePlayTime + 15;

                    requiresdiamonds = 15;

                    PlayerPrefs.SetInt("GameCompleteStatus", 0);

                    EnableBow();
                }
                break;
            case 5:
                if (diamonds >= requiresdiamonds)
                {
                    valuecount = 6;

                    diamonds = diamonds - requiresdiamonds;

                    PlayerPrefs.SetInt("diamond", diamonds);

                    Arrows = Arrows + 2;
                    GamePlayTime = GamePlayTime + 15;

                    requiresdiamonds = 25;

                    PlayerPrefs.SetInt("GameCompleteStatus", 0);

                    EnableBow();
                }
                break;
            case 6:

                if (diamonds >= requiresdiamonds)
                {
                    valuecount = 7;

                    diamonds = diamonds - requiresdiamonds;

                    PlayerPrefs.SetInt("diamond", diamonds);

                    Arrows = Arrows + 2;
                    GamePlayTime = GamePlayTime + 15;

                    requiresdiamonds = 50;

                    PlayerPrefs.SetInt("GameCompleteStatus", 0);

                    EnableBow();
                }

                break;
            // At the seventh continue the price is 50 and is not raised again, so each later
            // continue also costs 50.
            case 7:
                if (diamonds >= requiresdiamonds)
                {

                    valuecount = 8;

                    diamonds = diamonds - requiresdiamonds;
                    PlayerPrefs.SetInt("diamond", diamonds);
                    Arrows = Arrows + 2;

                    GamePlayTime = GamePlayTime + 15;

                    PlayerPrefs.SetInt("GameCompleteStatus", 0);

                    EnableBow();
                }
                break;
            default:
                break;
        }

    }
    /// <summary>
    /// Closing the continue or shop panel shows an interstitial unless ads are off, opens the retry
    /// panel with the failed text and current balance, and lets props move again. Without psuccess
    /// the continue counter drops to 0; with it, the continue panel is reopened, props freeze again
    /// and psuccess is cleared.
    /// </summary>
    public void onclosebuttinclck()
    {
        ShowInterstitial();

        RetryPanel.SetActive(true);

        LevelFailedText.text = "Level " + PlayerPrefs.GetInt("SelectedLevelIndex") + " Failed";

        diamondtext.GetComponent<Text>().text = "Diamonds : " + PlayerPrefs.GetInt("diamond").ToString();

        continuepanel.SetActive(false);

        StartOrStopGirlAnimation(true);

        PurchaseShop.SetActive(false);

        diamondclicks = false;
        if (!psuccess)
        {
            diamondcount = 0;
            psuccess = false;
        }
        else
        {

            continuepanel.SetActive(true);

            StartOrStopGirlAnimation(false);

            psuccess = false;
        }

    }
    /// <summary>
    /// Awards one diamond for finishing the highest unlocked level: status is 0 only when
    /// loadlevelbyid found the selected level equal to unlocklevels. A replay of an earlier level,
    /// status 1, just rereads the balance; either way the label is refreshed from storage.
    /// </summary>
    public void checklevelgemstatus()
    {
        int status = PlayerPrefs.GetInt("status");//status == 0 Next level

        if (status == 0)
        {
            diamonds = PlayerPrefs.GetInt("diamond");
            diamonds = diamonds + 1;
            PlayerPrefs.SetInt("diamond", diamonds);
        }
        else
        {
            diamonds = PlayerPrefs.GetInt("diamond");
        }

        diamondtext.GetComponent<Text>().text = "Diamonds : " + PlayerPrefs.GetInt("diamond").ToString();
    }
    /// <summary>
    /// Moves the frontier only when the finished level is the highest unlocked one, so replays
    /// unlock nothing. Example: with unlocklevels 7, finishing level 7 stores 8, while finishing
    /// level 3 changes nothing. At level 40 the value stays 40 and the Game flag is set instead.
    /// </summary>
    public void checkNewLevelUnlock()
    {

        var levelindex = PlayerPrefs.GetInt("SelectedLevelIndex");
        var currentgamelevel = PlayerPrefs.GetInt("unlocklevels");

        if (levelindex == currentgamelevel)//Si el nivel seleccionado es en el que ellos están
        {
            if (levelindex != 40)
            {
                levelindex = levelindex + 1;
            }
            else
            {
                PlayerPrefs.SetInt("Game", 1);//This PlayerPrefs is set to show the 'Game Completion' screen only once
            }

            PlayerPrefs.SetInt("unlocklevels", levelindex);
        }
    }

    /// <summary>
    /// Sets up the chosen level from PlayerPrefs. currentlevel must already hold unlocklevels for
    /// the status flag, and FPSController must be found by name for placement. Each level case
    /// spawns its prefab, places and turns the player, starts idle animations, and sets the arrow
    /// budget, the countdown and SplitApple, the targets Update counts down to a win.
    /// </summary>
    public void loadlevelbyid()
    {

        indexOfModes = PlayerPrefs.GetInt("SelectedModeNo");
        indexOfEnv = PlayerPrefs.GetInt("SelectedEnvironmentIndex");
        buttonindexlevel = PlayerPrefs.GetInt("SelectedLevelIndex");

        // status 0 marks a run of the frontier level; checklevelgemstatus reads it to award a
        // diamond.
        if (buttonindexlevel == currentlevel)
        {
            PlayerPrefs.SetInt("status", 0);
        }
        else
        {
            PlayerPrefs.SetInt("status", 1);
        }


        // Mode 1 shows the arcade board and mode 2 the timer board; any other value leaves both as
        // they are in the scene.
        switch (indexOfModes)
        {
            case 1:
                
                    ArcadeBoard.SetActive(true);
                    TimeBoard.SetActive(false);
                
                break;

            case 2:
                
                    TimeBoard.SetActive(true);
                    ArcadeBoard.SetActive(false);
                
                break;
        }

        switch (indexOfEnv)
        {

            // Environments 1 to 3 drop the baked lightmaps by assigning an empty array, then spawn
            // their scenery from Resources; skybox entry 2 is shared by environments 1 and 3.
            case 1:
                LightmapSettings.lightmaps = new LightmapData[0];
                RenderSettings.skybox = changeSkyBox[2];

                Instantiate(Resources.Load("Environ1") as GameObject);
                break;

            case 2:
                LightmapSettings.lightmaps = new LightmapData[0];
                RenderSettings.skybox = changeSkyBox[1];

                Instantiate(Resources.Load("DesertBackground") as GameObject);
                break;

            case 3:
                LightmapSettings.lightmaps = new LightmapData[0];
                RenderSettings.skybox = changeSkyBox[2];

                Instantiate(Resources.Load("Environ3") as GameObject);
                // Environment 3 also turns on the snow object under the player camera.
                GameObject.Find("FPSController/FirstPersonCharacter/Snow").SetActive(true);

                break;

            // Environment 4 keeps the scene's lightmaps and enables Environ4, an object already in
            // the scene, instead of loading scenery.
            case 4:
                RenderSettings.skybox = changeSkyBox[3];

                Environ4.SetActive(true);
                break;
        }

        // Arrow budgets exceed the target count, for example 5 arrows for 2 targets on level 1 and
        // 32 for 29 on level 40. An index outside 1 to 40 spawns nothing and leaves Arrows,
        // GamePlayTime and SplitApple unchanged.
        switch (buttonindexlevel)
        {
            case 1:

                Instantiate(Resources.Load("Level1") as GameObject);

                // Each case sets the player's position and a yaw-only rotation; pitch and roll
                // stay 0.
                GameObject.Find("FPSController").transform.position = new Vector3(-20.75f, 2.51f, 13.04f);

                GameObject.Find("FPSController").transform.eulerAngles = new Vector3(0f, 95f, 0f);

                Arrows = 5;
                // Level 1 gets a 10 second countdown alongside 5 arrows; only the value that
                // matches the selected mode is enforced by Update.
                GamePlayTime = 10;
                PlayerPrefs.SetInt("SplitApple", 2);
                break;

            case 2:

                Instantiate(Resources.Load("Level2") as GameObject);

                GameObject.Find("FPSController").transform.position = new Vector3(-11.31f, 2.29f, -2.18f);

                GameObject.Find("FPSController").transform.eulerAngles = new Vector3(0f, 116.115f, 0f);

                Arrows = 5;
                GamePlayTime = 15;
                PlayerPrefs.SetInt("SplitApple", 3);
                break;

            case 3:

                Instantiate(Resources.Load("Level3") as GameObject);

                GameObject.Find("FPSController").transform.position = new Vector3(-23.8f, 2.12f, 21.4f);

                GameObject.Find("FPSController").transform.eulerAngles = new Vector3(0f, 55.926f, 0f);

                // Animator.Play starts the named state at once; the state must exist in the
                // spawned prefab's controller, and StartOrStopGirlAnimation later pauses these
                // same animators.
                GameObject.Find("Level3(Clone)/Britney").GetComponent<Animator>().Play("UpDown");

                Arrows = 6;
                GamePlayTime = 17;
                PlayerPrefs.SetInt("SplitApple", 4);
                break;

            case 4:

                Instantiate(Resources.Load("Level4") as GameObject);

                GameObject.Find("FPSController").transform.position = new Vector3(-1.56f, 2.02f, -1.53f);

                GameObject.Find("FPSController").transform.eulerAngles = new Vector3(0f, 159.379f, 0f);

                GameObject.Find("Level4(Clone)/Britney").GetComponent<Animator>().Play("Throw");

                Arrows = 6;
                GamePlayTime = 15;
                PlayerPrefs.SetInt("SplitApple", 4);
                break;

            case 5:

                Instantiate(Resources.Load("Level5") as GameObject);

                GameObject.Find("FPSController").transform.position = new Vector3(12.2f, 2.47f, 1.63f);
                
                GameObject.Find("FPSController").transform.eulerAngles = new Vector3(0f, 159.379f, 0f);

                GameObject.Find("Level5(Clone)/Britney").GetComponent<Animator>().Play("UniCycle");
                GameObject.Find("Level5(Clone)/Britney/UniCycle").GetComponent<Animator>().Play("Cycle");

                Arrows = 7;
                GamePlayTime = 20;
                PlayerPrefs.SetInt("SplitApple", 5);
                break;

            case 6:
                Instantiate(Resources.Load("Level6") as GameObject);
                GameObject.Find("FPSController").transform.position = new Vector3(7f, 1.7f, 49.4f);
                GameObject.Find("FPSController").transform.eulerAngles = new Vector3(0f, 175.783f, 0f);
                Arrows = 8;
                GamePlayTime = 22;
                PlayerPrefs.SetInt("SplitApple", 6);
                break;

            case 7:

                Instantiate(Resources.Load("Level7") as GameObject);

                GameObject.Find("FPSController").transform.position = new Vector3(-11.49f, 2.11f, -30.32f);

                GameObject.Find("FPSController").transform.eulerAngles = new Vector3(0f, 63.919f, 0f);

                Arrows = 4;
                GamePlayTime = 15;
                PlayerPrefs.SetInt("SplitApple", 3);
                break;

            case 8:

                Instantiate(Resources.Load("Level8") as GameObject);

                 GameObject.Find("FPSController").transform.position = new Vector3(-5.4f, 1.71f, 18.68f);

                GameObject.Find("FPSController").transform.eulerAngles = new Vector3(0f, -0.582f, 0f);

                GameObject.Find("Level8(Clone)/Britney1").GetComponent<Animator>().Play("UpDown");
                GameObject.Find("Level8(Clone)/Britney2").GetComponent<Animator>().Play("UniCycle");
                GameObject.Find("Level8(Clone)/Britney2/UniCycle").GetComponent<Animator>().Play("Cycle");

                Arrows = 7;
                GamePlayTime = 22;
                PlayerPrefs.SetInt("SplitApple", 6);
                break;

            case 9:

                Instantiate(Resources.Load("Level9") as GameObject);

                GameObject.Find("FPSController").transform.position = new Vector3(-3f, 1.86f, 29.1f);

                GameObject.Find("FPSController").transform.eulerAngles = new Vector3(0f, 147.172f, 0f);

                Arrows = 6;
                GamePlayTime = 15;
                PlayerPrefs.SetInt("SplitApple", 3);
                break;

            case 10:

                Instantiate(Resources.Load("Level10") as GameObject);

                GameObject.Find("FPSController").transform.position = new Vector3(-18.26f, 2.08f, -0.72f);

                GameObject.Find("FPSController").transform.eulerAngles = new Vector3(0, 88.28201f, 0);

                GameObject.Find("Level10(Clone)/Britney").GetComponent<Animator>().Play("UpDown");
                GameObject.Find("Level10(Clone)/Britney1").GetComponent<Animator>().Play("UniCycle");
                GameObject.Find("Level10(Clone)/Britney1/UniCycle").GetComponent<Animator>().Play("Cycle");
                GameObject.Find("Level10(Clone)/Britney2").GetComponent<Animator>().Play("SitIdle");

                Arrows = 12;
                GamePlayTime = 30;
                PlayerPrefs.SetInt("SplitApple", 8);
                break;

            case 11:

                // Levels 11 to 20 each spawn a backdrop prefab from Resources before the level
                // prefab itself.
                Instantiate(Resources.Load("DesertTown1") as GameObject);
                Instantiate(Resources.Load("Level11") as GameObject);

                GameObject.Find("Level11(Clone)/Britney").GetComponent<Animator>().Play("UniCycle");
                GameObject.Find("Level11(Clone)/Britney/UniCycle").GetComponent<Animator>().Play("Cycle");
                GameObject.Find("Level11(Clone)/Britney1").GetComponent<Animator>().Play("UniCycle");
                GameObject.Find("Level11(Clone)/Britney1/UniCycle").GetComponent<Animator>().Play("Cycle");

                GameObject.Find("FPSController").transform.position = new Vector3(30, 1.5f, -8f);

                GameObject.Find("FPSController").transform.eulerAngles = new Vector3(0, -90f, 0);

                Arrows = 12;
                GamePlayTime = 35;
                PlayerPrefs.SetInt("SplitApple", 9);
                break;
            case 12:

                Instantiate(Resources.Load("DesertTown1") as GameObject);
                Instantiate(Resources.Load("Level12") as GameObject);

                GameObject.Find("FPSController").transform.position = new Vector3(30, 1.5f, -8f);

                GameObject.Find("FPSController").transform.eulerAngles = new Vector3(0, -90f, 0);

                Arrows = 12;
                GamePlayTime = 45;
                PlayerPrefs.SetInt("SplitApple", 7);
                break;

            case 13:

                Instantiate(Resources.Load("DesertTown3") as GameObject);
                Instantiate(Resources.Load("Level13") as GameObject);

                GameObject.Find("FPSController").transform.position = new Vector3(30, 1.5f, -8f);

                GameObject.Find("FPSController").transform.eulerAngles = new Vector3(0, -74.5f, 0);

                Arrows = 14;
                GamePlayTime = 40;
                PlayerPrefs.SetInt("SplitApple", 11);
                break;

            case 14:

                Instantiate(Resources.Load("DesertTown5") as GameObject);
                Instantiate(Resources.Load("Level14") as GameObject);

                GameObject.Find("Level14(Clone)/Britney").GetComponent<Animator>().Play("Throw");

                GameObject.Find("FPSController").transform.position = new Vector3(30, 2f, -14f);

                GameObject.Find("FPSController").transform.eulerAngles = new Vector3(0, -90f, 0);

                Arrows = 14;
                GamePlayTime = 50;
                PlayerPrefs.SetInt("SplitApple", 11);
                break;

            case 15:

                Instantiate(Resources.Load("DesertTown1") as GameObject);
                Instantiate(Resources.Load("Level15") as GameObject);

                GameObject.Find("Level15(Clone)/Britney").GetComponent<Animator>().Play("UpDown");
                GameObject.Find("Level15(Clone)/Britney1").GetComponent<Animator>().Play("UpDown");

                GameObject.Find("FPSController").transform.position = new Vector3(30, 2f, -12f);

                GameObject.Find("FPSController").transform.eulerAngles = new Vector3(0, -90f, 0);

                Arrows = 23;
                GamePlayTime = 90;
                PlayerPrefs.SetInt("SplitApple", 20);
                break;

            case 16:

                Instantiate(Resources.Load("DesertTown1") as GameObject);
                Instantiate(Resources.Load("Level16") as GameObject);

                GameObject.Find("FPSController").transform.position = new Vector3(37, 1.5f, -8f);

                GameObject.Find("FPSController").transform.eulerAngles = new Vector3(0, -90f, 0);

                Arrows = 14;
                GamePlayTime = 70;
                PlayerPrefs.SetInt("SplitApple", 13);
                break;

            case 17:

                Instantiate(Resources.Load("DesertTown5") as GameObject);
                Instantiate(Resources.Load("Level17") as GameObject);

                GameObject.Find("Level17(Clone)/GameObject/RestChair/Britney").GetComponent<Animator>().Play("SitIdle");
                GameObject.Find("Level17(Clone)/Britney").GetComponent<Animator>().Play("UniCycle");
                GameObject.Find("Level17(Clone)/Britney/UniCycle").GetComponent<Animator>().Play("Cycle");

                GameObject.Find("FPSController").transform.position = new Vector3(37, 2.2f, -10);

                GameObject.Find("FPSController").transform.eulerAngles = new Vector3(0f, -98f, 0);

                Arrows = 18;
                GamePlayTime = 55;
                PlayerPrefs.SetInt("SplitApple", 14);
                break;

            case 18:

                Instantiate(Resources.Load("DesertTown3") as GameObject);
                Instantiate(Resources.Load("Level18") as GameObject);

                GameObject.Find("Level18(Clone)/Table/Britney").GetComponent<Animator>().Play("UpDown");

                GameObject.Find("FPSController").transform.position = new Vector3(37f, 2.2f, -5);

                GameObject.Find("FPSController").transform.eulerAngles = new Vector3(0, -90f, 0);

                Arrows = 17;
                GamePlayTime = 80;
                PlayerPrefs.SetInt("SplitApple", 14);
                break;

            case 19:

                Instantiate(Resources.Load("DesertTown4") as GameObject);
                Instantiate(Resources.Load("Level19") as GameObject);

                GameObject.Find("Level19(Clone)/Britney").GetComponent<Animator>().Play("Throw");
                GameObject.Find("Level19(Clone)/WeighMachine/Wheel/Hanger/Britney1").GetComponent<Animator>().Play("SitIdle");
                GameObject.Find("Level19(Clone)/WeighMachine/Wheel/Hanger/Britney2").GetComponent<Animator>().Play("SitIdle");

                GameObject.Find("FPSController").transform.position = new Vector3(37f, 2.2f, -12);

                GameObject.Find("FPSController").transform.eulerAngles = new Vector3(0, -90f, 0);

                Arrows = 22;
                GamePlayTime = 55;
                PlayerPrefs.SetInt("SplitApple", 17);
                break;

            case 20:

                Instantiate(Resources.Load("DesertTown5") as GameObject);
                Instantiate(Resources.Load("Level20") as GameObject);

                GameObject.Find("FPSController").transform.position = new Vector3(37f, 2f, -12f);

                GameObject.Find("FPSController").transform.eulerAngles = new Vector3(0, -90f, 0);

                Arrows = 17;
                GamePlayTime = 75;
                PlayerPrefs.SetInt("SplitApple", 14);
                break;

            case 21:

                Instantiate(Resources.Load("Level21") as GameObject);

                GameObject.Find("FPSController").transform.position = new Vector3(-40, 1.6f, 4);

                GameObject.Find("FPSController").transform.eulerAngles = new Vector3(0, 35f, 0);

                Arrows = 12;
                GamePlayTime = 45;
                PlayerPrefs.SetInt("SplitApple", 9);
                break;

            case 22:

                Instantiate(Resources.Load("Level22") as GameObject);

                GameObject.Find("FPSController").transform.position = new Vector3(-36, 1.6f, 11.5f);

                GameObject.Find("FPSController").transform.eulerAngles = new Vector3(0, 62.8f, 0f);

                Arrows = 10;
                GamePlayTime = 35;
                PlayerPrefs.SetInt("SplitApple", 8);
                break;

            case 23:

                Instantiate(Resources.Load("Level23") as GameObject);

                GameObject.Find("Level23(Clone)/WeighMachine/Wheel/Hanger/Britney1").GetComponent<Animator>().Play("SitIdle");
                GameObject.Find("Level23(Clone)/WeighMachine/Wheel/Hanger/Britney2").GetComponent<Animator>().Play("SitIdle");

                GameObject.Find("FPSController").transform.position = new Vector3(-38, 1.6f, -10f);

                GameObject.Find("FPSController").transform.eulerAngles = new Vector3(0, -13.5f, 0f);

                Arrows = 12;
                GamePlayTime = 55;
                PlayerPrefs.SetInt("SplitApple", 10);
                break;

            case 24:

                Instantiate(Resources.Load("Level24") as GameObject);

                GameObject.Find("Level24(Clone)/ChairHolder/RestChair").GetComponent<Animator>().Play("RestChair");
                GameObject.Find("Level24(Clone)/ChairHolder/RestChair/Britney").GetComponent<Animator>().Play("SitIdle");

                GameObject.Find("FPSController").transform.position = new Vector3(-50.3f, 1.6f, 19.7f);

                GameObject.Find("FPSController").transform.eulerAngles = new Vector3(0f, 70f, 0);

                Arrows = 15;
                GamePlayTime = 65;
                PlayerPrefs.SetInt("SplitApple", 12);
                break;

            case 25:

                Instantiate(Resources.Load("Level25") as GameObject);

                GameObject.Find("Level25(Clone)/CylinderForCharacter/RotatingCylinder/CircularPlatform/Britney").GetComponent<Animator>().Play("UpDown");
                GameObject.Find("Level25(Clone)/CylinderForCharacter/RotatingCylinder/CircularPlatform/Britney1").GetComponent<Animator>().Play("UpDown");
                GameObject.Find("Level25(Clone)/CylinderForCharacter/RotatingCylinder/CircularPlatform/Britney2").GetComponent<Animator>().Play("UpDown");

                GameObject.Find("FPSController").transform.position = new Vector3(-49.4f, 1.6f, 23.3f);

                GameObject.Find("FPSController").transform.eulerAngles = new Vector3(0f, -160, 0);

                Arrows = 18;
                GamePlayTime = 100;
                PlayerPrefs.SetInt("SplitApple", 15);
                break;

            case 26:

                Instantiate(Resources.Load("Level26") as GameObject);

                GameObject.Find("FPSController").transform.position = new Vector3(-50.7f, 1.6f, -9.3f);

                GameObject.Find("FPSController").transform.eulerAngles = new Vector3(0f, 20.9f, 0);

                Arrows = 16;
                GamePlayTime = 55;
                PlayerPrefs.SetInt("SplitApple", 14);
                break;

            case 27:

                Instantiate(Resources.Load("Level27") as GameObject);

                GameObject.Find("FPSController").transform.position = new Vector3(-50.8f, 1.6f, -9.2f);

                GameObject.Find("FPSController").transform.eulerAngles = new Vector3(0f, 20.9f, 0);

                GameObject.Find("Level27(Clone)/Britney").GetComponent<Animator>().Play("UniCycle");
                GameObject.Find("Level27(Clone)/Britney/UniCycle").GetComponent<Animator>().Play("Cycle");
                GameObject.Find("Level27(Clone)/Britney1").GetComponent<Animator>().Play("UniCycle");
                GameObject.Find("Level27(Clone)/Britney1/UniCycle").GetComponent<Animator>().Play("Cycle");

                Arrows = 27;
                GamePlayTime = 85;
                PlayerPrefs.SetInt("SplitApple", 21);
                break;

            case 28:

                Instantiate(Resources.Load("Level28") as GameObject);

                GameObject.Find("Level28(Clone)/SwingChair/ChairBase/Britney1").GetComponent<Animator>().Play("SitIdle");
                GameObject.Find("Level28(Clone)/SwingChair/ChairBase/Britney2").GetComponent<Animator>().Play("SitIdle");

                GameObject.Find("FPSController").transform.position = new Vector3(-30, 1.6f, 24.5f);

                GameObject.Find("FPSController").transform.eulerAngles = new Vector3(0, 120f, 0);

                Arrows = 25;
                GamePlayTime = 95;
                PlayerPrefs.SetInt("SplitApple", 20);
                break;

            case 29:

                Instantiate(Resources.Load("Level29") as GameObject);

                GameObject.Find("Level29(Clone)/Britney").GetComponent<Animator>().Play("UniCycle");
                GameObject.Find("Level29(Clone)/Britney/UniCycle").GetComponent<Animator>().Play("Cycle");

                GameObject.Find("FPSController").transform.position = new Vector3(47f, 1.2f, -42.6f);

                GameObject.Find("FPSController").transform.eulerAngles = new Vector3(0f, -57.42f, 0);

                Arrows = 22;
                GamePlayTime = 85;
                PlayerPrefs.SetInt("SplitApple", 19);
                break;

            case 30:

                Instantiate(Resources.Load("Level30") as GameObject);

                GameObject.Find("FPSController").transform.position = new Vector3(-46.9f, 1.5f, 7.6f);

                GameObject.Find("FPSController").transform.eulerAngles = new Vector3(0f, -308f, 0);

                Arrows = 18;
                GamePlayTime = 45;
                PlayerPrefs.SetInt("SplitApple", 14);
                break;

            case 31:

                Instantiate(Resources.Load("Level31") as GameObject);

                GameObject.Find("Level31(Clone)/Britney1").GetComponent<Animator>().Play("UpDown");
                GameObject.Find("Level31(Clone)/Britney2").GetComponent<Animator>().Play("UpDown");

                GameObject.Find("FPSController").transform.position = new Vector3(-18, 1.2f, 35.7f);

                GameObject.Find("FPSController").transform.eulerAngles = new Vector3(0f, -223.3f, 0);

                Arrows = 19;
                GamePlayTime = 55;
                PlayerPrefs.SetInt("SplitApple", 16);
                break;

            case 32:

                Instantiate(Resources.Load("Level32") as GameObject);

                GameObject.Find("FPSController").transform.position = new Vector3(-35, 1.2f, 4.5f);

                GameObject.Find("FPSController").transform.eulerAngles = new Vector3(0f, 45, 0);

                Arrows = 22;
                GamePlayTime = 110;
                PlayerPrefs.SetInt("SplitApple", 20);
                break;

            case 33:

                Instantiate(Resources.Load("Level33") as GameObject);

                GameObject.Find("Level33(Clone)/Britney1").GetComponent<Animator>().Play("UpDown");
                GameObject.Find("Level33(Clone)/Britney2").GetComponent<Animator>().Play("UniCycle");
                GameObject.Find("Level33(Clone)/Britney2/UniCycle").GetComponent<Animator>().Play("Cycle");

                GameObject.Find("FPSController").transform.position = new Vector3(-24.5f, 1.2f, 20f);

                GameObject.Find("FPSController").transform.eulerAngles = new Vector3(0f, 117, 0);

                Arrows = 19;
                GamePlayTime = 100;
                PlayerPrefs.SetInt("SplitApple", 17);
                break;

            case 34:

                Instantiate(Resources.Load("Level34") as GameObject);

                GameObject.Find("FPSController").transform.position = new Vector3(-40, 1.6f, 15.3f);

                GameObject.Find("FPSController").transform.eulerAngles = new Vector3(0f, 189.5f, 0f);


                Arrows = 28;
                GamePlayTime = 70;
                PlayerPrefs.SetInt("SplitApple", 21);
                break;

            case 35:

                Instantiate(Resources.Load("Level35") as GameObject);

                GameObject.Find("Level35(Clone)/Britney").GetComponent<Animator>().Play("UniCycle");
                GameObject.Find("Level35(Clone)/Britney/UniCycle").GetComponent<Animator>().Play("Cycle");

                GameObject.Find("FPSController").transform.position = new Vector3(-32.5f, 2f, 4.5f);

                GameObject.Find("FPSController").transform.eulerAngles = new Vector3(0f, -150f, 0f);

                Arrows = 22;
                GamePlayTime = 75;
                PlayerPrefs.SetInt("SplitApple", 20);
                break;

            case 36:

                Instantiate(Resources.Load("Level36") as GameObject);
                GameObject.Find("Level36(Clone)/GameObject/RestChair/ChairBase01/Britney").GetComponent<Animator>().Play("SitIdle");

                GameObject.Find("FPSController").transform.position = new Vector3(-35f, 1.6f, 27.2f);

                GameObject.Find("FPSController").transform.eulerAngles = new Vector3(0f, 90, 0);

                Arrows = 26;
                GamePlayTime = 70;
                PlayerPrefs.SetInt("SplitApple", 23);
                break;

            case 37:

                Instantiate(Resources.Load("Level37") as GameObject);
                GameObject.Find("Level37(Clone)/Britney").GetComponent<Animator>().Play("Throw");

                GameObject.Find("FPSController").transform.position = new Vector3(-37.5f, 1.6f, 30f);

                GameObject.Find("FPSController").transform.eulerAngles = new Vector3(0f, 90, 0);

                Arrows = 26;
                GamePlayTime = 80;
                PlayerPrefs.SetInt("SplitApple", 23);
                break;

            case 38:

                Instantiate(Resources.Load("Level38") as GameObject);

                GameObject.Find("FPSController").transform.position = new Vector3(-35f, 1.6f, 9.5f);

                GameObject.Find("FPSController").transform.eulerAngles = new Vector3(0f, 55, 0);

                Arrows = 27;
                GamePlayTime = 130;
                PlayerPrefs.SetInt("SplitApple", 24);
                break;
            case 39:

                Instantiate(Resources.Load("Level39") as GameObject);

                GameObject.Find("Level39(Clone)/GameObject/GameObject/Britney").GetComponent<Animator>().Play("UpDown");

                GameObject.Find("FPSController").transform.position = new Vector3(-36.5f, 1.8f, -11.7f);

                GameObject.Find("FPSController").transform.eulerAngles = new Vector3(0f, -4.23f, 0);

                Arrows = 25;
                GamePlayTime = 120;
                PlayerPrefs.SetInt("SplitApple", 21);
                break;

            case 40:

                Instantiate(Resources.Load("Level40") as GameObject);

                GameObject.Find("FPSController").transform.position = new Vector3(-40f, 1.5f, 9);

                GameObject.Find("FPSController").transform.eulerAngles = new Vector3(0f, 54f, 0);

                Arrows = 32;
                GamePlayTime = 110;
                PlayerPrefs.SetInt("SplitApple", 29);
                break;
        }
    }

    /// <summary>
    /// Hides the purchase panel
    /// </summary>
    public void No()
    {
        // Backs out of the shop to the continue offer: shop closed, continue panel reopened, props
        // frozen again and the retry panel hidden.
        PurchaseShop.SetActive(false);

        continuepanel.SetActive(true);

        StartOrStopGirlAnimation(false);

        RetryPanel.SetActive(false);
    }

    /// <summary>
    /// Refreshes the diamonds text.
    /// </summary>
	public void UpdateDiamonds()
	{
		// Reads the same diamond key that diamondclick, checklevelgemstatus and the purchase flow
		// write.
		totladiamondvalue.GetComponent<Text> ().text = PlayerPrefs.GetInt ("diamond").ToString ();
	}

    #region RateusPopup

    public void ShowRateUs()
    {
        // Swaps the game-over scroll view for the rating panel; RateNo reverses the swap.
        GameOver_ScrollView.SetActive(false);
        RatePanel.SetActive(true);
    }

    public void RateNo()
    {
        // GameObject.Find only returns active objects, so this lookup works while the rating panel
        // is showing.
        GameObject.Find("RatePanel").SetActive(false);
        GameOver_ScrollView.SetActive(true);
    }

    public void RateYes()
    {
        // Storing 1 stops levelSuccess from offering the rating prompt at later milestones; the
        // store page is opened right after.
        PlayerPrefs.SetInt("UserClickedOnRateusStatus", 1);
        Application.OpenURL("market://details?id=com.jaltedex.appleshootergirl");
    }

    #endregion RateusPopup
}
