using UnityEngine;


public class AnimationCarsManager : MonoBehaviour {

	public GameObject[] Cars;
	// Use this for initialization
	//animation scenes
	void Start () {
        // Activates only the chosen car; selectedCarIndex must be a valid index into Cars.
        Cars[GameConstants.selectedCarIndex].SetActive(true);
              
	}
}
