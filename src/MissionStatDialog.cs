/*
 * Animates an objective banner with iTween: a current-objective sprite, a next-objective sprite
 * and a tick, each restored by Reset to the position and scale captured in Start. Every Show
 * method plays the objective sound and ends, through a timer coroutine, in OnCompleteEvent
 * carrying this dialog's object. ShowNextObjective and ShowCurrentObjective chain later steps
 * through iTween oncomplete callbacks, while ShowObjectiveComplete runs its tweens side by side.
 * Start must run before any Show or Set method, since the sprite, text and audio fields are filled
 * there.
 */
using UnityEngine;
using System.Collections;

public class MissionStatDialog : MonoBehaviour {

	/// <summary>
	/// Raised by Complete once the timer ends; listeners get this dialog's GameObject.
	/// </summary>
	public event System.Action<GameObject> OnCompleteEvent;
	GameObject TickSprite = null;
	GameObject CurrentObjectiveSprite = null;
	GameObject NextObjectiveSprite = null;
	/// <summary>
	/// Captured once in Start; Reset and the tween targets measure from these, so repeated
	/// animations do not drift.
	/// </summary>
	Vector3 TickSpritePositionOld = Vector3.zero;
	Vector3 CurrentObjectiveSpritePositionOld = Vector3.zero;
	Vector3 NextObjectiveSpritePositionOld = Vector3.zero;
	Vector3 TickSpriteScaleOld = Vector3.zero;
	Vector3 CurrentObjectiveSpriteScaleOld = Vector3.zero;
	Vector3 NextObjectiveSpriteScaleOld = Vector3.zero;
	
	private TextMesh text_current = null;
	private TextMesh text_next = null;
	private TextMesh text_current_caption = null;
	private TextMesh text_next_caption = null;
	public AudioClip objectiveSoundClip = null;
	private AudioSource objectiveAudioSource = null;

	public GameObject CurrentObjectiveText = null;
	public GameObject NextObjectiveText = null;

	// Use this for initialization
	void Start () {
		//Add Script for soundclips 
		objectiveAudioSource= gameObject.AddComponent<AudioSource>();
		objectiveAudioSource.clip = objectiveSoundClip;
		objectiveAudioSource.loop = false;
		objectiveAudioSource.playOnAwake = false;
		objectiveAudioSource.rolloffMode = AudioRolloffMode.Linear;
		objectiveAudioSource.maxDistance = 10000;
	
		// GameObject.Find only finds active objects, so the tick must be active in the scene when
		// Start runs; Reset hides it afterwards.
		TickSprite = GameObject.Find("ObjectiveTick").gameObject;
		
		// FindChild searches only direct children of this dialog, unlike the scene-wide search for
		// the tick.
		CurrentObjectiveSprite = transform.FindChild("CurrentObjectiveSprite").gameObject;
		NextObjectiveSprite =transform.FindChild("NextObjectiveSprite").gameObject;
		
		CurrentObjectiveSpritePositionOld = CurrentObjectiveSprite.transform.position;
		CurrentObjectiveSpriteScaleOld = CurrentObjectiveSprite.transform.localScale;
		
		NextObjectiveSpritePositionOld = NextObjectiveSprite.transform.position;
		NextObjectiveSpriteScaleOld = NextObjectiveSprite.transform.localScale;
		
		TickSpritePositionOld = TickSprite.transform.position;
		TickSpriteScaleOld = TickSprite.transform.localScale;

		text_current = CurrentObjectiveSprite.transform.FindChild("text_current").GetComponent<TextMesh>();
		text_next = NextObjectiveSprite.transform.FindChild("text_next").GetComponent<TextMesh>();
		text_current_caption = CurrentObjectiveSprite.transform.FindChild("text_caption").GetComponent<TextMesh>();
		text_next_caption = NextObjectiveSprite.transform.FindChild("text_caption").GetComponent<TextMesh>();
		Reset();
	}
	
	
	public void SetActive(bool isActive){
		transform.gameObject.SetActive(isActive);
	}
	
	public void Reset(){
		
		CurrentObjectiveSprite.transform.position = CurrentObjectiveSpritePositionOld;
		CurrentObjectiveSprite.transform.localScale = CurrentObjectiveSpriteScaleOld;
		
		NextObjectiveSprite.transform.position = NextObjectiveSpritePositionOld;
		NextObjectiveSprite.transform.localScale = NextObjectiveSpriteScaleOld;
		
		TickSprite.transform.position = TickSpritePositionOld;
		TickSprite.transform.localScale = TickSpriteScaleOld;
		
		TickSprite.SetActive(false);
		CurrentObjectiveSprite.SetActive(false);
		NextObjectiveSprite.SetActive(false);
	}
	
