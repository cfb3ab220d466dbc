/*
 * Stores an integer tag and checked flag; GetTagging returns the tag overridably.
 */
using UnityEngine;

public class BasePoint : MonoBehaviour {
	
	public int tagging;
	public bool isChecked;
	
	public virtual int GetTagging(){
		return tagging;	
	}
}
