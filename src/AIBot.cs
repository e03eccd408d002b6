/*
 * Runs a computer opponent that keeps a list of timer slots and, each frame, acts on every slot
 * whose time has passed by randomly either spawning a monster at a spawn point or playing a spell
 * for the bot. Start sizes the slot list from the win streak. Each action writes that card's
 * cooldown back into its own slot, so the slots work as independent cooldowns running side by
 * side.
 */
using System.Collections.Generic;
using UnityEngine;

public class AIBot : MonoBehaviour
{
    int level;
    List<float> summonTime;
    int summonTimeCapasity;
    public int summonTimeBaseCapasity;
    public float summonTimeSkaler;
    public Transform[] spawnPositions;
    // Start is called before the first frame update
    void Start()
    {
        level = AchievementsManager.CurrentLvl + GameInfo.winStreak;
        InitiallizeSummonTime();
    }

    // Update is called once per frame
    void Update()
    {
        for (int i = 0; i < summonTime.Count; i++)
        {
            if (Time.time > summonTime[i])
            {
                CastOrSummon(i);
            }
        }
    }

    void CastOrSummon(int i)
    {
        // Random.Range with int arguments excludes the upper bound, so x is 0 or 1 and summon and
        // cast are about equally likely.
        int x = Random.Range(0, 2);
        if (x == 1)
        {
            Summon(i);
        }
        else
        {
            Cast(i);
        }
    }

    void Summon(int i)
    {
        GameObject card = GetRandomMonster();
        Vector3 pos = GetRandomPosition();
        GameObject monster = Instantiate(card, pos, Quaternion.identity);
        monster.transform.SetParent(GameManager.Instanse.board.transform);
        monster.GetComponent<Card>().level +=GameInfo.winStreak;

        int cardID = monster.GetComponent<Card>().cardID;
        monster.GetComponent<Monster>().InitiallizeCharacteristicks(GameInfo.cardLevels[cardID]);
        // Schedules this slot's next action; the other slots keep their own times.
        summonTime[i] = Time.time + monster.GetComponent<Card>().cooldown;
    }

    void Cast(int i)
    {
        GameObject spell = GetRandomSpell();
        spell.GetComponent<IPlayable>().Summon(Card.Owner.bot, Vector3.zero);
        summonTime[i] = Time.time + spell.GetComponent<Card>().cooldown;
    }

    GameObject GetRandomMonster()
    {
        int r = Random.Range(0, GameManager.Instanse.monsters.Length);
        return GameManager.Instanse.monsters[r];
    }

    Vector3 GetRandomPosition()
    {
        int r = Random.Range(0, spawnPositions.Length);
        return spawnPositions[r].position;
    }

    GameObject GetRandomSpell()
    {
        int r = Random.Range(0, GameManager.Instanse.spellCards.Length);
        return GameManager.Instanse.spellCards[r];
    }

    public void InitiallizeSummonTime()
    {
        summonTime = new List<float>();
        // The cast truncates toward zero, e.g. base 2, winStreak 3, skaler 0.5 gives 2 + (int)1.5
        // = 3 slots.
        summonTimeCapasity = summonTimeBaseCapasity + (int)(GameInfo.winStreak * summonTimeSkaler);
        for (int i =0; i < summonTimeCapasity; i++)
        {
            // A time of zero has already passed, so every slot acts on the first Update.
            summonTime.Add(0);
        }
    }
}
