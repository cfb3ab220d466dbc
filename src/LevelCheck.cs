using UnityEngine;

/// <summary>
/// Data only; isLocked defaults to true.
/// </summary>
public class LevelCheck : MonoBehaviour {

	public int tagging;
	public bool isLocked=true;

	// Use this for initialization
	void Start () {
	
	}
	
}
