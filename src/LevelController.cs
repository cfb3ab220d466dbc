/*
 * Sets up the level picked by the saved "Level" preference and leads the player through its
 * waypoints one at a time. Start hides every child of this object. initLevels then shows the
 * current level again, collects its active children other than StartPosition as waypoints, hides
 * them and shows only the first. The truck is then moved to StartPosition. enableNextObjective
 * reveals the next waypoint, and Update marks the level complete once waypointIndex reaches the
 * waypoint count. A separate list of objective texts, filled by initTexts, is read forward through
 * getNextText and getCurrentText.
 */
using UnityEngine;

public class LevelController : MonoBehaviour {

    public bool isFuelComplete;
    public bool isRepairDone;
    public bool isSleepDone;
    public bool isStartDone;
    public bool isEndDone;

	
	/// <summary>
	/// Objective texts for the current level; null until initTexts runs, then 1 to 4 entries.
	/// </summary>
	private string[] texts;

    private int textArrayLength;
    /// <summary>
    /// -1 means no text has been read yet, so the first getNextText call pre-increments it to 0.
    /// </summary>
    private int currentTextIndex = -1;
    

    public bool isComplete;
    /// <summary>
    /// Count of collected waypoints, also used as the write cursor while initLevels collects them;
    /// nothing resets it, so it starts at zero only on the first call.
    /// </summary>
    private int waypointsLength;
    /// <summary>
    /// Index of the waypoint currently shown; Update treats any value at or past waypointsLength as
    /// the level being complete.
    /// </summary>
    public int waypointIndex; 
    private GameObject[] wayPoints;
    public bool[] loadingLevels;
    public Transform[] truckLocations;
    public GameObject[] levels;
    public GameObject[][] levelDetails;
    public string[][] levelTexts;
    public GameObject[] trucks;
    public GameObject hudCamera;
    private HudCameraScript hudCameraScript;
    public int currentLevel;
    private Transform endStop;
    private bool firstTimeSet;

    void Awake(){
        // Read in Awake, which Unity runs before any Start, so currentLevel is set before other
        // components start; it is 1-based, so level 1 is child 0.
        currentLevel = PlayerPrefs.GetInt("Level");
    }
	void Start () {
        // Each child of this object is one level; all are hidden here so that initLevels can show
        // only the chosen one.
        levels = new GameObject[transform.childCount];
        for (int i = 0; i < transform.childCount; i++)
        {
            levels[i] = transform.GetChild(i).gameObject;
            levels[i].SetActive(false);
        }
        firstTimeSet = false;
        currentLevel = PlayerPrefs.GetInt("Level");
        // The HUD camera's HudCameraScript supplies the truck that is placed at the start position
        // below.
        hudCameraScript = (HudCameraScript)hudCamera.transform.gameObject.GetComponent("HudCameraScript");
        initLevels();
        // The chosen level needs a child named StartPosition; its position and rotation are copied
        // onto the truck.
        Transform startPosition = levels[currentLevel - 1].transform.FindChild("StartPosition");
        hudCameraScript.Truck.transform.position = startPosition.position;
        hudCameraScript.Truck.transform.rotation = startPosition.rotation;
        Debug.Log("" + loadingLevels[currentLevel -1]);
        Debug.Log("" + hudCameraScript.Truck.name);
    }
	
	// Update is called once per frame
	void Update () {
       activateEndStop();
        // Checked every frame; isComplete is only ever set true here and never cleared.
        if (waypointIndex >= waypointsLength)
        {
           isComplete = true;
        }

        
    }

    public void initLevels()
    {
        levels[currentLevel - 1].SetActive(true);
        // Sized for every child except one StartPosition child.
        wayPoints = new GameObject[levels[currentLevel - 1].transform.childCount -1];
        for (int i = 0; i < levels[currentLevel - 1].transform.childCount; i++)
        {
                // Children named StartPosition, or already inactive in the scene, are skipped and
                // never become waypoints.
                if (levels[currentLevel - 1].transform.GetChild(i).name != "StartPosition" && levels[currentLevel - 1].transform.GetChild(i).gameObject.activeSelf)
                {
                    wayPoints[waypointsLength] = levels[currentLevel - 1].transform.GetChild(i).gameObject;
                    // Post-increment stores the waypoint at the old count and then grows it:
                    // children StartPosition, A, B give A at 0, B at 1 and waypointsLength 2.
                    wayPoints[waypointsLength++].SetActive(false);

                }
        }
        Debug.Log("Way Point Length = " + waypointsLength);
        waypointIndex = 0;
        // Only the first waypoint is shown; the rest stay hidden until enableNextObjective reveals
        // them in order.
        wayPoints[waypointIndex].SetActive(true);
    }

   public void activateEndStop()
    {
    }

   public void activateNextLevel()
    {
    }


