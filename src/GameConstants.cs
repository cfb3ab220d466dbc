/*
 * Holds process-wide static game state: mode, pause, crash and failure flags, coin and cash
 * counters, selected level and car, and ad status. Only ad removal is written to PlayerPrefs here;
 * the other fields live in memory and start from their initializers on each launch.
 */
using UnityEngine;

public static class GameConstants
{

    public static string remove_Ads_Preference_Tag = "showAds";
    public static int selectedCarIndex;
    public static int ss = 20;

    public static string string_Tag_For_InApp_Remove_Ads_Preference = "sbike3d_remove_ads";
    public static bool isFirstRun = true;
    public static bool isAdsEnabled = true;

    public static bool isGameOver = false;
    public static int totalLevels = 15;
    public static int gamePlayCount = 1;

    public static GameMode CurrentGameMode = GameMode.CareerMode;

    public static bool isGamePaused = false;
    public static bool isMissionFailed = false;
    public static bool isCrashed = false;
    public static bool isShowingObjective = false;
    public static int totalCoins = 0;
    public static int mm;

    public static int totalCash = 0;

    public static int levelNo;

    public static bool purchasingWeapon = false;

    public static bool isRestoreButtonDisabled()
    {
        // True only when both keys hold 1. A missing key reads as 0, so a fresh install returns
        // false.
        if (PlayerPrefs.GetInt("removeads") == 1 && PlayerPrefs.GetInt("unlocked") == 1)
            return true;
        else
            return false;
    }

    public static void DisableAds()
    {
        // Save is called at once so the flag is written to disk before the method returns.
        PlayerPrefs.SetInt("removeads", 1);
        PlayerPrefs.Save();
    	isAdsEnabled = false;
    }

    public static void Reset()
    {
        // Clears only per-run flags and coins; totalCash, levelNo and CurrentGameMode keep their
        // values.
        isGameOver = false;
        isCrashed = false;
        isGamePaused = false;
        isMissionFailed = false;
        totalCoins = 0;
    }
}
