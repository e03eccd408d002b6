/*
 * Holds the card prefabs and, by index, each card's image, open sprite and level label.
 * UpdateCardImages copies sprites and GameInfo.cardLevels into them, so it needs those arrays to
 * be at least as long as Cards and GameInfo.Start to have run.
 */
using UnityEngine;
using UnityEngine.UI;

public class CardInfo : MonoBehaviour
{
    public static CardInfo Instance;

    public GameObject[] Cards;
    public Sprite[] openCardSprites;
    public Image[] cardImages;
    public Text[] levelTexts;

    void Awake()
    {
        Instance = this;
    }

    public void UpdateCardImages()
    {
        for (int i = 0; i < Cards.Length; i++)
        {
            cardImages[i].sprite = openCardSprites[i];
            levelTexts[i].text = GameInfo.cardLevels[i].ToString();
        }
    }
}