	public void ShowObjectiveComplete(){
		
		// Unlike the other Show methods this does not call Reset, so sprites keep whatever an
		// earlier animation left. Example: a saved scale of 1 is tweened to 0.9, while the tick
		// grows to scale 1.
		gameObject.SetActive(true);
		
		CurrentObjectiveSprite.SetActive(true);
		NextObjectiveSprite.SetActive(false);
		
		text_current_caption.text = "Objective Completed";
		text_current.text = "Good Job...! ";
		iTween.ScaleTo(CurrentObjectiveSprite, iTween.Hash("x", CurrentObjectiveSpriteScaleOld.x - 0.1f, "y", CurrentObjectiveSpriteScaleOld.y - 0.1f, "time", 0.4f, "easetype", iTween.EaseType.easeOutBounce));
		
		TickSprite.SetActive(true);
		iTween.ScaleTo(TickSprite, iTween.Hash("x", 1f, "y", 1f, "time", 0.4f, "easetype", iTween.EaseType.easeInOutBounce));
		
		objectiveAudioSource.PlayOneShot(objectiveSoundClip);
		
		// The event fires 3 s from now; deactivating this object first stops the coroutine and the
		// event with it.
		StartCoroutine(Complete(3));
	}
	
	public void ShowNextObjective(string currentObjectiveText, string NextObjectiveText){
		
		// Reset first so repeated calls start from the saved layout rather than from a raised or
		// shrunk sprite.
		Reset();
		
		gameObject.SetActive(true);
		CurrentObjectiveSprite.SetActive(true);
		
		// Chain: this 0.4 s shrink calls ShowTickAndRaiseCurrent, which waits 1 s and moves up for
		// 1 s, then ShowNextObjectiveSprite shows the next sprite; OnCompleteEvent arrives about
		// 5.4 s after this call.
		iTween.ScaleTo(CurrentObjectiveSprite, iTween.Hash("x", CurrentObjectiveSpriteScaleOld.x - 0.1f, "y", CurrentObjectiveSpriteScaleOld.y - 0.1f, "time", 0.4f, "easetype", iTween.EaseType.easeOutBounce, "oncomplete", "ShowTickAndRaiseCurrent", "oncompletetarget", this.gameObject));
		
		text_next.text = NextObjectiveText;
		text_current.text = currentObjectiveText;
		
		objectiveAudioSource.PlayOneShot(objectiveSoundClip);
	}

	public void ShowCurrentObjective(string currentObjectiveText){
		
		Reset();
		
		gameObject.SetActive(true);
		CurrentObjectiveSprite.SetActive(true);
		
		// Ends in ShrinkAndRaiseCurrent, which finishes by about 2.4 s, before the 3 s timer started
		// below raises the event.
		iTween.ScaleTo(CurrentObjectiveSprite, iTween.Hash("x", CurrentObjectiveSpriteScaleOld.x - 0.1f, "y", CurrentObjectiveSpriteScaleOld.y - 0.1f, "time", 0.4f, "easetype", iTween.EaseType.easeOutBounce, "oncomplete", "ShrinkAndRaiseCurrent", "oncompletetarget", this.gameObject));
		
		text_current.text = currentObjectiveText;
		
		objectiveAudioSource.PlayOneShot(objectiveSoundClip);
		StartCoroutine(Complete(3));
	}

	public void SetCurrentObjectiveText(string text){
		text_current.text = text;
	}
	
	public void SetNextObjectiveText(string text){
		text_next.text = text;
	}
	
	
	/// <summary>
	/// These three are called by name from iTween oncomplete strings; renaming any of them breaks
	/// the chain.
	/// </summary>
	public void ShowTickAndRaiseCurrent(){
		TickSprite.SetActive(true);
		iTween.ScaleTo(TickSprite, iTween.Hash("x", 1f, "y", 1f, "time", 0.4f, "easetype", iTween.EaseType.easeInOutBounce));
		// Only y moves, to the saved y plus 1.5 world units after a 1 s delay; a saved y of 2 ends
		// at 3.5. Its oncomplete then shows the next sprite.
		iTween.MoveTo(CurrentObjectiveSprite, iTween.Hash("y", CurrentObjectiveSpritePositionOld.y + 1.5f, "time", 1f, "delay", 1, "easetype", iTween.EaseType.easeOutBack, "oncomplete", "ShowNextObjectiveSprite", "oncompletetarget", this.gameObject));
	}
	
	public void ShowNextObjectiveSprite(){
		NextObjectiveSprite.SetActive(true);
		iTween.ScaleTo(NextObjectiveSprite, iTween.Hash("x", NextObjectiveSpriteScaleOld.x - 0.1f, "y", NextObjectiveSpriteScaleOld.y - 0.1f, "time", 0.7f, "easetype", iTween.EaseType.easeInOutElastic));
		// This timer, not one in ShowNextObjective, is what raises OnCompleteEvent for that chain.
		StartCoroutine(Complete(3));
		objectiveAudioSource.PlayOneShot(objectiveSoundClip);
	}
	
	public void ShrinkAndRaiseCurrent(){
		// Scales to an absolute 0.5 rather than relative to the saved scale, while the same
		// delayed 1.5-unit rise runs alongside.
		iTween.ScaleTo(CurrentObjectiveSprite, iTween.Hash("x", 0.5f, "y", 0.5f, "time", 0.4f, "easetype", iTween.EaseType.easeInOutBounce));
		iTween.MoveTo(CurrentObjectiveSprite, iTween.Hash("y", CurrentObjectiveSpritePositionOld.y + 1.5f, "time", 1f, "delay", 1, "easetype", iTween.EaseType.easeOutBack));
		
	}
	
	private IEnumerator Complete (float time){
		yield return new WaitForSeconds(time);
		// Invoked directly, so at least one listener must be subscribed by the time the timer
		// ends.
		OnCompleteEvent(this.gameObject);
	}
}
