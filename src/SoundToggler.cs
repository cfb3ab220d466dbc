/*
 * Calls ControlSound on the first SoundControllerCSharp found at Start, with true on trigger entry
 * and false on exit, passing fadeTime both times.
 */
using UnityEngine;

public class SoundToggler : MonoBehaviour {

	private SoundControllerCSharp SoundTogglerCSharp;
	private SoundControllerCSharp soundScript;
	public float fadeTime = 1;

	private void Start () {
		soundScript = FindObjectOfType(typeof(SoundControllerCSharp)) as SoundControllerCSharp;
	}

	private void OnTriggerEnter () {
		soundScript.ControlSound (true, fadeTime);
	}

	private void OnTriggerExit () {
		soundScript.ControlSound (false, fadeTime);
	}
}
