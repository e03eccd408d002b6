/*
 * Loads one level per card from PlayerPrefs in Start, defaulting to 1, into the static cardLevels,
 * writes them back in SaveCardLevels, and pays achievement XP. Start needs CardInfo.Instance,
 * which CardInfo's Awake sets before any Start runs.
 */
using UnityEngine;

public class GameInfo : MonoBehaviour
{
    public static GameInfo Instance;
    public static int winStreak;
    public static int[] cardLevels;

    void Awake()
    {
        Instance = this;
    }

    void Start()
    {
        cardLevels = new int[CardInfo.Instance.Cards.Length];
        for (int i = 0; i < cardLevels.Length; i++)
        {
            cardLevels[i] = PlayerPrefs.GetInt("cardLevel" + i, 1);
        }
    }

    public void SaveCardLevels()
    {
        for (int i = 0; i < cardLevels.Length; i++)
        {
            PlayerPrefs.SetInt("cardLevel" + i, cardLevels[i]);
        }
    }

    // Every 5 levels a card reaches is an achievement worth 500 XP, paid once.
    public void CheckAchievements()
    {
        int reached = 0;
        foreach (int cardLevel in cardLevels)
        {
            reached += cardLevel / 5;
        }
        // Only new achievements pay: levels 1 and 5 reach 1, so with 0 stored this adds 500 XP,
        // and a second call adds 0.
        AchievementsManager.AddXP((reached - PlayerPrefs.GetInt("achievements")) * 500);
        PlayerPrefs.SetInt("achievements", reached);
    }
}
