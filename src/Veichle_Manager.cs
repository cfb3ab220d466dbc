/*
 * Activates one vehicle among this object's children, chosen by the PlayerPrefs key Truck. Values
 * 1 to 4 map to children 0 to 3. The chosen child is recorded as the current vehicle, and Start
 * also copies the choice into TruckSelectionScript.selectedBus. Start first deactivates every
 * child, and Update re-activates the chosen child whenever CurrentVeichle reads null.
 */
using UnityEngine;

public class Veichle_Manager : MonoBehaviour
{
    public GameObject[] veichle;
    GameObject CurrentVeichle;

    public GameObject getCurrentVeichle()
    {
        return CurrentVeichle;
    }

    // Use this for initialization
    void Start()
    {
        // The array is rebuilt from the children here, replacing anything assigned in the
        // inspector; children past index 3 are never activated.
        veichle = new GameObject[transform.childCount];
        for (int i = 0; i < transform.childCount; i++)
        {
            veichle[i] = transform.GetChild(i).gameObject;
            veichle[i].SetActive(false);
        }
        // Any other Truck value, including a missing key read as 0, leaves every child inactive
        // and CurrentVeichle null.
        if (PlayerPrefs.GetInt("Truck") == 1)
        {
            TruckSelectionScript.selectedBus =(int) types.Mean;
            veichle[0].SetActive(true);
            CurrentVeichle = veichle[0];
        }
        if (PlayerPrefs.GetInt("Truck") == 2)
        {
            TruckSelectionScript.selectedBus = (int)types.Engine;
            veichle[1].SetActive(true);
            CurrentVeichle = veichle[1];
        }
        if (PlayerPrefs.GetInt("Truck") == 3)
        {
            TruckSelectionScript.selectedBus = (int)types.Sports;
            veichle[2].SetActive(true);
            CurrentVeichle = veichle[2];
        }
        if (PlayerPrefs.GetInt("Truck") == 4)
        {
            TruckSelectionScript.selectedBus = (int)types.Balanced;
            veichle[3].SetActive(true);
            CurrentVeichle = veichle[3];
        }
    }

    // Update is called once per frame
    void Update()
    {
        // This path does not set selectedBus.
        if (CurrentVeichle == null)
        {
            if (PlayerPrefs.GetInt("Truck") == 1)
            {
                veichle[0].SetActive(true);
                CurrentVeichle = veichle[0];
            }
            if (PlayerPrefs.GetInt("Truck") == 2)
            {
                veichle[1].SetActive(true);
                CurrentVeichle = veichle[1];
            }
            if (PlayerPrefs.GetInt("Truck") == 3)
            {
                veichle[2].SetActive(true);
                CurrentVeichle = veichle[2];
            }
            if (PlayerPrefs.GetInt("Truck") == 4)
            {
                veichle[3].SetActive(true);
                CurrentVeichle = veichle[3];
            }
        }
    }
}
