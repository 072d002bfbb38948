/*
 * Handles in-app purchases through the Prime31 GoogleIAB plugin. In scene 0, Start initialises
 * billing and queries the inventory for eight product IDs, and the query callback stores each
 * localized price in PlayerPrefs for display. Button methods buy by fixed index into skus.
 * purchaseSucceededEvent then consumes the product and applies its effect: the no-ads flag, added
 * diamonds or the level-unlock value. Handlers are attached in OnEnable and removed in OnDisable,
 * so plugin callbacks reach this component only while it is enabled.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Prime31;


public class InApp_NoAds : MonoBehaviour
{
    /// <summary>
    /// Assigned in Start, so GameButtons.NoAds and other callers only find it after this component
    /// has started.
    /// </summary>
    public static InApp_NoAds instance;
    /// <summary>
    /// Product IDs in the fixed order the purchase methods rely on: 0 no-ads, 1 to 6 the 5, 15, 30,
    /// 45, 60 and 100 diamond packs, 7 unlock all levels. Only Start in scene 0 or InitializeKey
    /// fills this array, so one of them must run before any purchase method.
    /// </summary>
    string[] skus;

    void Start()
    {
        instance = this;
        // Billing setup and the price query run only in build index 0; in other scenes
        // InitializeKey has to be called to fill skus.
        if(SceneManager.GetActiveScene().buildIndex==0)
        {
            // A stored no-ads purchase hides the Noads object in the menu.
            if (PlayerPrefs.GetInt("AppleShooterGirlNoAds") == 1)
            {
                if (GameObject.Find("Noads").activeInHierarchy)
                    GameObject.Find("Noads").SetActive(false);
            }
                string key = "YOUR_GOOGLE_PLAY_LICENSE_KEY";
            GoogleIAB.init(key);
            skus = new string[] { "com.jaltedex.appleshootergirlnew.noads", "com.jaltedex.appleshootergirlnew.5diamonds", "com.jaltedex.appleshootergirlnew.15diamonds", "com.jaltedex.appleshootergirlnew.30diamonds", "com.jaltedex.appleshootergirlnew.45diamonds", "com.jaltedex.appleshootergirlnew.60diamonds", "com.jaltedex.appleshootergirlnew.100diamonds", "com.jaltedex.appleshootergirlnew.unlockalllevels" };
            GoogleIAB.queryInventory(skus);
        }
        
    }

    /// <summary>
    /// Repeats the billing init and inventory query from Start without the scene check, so any
    /// scene can prepare skus before buying.
    /// </summary>
    public void InitializeKey()
    {
        string key = "YOUR_GOOGLE_PLAY_LICENSE_KEY";
        GoogleIAB.init(key);

        skus = new string[] { "com.jaltedex.appleshootergirlnew.noads", "com.jaltedex.appleshootergirlnew.5diamonds", "com.jaltedex.appleshootergirlnew.15diamonds", "com.jaltedex.appleshootergirlnew.30diamonds", "com.jaltedex.appleshootergirlnew.45diamonds", "com.jaltedex.appleshootergirlnew.60diamonds", "com.jaltedex.appleshootergirlnew.100diamonds", "com.jaltedex.appleshootergirlnew.unlockalllevels" };
        GoogleIAB.queryInventory(skus);
    }
    /// <summary>
    /// Each purchase method plays the click sound and starts the store flow for one sku. The
    /// outcome arrives later through purchaseSucceededEvent or purchaseFailedEvent, not as a return
    /// value.
    /// </summary>
    public void NoAds()
    {
        Sound.Instance.ButtonClickSound();
        GoogleIAB.purchaseProduct(skus[0]);
    }

    public void buy5gems()
    {
        Sound.Instance.ButtonClickSound();
        GoogleIAB.purchaseProduct(skus[1]);
    }

    public void buy15gems()
    {
        Sound.Instance.ButtonClickSound();
        GoogleIAB.purchaseProduct(skus[2]);
    }

    public void buy30gems()
    {
        Sound.Instance.ButtonClickSound();
        GoogleIAB.purchaseProduct(skus[3]);
    }

    public void buy45gems()
    {
        Sound.Instance.ButtonClickSound();
        GoogleIAB.purchaseProduct(skus[4]);
    }

    public void buy60gems()
    {
        Sound.Instance.ButtonClickSound();
        GoogleIAB.purchaseProduct(skus[5]);
    }

    public void buy100gems()
    {
        Sound.Instance.ButtonClickSound();
        GoogleIAB.purchaseProduct(skus[6]);
    }

    public void UnlockAllLevels()
    {
        Sound.Instance.ButtonClickSound();
        GoogleIAB.purchaseProduct(skus[7]);
    }

    /// <summary>
    /// Subscribing here and removing the same handlers in OnDisable keeps one subscription per
    /// enabled period, so disabling and re-enabling doesn't fire each handler twice.
    /// </summary>
    void OnEnable()
    {
        // Listen to all events for illustration purposes
        GoogleIABManager.billingSupportedEvent += billingSupportedEvent;
        GoogleIABManager.billingNotSupportedEvent += billingNotSupportedEvent;
        GoogleIABManager.queryInventorySucceededEvent += queryInventorySucceededEvent;
        GoogleIABManager.queryInventoryFailedEvent += queryInventoryFailedEvent;
        GoogleIABManager.purchaseCompleteAwaitingVerificationEvent += purchaseCompleteAwaitingVerificationEvent;
        GoogleIABManager.purchaseSucceededEvent += purchaseSucceededEvent;
        GoogleIABManager.purchaseFailedEvent += purchaseFailedEvent;
        GoogleIABManager.consumePurchaseSucceededEvent += consumePurchaseSucceededEvent;
        GoogleIABManager.consumePurchaseFailedEvent += consumePurchaseFailedEvent;
    }


    void OnDisable()
    {
        // Remove all event handlers
        GoogleIABManager.billingSupportedEvent -= billingSupportedEvent;
        GoogleIABManager.billingNotSupportedEvent -= billingNotSupportedEvent;
        GoogleIABManager.queryInventorySucceededEvent -= queryInventorySucceededEvent;
        GoogleIABManager.queryInventoryFailedEvent -= queryInventoryFailedEvent;
        GoogleIABManager.purchaseCompleteAwaitingVerificationEvent -= purchaseCompleteAwaitingVerificationEvent;
        GoogleIABManager.purchaseSucceededEvent -= purchaseSucceededEvent;
        GoogleIABManager.purchaseFailedEvent -= purchaseFailedEvent;
        GoogleIABManager.consumePurchaseSucceededEvent -= consumePurchaseSucceededEvent;
        GoogleIABManager.consumePurchaseFailedEvent -= consumePurchaseFailedEvent;

    }

	void billingSupportedEvent() {}

	void billingNotSupportedEvent( string error ){}

    /// <summary>
    /// The skus parameter shadows the field of the same name. It marks
    /// ProductPriceInitializedStatus as 1, then saves each returned price string under a
    /// per-product key. Unknown IDs are skipped, and a product absent from the result keeps
    /// whatever price was stored earlier.
    /// </summary>
    void queryInventorySucceededEvent(List<GooglePurchase> purchases, List<GoogleSkuInfo> skus) {

        Utils.logObject(purchases);
        Utils.logObject(skus);
        PlayerPrefs.SetInt("ProductPriceInitializedStatus",1);
        foreach (GoogleSkuInfo sku in skus)
        {
            switch (sku.productId)
            {
                case "com.jaltedex.appleshootergirlnew.noads":
                    PlayerPrefs.SetString("APPLECoinsLocalizedPriceFor_NoAds", sku.price);
                    break;
                case "com.jaltedex.appleshootergirlnew.5diamonds":
                    PlayerPrefs.SetString("APPLEDiamondsLocalizedPriceFor_5", sku.price);
                    break;
                case "com.jaltedex.appleshootergirlnew.15diamonds":
                    PlayerPrefs.SetString("APPLEDiamondsLocalizedPriceFor_15", sku.price);
                    break;
                case "com.jaltedex.appleshootergirlnew.30diamonds":
                    PlayerPrefs.SetString("APPLEDiamondsLocalizedPriceFor_30", sku.price);
                    break;
                case "com.jaltedex.appleshootergirlnew.45diamonds":
                    PlayerPrefs.SetString("APPLEDiamondsLocalizedPriceFor_45", sku.price);
                    break;
                case "com.jaltedex.appleshootergirlnew.60diamonds":
                    PlayerPrefs.SetString("APPLEDiamondsLocalizedPriceFor_60", sku.price);
                    break;
                case "com.jaltedex.appleshootergirlnew.100diamonds":
                    PlayerPrefs.SetString("APPLEDiamondsLocalizedPriceFor_100", sku.price);
                    break;
                case "com.jaltedex.appleshootergirlnew.unlockalllevels":
                    PlayerPrefs.SetString("APPLEDiamondsLocalizedPriceFor_unlock", sku.price);
                    break;
                default:
                    break;
            }
        }
   }


	void queryInventoryFailedEvent( string error ){}


	void purchaseCompleteAwaitingVerificationEvent( string purchaseData, string signature ){}


	/// <summary>
	/// Every product, no-ads included, is consumed right after success, so the store lets it be
	/// bought again; no-ads stays in effect only through its PlayerPrefs flag. Bow.psuccess is set
	/// only when a Bow instance exists in the current scene.
	/// </summary>
	void purchaseSucceededEvent( GooglePurchase purchase ) {

        GoogleIAB.consumeProduct(purchase.productId);
        if (Bow.BowInstance != null)
            Bow.BowInstance.psuccess = true;
        switch (purchase.productId)
        {
            case "com.jaltedex.appleshootergirlnew.noads":
                PlayerPrefs.SetInt("AppleShooterGirlNoAds",1);
                if (GameObject.Find("NoAdsButton").activeInHierarchy)
                    GameObject.Find("NoAdsButton").SetActive(false);
                // In the menu scene the main script's own no-ads button is hidden as well.
                if(SceneManager.GetActiveScene().buildIndex==0)
                {
                    MainScript.mainInstance.noAdsButton.SetActive(false);
                }
                break;
            case "com.jaltedex.appleshootergirlnew.5diamonds":
                purchasediamond(5);
                break;
            case "com.jaltedex.appleshootergirlnew.15diamonds":
                purchasediamond(15);
                break;
            case "com.jaltedex.appleshootergirlnew.30diamonds":
                purchasediamond(30);
                break;
            case "com.jaltedex.appleshootergirlnew.45diamonds":
                purchasediamond(45);
                break;
            case "com.jaltedex.appleshootergirlnew.60diamonds":
                purchasediamond(60);
                break;
            case "com.jaltedex.appleshootergirlnew.100diamonds":
                purchasediamond(100);
                break;
            case "com.jaltedex.appleshootergirlnew.unlockalllevels":
                // Writes a fixed 40 rather than adding to any previous value, so buying it again
                // changes nothing.
                PlayerPrefs.SetInt("unlocklevels", 40);
                break;
            default:
                break;
        }
	}


	void purchaseFailedEvent( string error, int response ){}


	void consumePurchaseSucceededEvent( GooglePurchase purchase ){}


	void consumePurchaseFailedEvent( string error ){}


    /// <summary>
    /// Adds value to the stored diamond total and refreshes the on-screen count only in scene 0
    /// (main script) or scene 2 (Bow); other scenes just save. Example: a stored 12 plus the 15
    /// pack saves and shows 27.
    /// </summary>
    public void purchasediamond(int value)
    {
        int Sdiamonds = PlayerPrefs.GetInt("diamond");
        Sdiamonds += value;
        PlayerPrefs.SetInt("diamond", Sdiamonds);

        if(SceneManager.GetActiveScene().buildIndex==0)
        {
            MainScript.mainInstance.totaldaimonds.GetComponent<Text>().text = PlayerPrefs.GetInt("diamond").ToString();
        }
        if(SceneManager.GetActiveScene().buildIndex==2)
        {
            Bow.BowInstance.diamondtext.GetComponent<Text>().text = PlayerPrefs.GetInt("diamond").ToString();
        }
    }

}
