/*
 * A spell card that, when summoned, turns on the GameManager's shared fog for its owner and turns
 * it off after duration seconds.
 */
using System.Collections;
using UnityEngine;

public class FogSpell : Card, IPlayable
{
    public float duration;

    public void Summon(Card.Owner owner, Vector3 position)
    {
        // The coroutine runs on the GameManager, not on the spell, and its first step runs at
        // once. For example, a 3 s fog cast at 0.1 s ends at 3.1 s.
        GameManager.Instanse.StartCoroutine(Fog(owner));
    }

    IEnumerator Fog(Card.Owner owner)
    {
        GameManager.Instanse.fog = true;
        GameManager.Instanse.fogOwner = owner;
        yield return new WaitForSeconds(duration);
        GameManager.Instanse.fog = false;
    }
}