    public void enableNextObjective()
    {

        Debug.Log(" Way Point Index  " + waypointIndex);
        // Advances only while a later waypoint exists, so with 3 waypoints the index stops at 2;
        // earlier waypoints stay active.
        if (waypointIndex < waypointsLength - 1)
        {
            wayPoints[++waypointIndex].SetActive(true);
        }
        Debug.Log(" Way Point Index AfterWards  " + waypointIndex);
    }

    public GameObject getCurrentWaypoint()
    {
        // Returns null instead of indexing past the collected waypoints.
        if (waypointIndex < waypointsLength)
        {
            return wayPoints[waypointIndex];
        }
        else
        {
            return null;
        }
    }
	
	public string getCurrentText()
	{ 
		// Returns the text last handed out by getNextText; an index equal to texts.Length gives
		// the empty string.
		if(currentTextIndex == texts.Length)
		{
			return string.Empty;
		}
		return texts[currentTextIndex];
	}


	public string getNextText()
	{
		// Stops at the last text: with 2 texts, calls return texts[0], texts[1], then empty
		// strings while currentTextIndex stays at 1.
		if(currentTextIndex < texts.Length - 1)
		{
			return texts[++currentTextIndex];
		}
		return string.Empty;
	}

	public void initTexts()
	{
      // currentLevel is 1-based like the level objects, so levels 1 to 15 take cases 0 to 14. Any
      // other value leaves texts as it was.
      switch(currentLevel - 1)
		{

         case 0 :
			  // Each case replaces texts with a new array but leaves currentTextIndex as it is, so
			  // reading starts at the first entry only while the index is still -1.
			  texts = new string[1];
			  texts[0] = "Drive to Fuel Depot to Get Fuel";
			 break;

         case 1 :
			  texts = new string[1];
			  texts[0] = "Drive to Fuel Station to Deliver Fuel";
			 break;

         case 2 :
			  texts = new string[2];
			  texts[0] = "Drive to Fuel Depot to Get Fuel";
			  texts[1] = "Get Some Sleep";
			 break;

         case 3 :
			  texts = new string[2];
			  texts[0] = "Repair Your Truck From Repair Shop";
			  texts[1] = "Drive to Fuel Station to Deliver Fuel";
			 break;

         case 4 :
			  texts = new string[2];
			  texts[0] = "Drive to Fuel Depot to Get Fuel";
			  texts[1] = "Drive to Fuel Station to Deliver Fuel";
			 break;

         case 5 :
			  texts = new string[2];
			  texts[0] = "Repair Your Truck From Repair Shop";
			  texts[1] = "Drive to Fuel Depot to Get Fuel";
			 break;

         case 6 :
			  texts = new string[2];
			  texts[0] = "Get Some Sleep";
			  texts[1] = "Drive to Fuel Station to Deliver Fuel";
			 break;

         case 7 :
			  texts = new string[2];
			  texts[0] = "Drive to Fuel Depot to Get Fuel";
			  texts[1] = "Drive to Fuel Station to Deliver Fuel";
			 break;

         case 8 :
			  texts = new string[3];
			  texts[0] = "Repair Your Truck From Repair Shop";
			  texts[1] = "Drive to Fuel Depot to Get Fuel";
			  texts[2] = "Drive to Fuel Station to Deliver Fuel";
			 break;

         case 9 :
			  texts = new string[3];
			  texts[0] = "Drive to Fuel Depot to Get Fuel";
			  texts[1] = "Get Some Sleep";
			  texts[2] = "Drive to Fuel Station to Deliver Fuel";
			 break;

         case 10 :
			  texts = new string[3];
			  texts[0] = "Drive to Fuel Depot to Get Fuel";
			  texts[1] = "Get Some Sleep";
			  texts[2] = "Drive to Fuel Station to Deliver Fuel";
			 break;

         case 11 :
			  texts = new string[3];
			  texts[0] = "Repair Your Truck From Repair Shop";
			  texts[1] = "Drive to Fuel Depot to Get Fuel";
			  texts[2] = "Drive to Fuel Station to Deliver Fuel";
			 break;

         case 12 :
			  texts = new string[3];
			  texts[0] = "Get Some Sleep";
			  texts[1] = "Drive to Fuel Depot to Get Fuel";
			  texts[2] = "Drive to Fuel Station to Deliver Fuel";
			 break;

         case 13 :
			  texts = new string[4];
			  texts[0] = "Repair Your Truck From Repair Shop";
			  texts[1] = "Get Some Sleep";
			  texts[2] = "Drive to Fuel Depot to Get Fuel";
			  texts[3] = "Drive to Fuel Station to Deliver Fuel";
			 break;

         case 14 :
			  texts = new string[4];
			  texts[0] = "Repair Your Truck From Repair Shop";
			  texts[1] = "Get Some Sleep";
			  texts[2] = "Drive to Fuel Depot to Get Fuel";
			  texts[3] = "Drive to Fuel Station to Deliver Fuel";
			 break;


		}
	}
}
