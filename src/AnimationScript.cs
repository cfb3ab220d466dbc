using UnityEngine;



/// <summary>
/// Holds scene references to a truck, its camera and its transform.
/// </summary>
public class AnimationScript : MonoBehaviour {
	public GameObject Truck;
    public GameObject Camera;
    public Transform truckTransformation;
	// Use this for initialization
	void Start () {
	
        
	}
	
	// Update is called once per frame
	void Update () {
	
	}
    public void assignCamera()
    {
      
    }
  
   
   

}
