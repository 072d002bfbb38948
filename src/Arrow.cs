/*
 * Drives one fired arrow. On spawn it sets a PlayerPrefs flag marking an arrow in flight, hides
 * the player and pause button, and plays a hit or miss sound based on the bow's raycast result.
 * When a target was hit it also shows ObjHoldMac and slows time to a quarter. Update ends the
 * flight once flyTime has passed; a collision ends it after a short delay through
 * DestroyAfterSomeTime. Both paths re-enable the bow and clear the flag.
 */
using UnityEngine;
using System.Collections;

public class Arrow : MonoBehaviour
{

    public float flyTime;
    public Collider childCollider;
    private float stopTime;
    public GameObject ObjHoldMac;

    private bool flying = true;
    private float time;
    public bool PauseTime = true;
    public float interpolationPeriod = 0.5f;

    void Awake()
    {
        // Hidden until Start knows whether the shot has a target; only the hit path shows it.
        ObjHoldMac.SetActive(false);
    }
    // Use this for initialization
    void Start()
    {
        PlayerPrefs.SetInt("isArrowFlyingInGame", 1);
        if (GameObject.Find("FPSController/FirstPersonCharacter/Bow").GetComponent<RaycastShootComplete>().rayValue == true)
        {
            Sound.Instance.ArrowFlyWithTarget();
            GameObject.Find("FPSController/FirstPersonCharacter/Bow/Player").SetActive(false);
            GameObject.Find("FPSController/Canvas/Pause").SetActive(false);
            ObjHoldMac.SetActive(true);
           
        }
        else
        {
            ObjHoldMac.SetActive(false);
            Sound.Instance.ArrowFlyWithoutTarget();
            GameObject.Find("FPSController/FirstPersonCharacter/Bow/Player").SetActive(false);
            GameObject.Find("FPSController/Canvas/Pause").SetActive(false);

        }
        // Time.time is scaled game time, so slow motion stretches the flight in real seconds.
        stopTime = Time.time + flyTime;
        if (GameObject.Find("FPSController/FirstPersonCharacter/Bow").GetComponent<RaycastShootComplete>().rayValue == true)
        {
			Time.timeScale = 0.25f;
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (stopTime <= Time.time && flying == true)
        {
            Destroy(gameObject);
            Bow.BowInstance.isZooming = false;
            Bow.BowInstance.EnableBow();
            Bow.BowInstance.StartOrStopGirlAnimation(true);

            PlayerPrefs.SetInt("isArrowFlyingInGame", 0);

        }

        time += Time.deltaTime;

        if (time >= interpolationPeriod)
        {
            // Subtracting the period instead of zeroing keeps the leftover time. Starting from
            // 0.25, adding deltaTime always reaches 0.25, so the first elapsed period sets normal
            // speed again.
            time = time - interpolationPeriod;

            Time.timeScale += Time.deltaTime;
            if (Time.timeScale >= 0.25f)
            {
                Time.timeScale = 1f;
            }
        }
    }
    IEnumerator DestroyAfterSomeTime()
    {
        yield return new WaitForSeconds(0.08f);
        // Same cleanup as the timeout path in Update, run 0.08 s after impact; the arrow is looked
        // up by its clone name.
        Destroy(GameObject.Find("Arrow(Clone)"));
        Bow.BowInstance.isZooming = false;
        Bow.BowInstance.EnableBow();
        Bow.BowInstance.StartOrStopGirlAnimation(true);
        PlayerPrefs.SetInt("isArrowFlyingInGame", 0);

    }
    void OnCollisionEnter(Collision collision)
    {
        // Any collision restores normal speed at once, before the delayed cleanup.
        Time.timeScale = 1f;
        if (flying == true)
        {
            StartCoroutine(DestroyAfterSomeTime());
        }
    }

}
