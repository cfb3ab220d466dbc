/*
 * Tracks objectives for the level stored under the PlayerPrefs key Level. Start activates the
 * child with that 1-based index and caches its children. Each updateCount call adds one
 * completion. Update flags success once the count reaches that level's entry in levelTargetCount.
 * getNextObjective returns the first cached objective that is still active.
 */
using UnityEngine;

public class TargetObjectives : MonoBehaviour
{
    public int[] levelTargetCount = new int[] { 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12, 13, 14, 15 };

    int count;
    int currentLevel;
    GameObject[] children;
    int childrenCount;
 


    public bool isTargetAchieved;


	// Use this for initialization
	void Awake ()
    {
        count = 0;
        isTargetAchieved = false;
	}

    void Start()
    {
        currentLevel = PlayerPrefs.GetInt("Level");
        Debug.Log("Current Level " + currentLevel);

        // Level 0, or a level beyond the child count, leaves children null and childrenCount 0, so
        // getNextObjective returns null.
        if (currentLevel > 0 && currentLevel <= transform.childCount)
        {
            GameObject levelObjectives = transform.GetChild(currentLevel - 1).gameObject;
            levelObjectives.SetActive(true);
            childrenCount = levelObjectives.transform.childCount;
            children = new GameObject[childrenCount];
            for (int i = 0; i < childrenCount; i++)
            {
                children[i] = levelObjectives.transform.GetChild(i).gameObject;
            }
        }
    }
	// Update is called once per frame
	void Update ()
	{

        // Example: level 3 needs levelTargetCount[2] = 3 completions. The flag is set once and is
        // never cleared here.
        if ( !isTargetAchieved && currentLevel > 0 && currentLevel <= levelTargetCount.Length && levelTargetCount[currentLevel-1] <= count)
        {
            isTargetAchieved = true;
            Debug.Log("Target Achieved");
        }
	}

    public void updateCount()
    {
        count++;
    }

    public Transform getNextObjective()
    {
        for (int i = 0; i < childrenCount; i++)
        {
            if (children[i].activeSelf)
            {
                return children[i].transform;
            }
        }
        return null;
    }
}
