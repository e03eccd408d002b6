/*
 * Builds in code the objects a level needs and lets callers step time. The constructor first
 * clears the engine and fixes the random seed, so each new scene starts with an empty world, empty
 * PlayerPrefs and time zero, and repeats the same random draws. Templates for a bot Amazon, a fog
 * spell and an arrow are made inactive, so the engine gives them no Awake, Start or Update. The
 * GameManager, card data, bot, player Amazon, two areas and a hidden reward screen follow. No
 * Awake or Start runs here; they run on the first Play, after every field set here is in place.
 */
using UnityEngine;
using UnityEngine.UI;

// The scene that Unity would load, built in code.
public class Scene
{
    public GameObject board;
    public GameObject arrowPrefab;
    public GameManager manager;
    public CardInfo cards;
    public AIBot bot;
    public Amazon player;
    public AreaAvailability[] areas;
    public RewardButton reward;

    public Scene()
    {
        // This must come before any new GameObject, since each one adds itself to the engine's
        // scene list.
        Engine.Clear();
        Random.InitState(14);
        board = new GameObject();
        arrowPrefab = new GameObject();
        arrowPrefab.AddComponent<Arrow>();
        arrowPrefab.AddComponent<Rigidbody2D>();
        arrowPrefab.AddComponent<Collider2D>().isTrigger = true;
        arrowPrefab.SetActive(false);
        GameObject monster = MakeAmazon(Card.Owner.bot, 0, 0);
        monster.SetActive(false);
        GameObject spell = new GameObject();
        FogSpell fog = spell.AddComponent<FogSpell>();
        // cardID 1 is the spell's index in cards.Cards below; the monster template keeps the
        // default 0.
        fog.cardID = 1;
        fog.cooldown = 5;
        fog.duration = 3;
        spell.SetActive(false);

        GameObject game = new GameObject();
        manager = game.AddComponent<GameManager>();
        manager.board = board;
        manager.monsters = new[] { monster };
        manager.spellCards = new[] { spell };
        // winStreak is static, so it is reset here for every new scene; a test can still change it
        // before the first frame.
        GameInfo.winStreak = 1;
        // GameInfo.Start reads CardInfo.Instance although CardInfo is added after it; this works
        // because the engine runs every new Awake before any Start.
        game.AddComponent<GameInfo>();
        cards = game.AddComponent<CardInfo>();
        cards.Cards = new[] { monster, spell };
        // These arrays run parallel to Cards, and UpdateCardImages indexes them up to
        // Cards.Length.
        cards.openCardSprites = new[] { new Sprite(), new Sprite() };
        cards.cardImages = new[] { game.AddComponent<Image>(), game.AddComponent<Image>() };
        cards.levelTexts = new[] { game.AddComponent<Text>(), game.AddComponent<Text>() };

        bot = new GameObject().AddComponent<AIBot>();
        bot.summonTimeBaseCapasity = 2;
        bot.summonTimeSkaler = 0.5f;
        bot.spawnPositions = new[] { At(-1.5f, 4).transform, At(1.5f, 4).transform };
        player = MakeAmazon(Card.Owner.player, 0, -4).GetComponent<Amazon>();
        player.transform.SetParent(board.transform);
        // Level 3 gives the player 30 HP and 12 damage from the base 10 and 4.
        player.InitiallizeCharacteristicks(3);
        areas = new[] { MakeArea(Card.Owner.player, -3), MakeArea(Card.Owner.bot, 3) };

        GameObject screen = new GameObject();
        reward = screen.AddComponent<RewardButton>();
        reward.rewardImage = screen.AddComponent<Image>();
        reward.descriptionText = screen.AddComponent<Text>();
        reward.expSprite = new Sprite();
        screen.SetActive(false);
    }

    public GameObject MakeAmazon(Card.Owner owner, float x, float y)
    {
        GameObject monster = At(x, y);
        MonsterCard card = monster.AddComponent<MonsterCard>();
        card.owner = owner;
        card.cooldown = 4;
        // arrowPrefab must already exist, so the constructor builds it before the first
        // MakeAmazon.
        Amazon amazon = monster.AddComponent<Amazon>();
        amazon.arrowPrefab = arrowPrefab;
        amazon.arrowSpeed = 6;
        amazon.baseHP = 10;
        amazon.baseDamage = 4;
        amazon.speed = 1;
        amazon.range = 3;
        amazon.attackspeed = 1;
        monster.AddComponent<HPSlider>();
        monster.AddComponent<Slider>();
        amazon.actionSprites = new[] { new Sprite(), new Sprite() };
        monster.AddComponent<SpriteRenderer>();
        monster.AddComponent<Rigidbody2D>();
        monster.AddComponent<Collider2D>();
        return monster;
    }

    AreaAvailability MakeArea(Card.Owner owner, float y)
    {
        GameObject zone = At(0, y);
        Collider2D bounds = zone.AddComponent<Collider2D>();
        bounds.isTrigger = true;
        bounds.radius = 2.5f;
        // GetComponent returns this first SpriteRenderer, used as the tint; the second one below
        // is the fog.
        zone.AddComponent<SpriteRenderer>();
        AreaAvailability area = zone.AddComponent<AreaAvailability>();
        area.owner = owner;
        area.fogSprite = zone.AddComponent<SpriteRenderer>();
        area.availableColor = new Color(0, 1, 0, 0.5f);
        area.unavailableColor = new Color(1, 0, 0, 0.5f);
        area.fullColor = new Color(1, 1, 1, 1);
        area.clearColor = new Color(1, 1, 1, 0);
        area.fogAppearingTime = 1;
        area.fogDisappearingTime = 1;
        return area;
    }

    public void Play(int frames)
    {
        for (int i = 0; i < frames; i++)
        {
            Engine.Frame(0.1f);
        }
    }

    static GameObject At(float x, float y)
    {
        GameObject thing = new GameObject();
        thing.transform.position = new Vector3(x, y);
        return thing;
    }
}
