/*
 * Stores experience in PlayerPrefs under "xp" and derives the level as 1 plus whole thousands, so
 * 2500 XP is level 3.
 */
using UnityEngine;

public static class AchievementsManager
{
    public static int CurrentLvl
    {
        get { return 1 + PlayerPrefs.GetInt("xp") / 1000; }
    }

    public static void AddXP(int xp)
    {
        PlayerPrefs.SetInt("xp", PlayerPrefs.GetInt("xp") + xp);
    }
}
