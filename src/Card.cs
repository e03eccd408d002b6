/*
 * Base for cards; clicking one makes it the selected card, shared through a static field.
 */
using UnityEngine;

public class Card : MonoBehaviour
{
    public enum Owner { player, bot }

    public int cardID;
    public int level;
    public float cooldown;

    void OnMouseDown()
    {
        GameManager.cardSelected = this;
    }
}
