/*
 * Rolls a random reward each time this object is enabled and shows it: either a card, whose level
 * is raised and saved, or experience points with a message.
 */
using UnityEngine;
using UnityEngine.UI;

public class RewardButton : MonoBehaviour
{
    public Image rewardImage;
    public Sprite expSprite;
    public Text descriptionText;
    public string descriptionString;
    public DescriptionPanel descriptionPanel;

    // Use this for initialization
    void Start ()
    {
		
	}
	
	// Update is called once per frame
	void Update ()
    {
		
	}

    public void Back()
    {
        gameObject.SetActive(false);
    }

    public void ChooseReward()
    {
        // Integer Random.Range excludes the maximum, so this yields 0 or 1, an even split.
        int rewardNum = Random.Range(0, 2);

        if (rewardNum == 0)
        {
            //card
            GetCardReward();
        }
        else
        {
            //exp
            GetExpReward();
        }
    }

    private void GetCardReward()
    {
        descriptionText.text = string.Empty;
        int cardNum = Random.Range(0, CardInfo.Instance.Cards.Length);
        rewardImage.sprite = CardInfo.Instance.openCardSprites[cardNum];
        GameInfo.cardLevels[cardNum]++;
        GameInfo.Instance.CheckAchievements();
        GameInfo.Instance.SaveCardLevels();
        CardInfo.Instance.UpdateCardImages();
    }

    private void GetExpReward()
    {
        rewardImage.sprite = expSprite;
        // Yields 10 to 15, so the award runs from 1000 to 1500 in steps of 100, e.g. 12 gives
        // 1200.
        int exp = Random.Range(10, 16);
        int totalExp = exp * 100;
        AchievementsManager.AddXP(totalExp);
        descriptionText.text = string.Format("You gain {0} exp!", totalExp);
    }

    private void OnEnable()
    {
        // Back hides the object, so showing it again rolls a new reward.
        ChooseReward();
    }
}
