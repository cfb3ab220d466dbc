/*
 * Shows the end-of-level dialog and pauses the game by setting timeScale to zero. On success it
 * offers a Next button unless the last level is reached; on failure it shows either at once or
 * after a time-up animation. Start looks up the child buttons, captions and the scene's
 * timeupObject by name and records the buttons' scales. AnimateButtons restores those scales with
 * a grow-in tween each time the dialog is enabled.
 */
using UnityEngine;

public class GameOverDialog : MonoBehaviour {

	public DialogButton HomeButton, RestartButton, NextButton;
	public TextMesh cash,time,total_cash;
	GameObject caption_failed,caption_levelcomplete;

	GameObject timeupObject;
	Vector3 homeScale, restartScale, nextScale;
	void OnEnable()
	{
		// timeupObject is only set in Start, so the first enable, which Unity runs before Start,
		// skips the animation that needs the recorded scales.
		if(timeupObject != null)
			AnimateButtons();
	}
	// Use this for initialization
	void Start () 
	{
		HomeButton = transform.FindChild("MenuButton").GetComponent<DialogButton>();
		RestartButton = transform.FindChild("RestartButton").GetComponent<DialogButton>();
		NextButton = transform.FindChild("NextButton").GetComponent<DialogButton>();
		homeScale = HomeButton.transform.localScale;
		restartScale = RestartButton.transform.localScale;
		nextScale = NextButton.transform.localScale;

		caption_failed = transform.FindChild ("caption_failed").gameObject;
		caption_levelcomplete = transform.FindChild ("caption_levelcomplete").gameObject;
		timeupObject=GameObject.Find("timeupObject");
		// GameObject.Find only finds active objects, so the reference is taken before the object
		// is hidden.
		timeupObject.SetActive(false);
	}

	public  void Disable()
	{
		// Each button receives the flag only when its reference tests true.
		if (HomeButton)
		{
			HomeButton.SetActive(false);
		}
		if (RestartButton)
		{
			RestartButton.SetActive(false);
		}
		if (NextButton)
		{
			NextButton.SetActive(false);
		}
	}
	
	public void Enable()
	{
		if (HomeButton)
		{
			HomeButton.SetActive(true);
		}
		if (RestartButton)
		{
			RestartButton.SetActive(true);
		}
		if (NextButton)
		{
			NextButton.SetActive(true);
		}
	}
	
	public void SetActive(bool isActive)
	{
		gameObject.SetActive(isActive);
	}
	
	public void ShowLevelSuccess()
	{
		
		caption_failed.SetActive (false);
		caption_levelcomplete.SetActive (true);
		gameObject.SetActive(true);
		NextButton.gameObject.SetActive(true);
		
		
		Debug.Log("Level Success: " + GameConstants.levelNo+"   "+GameConstants.totalLevels);
		// Next is hidden on the last level; with totalLevels 5, levelNo 4 passes 4 >= 4.
		if(GameConstants.levelNo>=GameConstants.totalLevels-1){
			NextButton.gameObject.SetActive(false);
		}
	}
	
	public void ShowLevelFailed(int state,GameObject targetObject)
	{

		// State 1 plays the time-up animation, then timeoncomplete shows the dialog and pauses;
		// other states pause the game with timeScale zero at once.
		if(state==1){
			timeupObject.SetActive(true);
			Vector3 timeupScale= timeupObject.transform.localScale;
			timeupObject.transform.eulerAngles=Vector3.zero;
			iTween.PunchScale(timeupObject,iTween.Hash("x",timeupScale.x,"y",timeupScale.y,"z",1,"time",1f));
			// iTween delivers the oncomplete callback to this dialog's gameObject by method name,
			// so timeoncomplete must keep its name.
			iTween.ScaleTo(timeupObject,iTween.Hash("x",0,"y",0,"z",1,"time",0.6f,"delay",2,"easetype",iTween.EaseType.easeInBack,"oncomplete","timeoncomplete","oncompletetarget",gameObject));
		}
		else{
		caption_failed.SetActive (true);
		caption_levelcomplete.SetActive (false);
		SetActive(true);
		Time.timeScale = 0.0f;
		}

		NextButton.gameObject.SetActive(false);
		// With Next hidden, Restart takes its place on screen.
		RestartButton.transform.position = NextButton.transform.position;
		
	}
	public void timeoncomplete(){
		Debug.Log("OnComplete");
		caption_failed.SetActive (true);
		caption_levelcomplete.SetActive (false);
		// Activating the dialog runs OnEnable, whose tweens ignore the timeScale of zero set on
		// the next line.
		transform.gameObject.SetActive(true);
		Time.timeScale = 0.0f;
			}
	void AnimateButtons()
	{		
		
		// The buttons start at zero scale and grow back to their own, in real time as the game may
		// be paused.
		HomeButton.transform.localScale = new Vector3(0.0f,0.0f,1);
		RestartButton.transform.localScale = new Vector3(0.0f,0.0f,1);
		NextButton.transform.localScale = new Vector3(0.0f,0.0f,1);
		iTween.ScaleTo(HomeButton.gameObject,iTween.Hash("x",homeScale.x,"y",homeScale.y,"time",0.5f,"ignoretimescale",true));
		iTween.ScaleTo(RestartButton.gameObject,iTween.Hash("x",restartScale.x,"y",restartScale.y,"time",0.5f,"ignoretimescale",true));
		iTween.ScaleTo(NextButton.gameObject,iTween.Hash("x",nextScale.x,"y",nextScale.y,"time",0.5f,"ignoretimescale",true));
	}
	
}
