using UnityEngine;

/// <summary>
/// The truck selection screen. Veichle_Manager records the chosen truck in selectedBus.
/// </summary>
public class TruckSelectionScript : MonoBehaviour
{
    public static int selectedBus;
}

public enum types
{
    Mean,
    Engine,
    Sports,
    Balanced
}
