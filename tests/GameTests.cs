/*
 * Checks the game by subclassing Scene, so the constructor gives each test a cleared engine, empty
 * PlayerPrefs and the same random seed. Tests change statics, PlayerPrefs or objects before their
 * first Play so that Awake and Start read the changed values. They then step time in 0.1 s frames
 * and check the board, the fog, the area colors and the rewards.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static AreaAvailability.FogStage;

// Each test has a new scene. Its seed has the bot cast, summon at spawn 1, then 0, and the reward give card 1.
public class GameTests : Scene
{
    Monster[] OnBoard() => board.transform.Cast<Transform>().Select(c => c.GetComponent<Monster>()).ToArray();

    [Fact]
    public void BotSummonsAndCastsFromEachSlotThenWaitsTheCooldown()
    {
        GameInfo.winStreak = 3;
        PlayerPrefs.SetInt("cardLevel0", 2);
        // Destroying at time 0 removes the player at the end of the first frame, so the board then
        // holds only the bot's summons.
        Object.Destroy(player.gameObject);
        Play(1);
        // 2 + (int)(3 * 0.5) = 3 slots
        Assert.Equal(bot.spawnPositions.Reverse().Select(p => p.position), OnBoard().Select(m => m.transform.position));
        Assert.All(OnBoard(), m => Assert.Equal((3, 20f), (m.GetComponent<Card>().level, m.currentHP)));
        Assert.Equal((true, Card.Owner.bot), (manager.fog, manager.fogOwner));
        // 40 frames in all are 4 s, past the fog's end at 3.1 s.
        Play(39);
        Assert.Equal((2, false), (OnBoard().Length, manager.fog));
        Play(2);
        Assert.True(OnBoard().Length > 2 || manager.fog);
    }

    [Fact]
    public void AmazonShootsWoundsKillsAndMovesOn()
    {
        bot.gameObject.SetActive(false);
        Amazon target = MakeAmazon(Card.Owner.bot, 2, -4).GetComponent<Amazon>();
        target.transform.SetParent(board.transform);
        target.InitiallizeCharacteristicks(2);
        Play(1);
        Assert.Equal(90, Engine.scene.Last().transform.rotation.eulerAngles.z);
        Play(4);
        // The level-2 target starts at 20 HP, and one hit of the player's 12 damage leaves 8.
        Assert.Equal(20 - 12, target.currentHP);
        Play(15);
        // A destroyed object compares equal to null.
        Assert.True(target == null);
        // Positive y is the player's direction in Monster.Move.
        Assert.True(player.GetComponent<Rigidbody2D>().velocity.y > 0);
    }

    [Fact]
    public void AreaTintsForASelectedCardAndTakesTheOwnerOfAMonsterThatWalksIn()
    {
        SpriteRenderer tint = areas[0].GetComponent<SpriteRenderer>();
        // cardSelected is static and survives Engine.Clear, so it is cleared by hand.
        GameManager.cardSelected = null;
        Play(1);
        Assert.Equal(areas[0].clearColor, tint.color);
        player.gameObject.SendMessage("OnMouseDown");
        Play(1);
        Assert.Equal(areas[0].availableColor, tint.color);
        // At (0,-1), the new monster is 2 from the area's centre, under 2.5 + 0.5, so the next
        // frame reports the overlap.
        MakeAmazon(Card.Owner.bot, 0, -1);
        Play(1);
        Assert.Equal((Card.Owner.bot, areas[0].unavailableColor), (areas[0].owner, tint.color));
        // A trigger, a collider without a MonsterCard, or alwaysPlayers leaves the owner as it is.
        Collider2D body = player.GetComponent<Collider2D>();
        body.isTrigger = true;
        areas[0].OnTriggerEnter2D(body);
        areas[0].OnTriggerEnter2D(new GameObject().AddComponent<Collider2D>());
        body.isTrigger = false;
        areas[0].alwaysPlayers = true;
        areas[0].OnTriggerEnter2D(body);
        Assert.Equal(Card.Owner.bot, areas[0].owner);
    }

    [Fact]
    public void RewardRaisesACardOrGivesXPAndAnAchievementIsPaidOnce()
    {
        bot.gameObject.SetActive(false);
        // This is set before Start reads it; the reward then raises card 1 to 5, one achievement
        // worth 500 XP.
        PlayerPrefs.SetInt("cardLevel1", 4);
        Play(1);
        reward.gameObject.SetActive(true);
        Assert.Equal((5, "5", 5, 500), (GameInfo.cardLevels[1], cards.levelTexts[1].text, PlayerPrefs.GetInt("cardLevel1"), PlayerPrefs.GetInt("xp")));
        reward.Back();
        reward.gameObject.SetActive(true);
        GameInfo.Instance.CheckAchievements();
        // 500 plus the 1300 of the second reward makes 1800; the extra CheckAchievements call adds
        // nothing, as no new achievement was reached.
        Assert.Equal((1800, "You gain 1300 exp!"), (PlayerPrefs.GetInt("xp"), reward.descriptionText.text));
    }

    [Fact]
    public void ArrowPassesOtherBodiesAndIsGoneAfterThreeSeconds()
    {
        Arrow arrow = Object.Instantiate(arrowPrefab, new Vector3(-5, 5), Quaternion.identity).GetComponent<Arrow>();
        arrow.target = areas[1].gameObject;
        arrow.OnTriggerEnter2D(player.GetComponent<Collider2D>());
        arrow.OnTriggerEnter2D(areas[1].GetComponent<Collider2D>());
        // 29 frames bring time to 2.9 s, and three more bring it to 3.2 s.
        Play(29);
        Assert.False(arrow == null);
        Play(3);
        Assert.True(arrow == null);
    }

    [Fact]
    public void FogCoversTheAreasItsOwnerDoesNotOwnStaysAndFades()
    {
        Play(1);
        Assert.Equal((appearing, none), (areas[0].fogStage, areas[1].fogStage));
        // 20 frames in all make 2 s.
        Play(19);
        Assert.Equal((yes, areas[0].fullColor), (areas[0].fogStage, areas[0].fogSprite.color));
        // The fog ends at 3.1 s, then fades for 1 s.
        Play(30);
        Assert.Equal((none, areas[0].clearColor), (areas[0].fogStage, areas[0].fogSprite.color));
    }
}
