/*
 * Runs the main menu. Each button's DialogButton touch event is wired to a handler, and banner and
 * interstitial ads are shown unless the remove-ads preference is 1. The remove-ads and restore
 * listeners, plus the store success event, are attached in OnEnable and detached in OnDisable,
 * while the play, feedback, more-apps and exit-dialog listeners are attached once in Start.
 * Pressing Escape shows an interstitial and opens the exit dialog, whose Yes button quits and No
 * button closes it. A successful remove-ads purchase saves the preference, destroys the banner and
 * hides the button.
 */
using UnityEngine;

public class MainMenuScript : MonoBehaviour
{
    public Camera HudCamera;
    public GameObject playButton;
    public GameObject moreappsButton;
    public GameObject feedbackButton;

    public GameObject removeAds;
    public GameObject restore;

    public GameObject exitDialog;
    public GameObject exitDialogYesButton;
    public GameObject exitDialogNoButton;
    public AudioClip clip;
    public AudioSource audioSource;

   

    RaycastHit hit;
    Ray myRay;

   
    public bool isAdShownOnEscape;
    


    private void OnApplicationQuit()
    {
        Debug.Log("   *****   Unity3D :     OnApplicationQuit()    called");
         }

    void Awake()
    {
    }

    void OnEnable()
    {
        // Paired with the removals in OnDisable, so enabling the menu again does not attach each
        // handler a second time.
        removeAds.GetComponent<DialogButton>().TouchDown_Click_Event += removeAds_OnClickListener;
        restore.GetComponent<DialogButton>().TouchDown_Click_Event += restore_OnClickListener;

        IAPPlugin.onPurchaseSuccessfullEvent += StoreSuccessfullEventListener;

    }

	void OnDisable()
    {
        removeAds.GetComponent<DialogButton>().TouchDown_Click_Event -= removeAds_OnClickListener;
        restore.GetComponent<DialogButton>().TouchDown_Click_Event -= restore_OnClickListener;

        IAPPlugin.onPurchaseSuccessfullEvent -= StoreSuccessfullEventListener;

    }
	
	// Use this for initialization
	void Start ()
	{
        // Ads are set up for any stored value other than 1, including the default 0 when the key
        // was never saved.
        if (PlayerPrefs.GetInt(GameConstants.remove_Ads_Preference_Tag) != 1)
        {
            // initialize the banner ad unit we are going to use. Once the banner comes back we will show it
            MoPubAds.initBanner(MoPubAds._bannerAdUnitId, MoPubAdPosition.Bottom);
            // show banner
            MoPubAds.showBanner();
        // The interstitial loaded here is the one Update shows when Escape is released.
        MoPubAds.loadAd(MoPubAds._interstitialOnStartId);
        }

        playButton.GetComponent<DialogButton>().TouchDown_Click_Event += PlayButton_OnClickListener;
        feedbackButton.GetComponent<DialogButton>().TouchDown_Click_Event += FeedbackButton_OnClickListener;
        moreappsButton.GetComponent<DialogButton>().TouchDown_Click_Event += MoreButton_OnClickListener;

      
        exitDialogYesButton.GetComponent<DialogButton>().TouchDown_Click_Event += Exit_YesButton_OnClickListener;
        exitDialogNoButton.GetComponent<DialogButton>().TouchDown_Click_Event += Exit_NoButton_OnClickListener;

        // The same preference, checked again, keeps the remove-ads button hidden for a buyer.
        if (PlayerPrefs.GetInt(GameConstants.remove_Ads_Preference_Tag) == 1)
        {
            removeAds.SetActive(false);
        }
        GoogleAnalyticsV4.getInstance().LogScreen("Main Menu");

    }

    void Update(){

        // GetKeyUp fires once per release, so each press shows the ad and activates the dialog
        // once; timeScale is set back in case dialogDown slowed it.
        if(Input.GetKeyUp(KeyCode.Escape)) {
            Time.timeScale = 1.0f;
            
            Debug.Log("Exit Ad shown");
            MoPubAds.showAd(MoPubAds._interstitialOnStartId);
            exitDialog.SetActive(true);
        }
    }

    public void PlayButton_OnClickListener(GameObject sender)
    {
		Time.timeScale = 1.0f;
        audioSource.audio.Play();
        // Loads scene index 1 of the build; timeScale is reset first because it carries across
        // scene loads.
        Application.LoadLevel(1);
    }

    public void MoreButton_OnClickListener(GameObject sender)
    {
        audioSource.audio.Play();
        AGameUtils.moreAppsLink();
    }

    public void FeedbackButton_OnClickListener(GameObject sender)
    {
        audioSource.audio.Play();
        SendFeedbackMail();
    }

    public void removeAds_OnClickListener(GameObject sender)
    {
        audioSource.audio.Play();
        // Purchase and restore are only requested while the preference is 0.
        if (PlayerPrefs.GetInt(GameConstants.remove_Ads_Preference_Tag) == 0)
        {
            Debug.Log("Remove Ads called");
            IAPPlugin.BuyProduct(GameConstants.string_Tag_For_InApp_Remove_Ads_Preference);
        }
    }
    public void restore_OnClickListener(GameObject sender)
    {
        audioSource.audio.Play();
        if (PlayerPrefs.GetInt(GameConstants.remove_Ads_Preference_Tag) == 0)
        {
            Debug.Log("restore called");
            IAPPlugin.RestorePurchases();
        }
    }

    public void StoreSuccessfullEventListener(string sku_Id)
    {
        // Only this SKU changes any state; other successful purchases are ignored.
        if(sku_Id == "sbike3d_remove_ads")
        {
            Debug.Log("StoreSuccessfullEventListener" + PlayerPrefs.GetInt(GameConstants.remove_Ads_Preference_Tag));
            // Saved at once so the choice survives a restart, and the next Start then skips all ad
            // setup.
            PlayerPrefs.SetInt(GameConstants.remove_Ads_Preference_Tag,1);
            PlayerPrefs.Save();
            MoPubAds.destroyBanner();
            removeAds.SetActive(false);
        }
    }

    public void SendFeedbackMail()
    {
        Debug.Log("FEEDBACK");
        audioSource.audio.Play();
        AGameUtils.SendFeedbackMail();
    }
    
    public void Exit_YesButton_OnClickListener(GameObject sender)
    {
		Time.timeScale = 1.0f;
		Debug.Log("h");
        Application.Quit();
    }

    public void Exit_NoButton_OnClickListener(GameObject sender)
    {
        exitDialog.SetActive(false);
    }

    public void dialogDown()
    {

        // Slows game time to a fifth; the Escape handler, Play and Exit Yes set it back to 1.
        Time.timeScale = 0.2f;
        
	  	isAdShownOnEscape = false;
    }

}
