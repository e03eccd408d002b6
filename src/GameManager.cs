/*
 * Shared game state: the board whose children are the monsters in play, the monster and spell
 * templates, and whether fog is on and whose it is.
 */
using UnityEngine;

public class GameManager : MonoBehaviour
{
    public static GameManager Instanse;
    public static Card cardSelected;

    public GameObject board;
    public GameObject[] monsters;
    public GameObject[] spellCards;
    public bool fog;
    public Card.Owner fogOwner;

    void Awake()
    {
        Instanse = this;
    }
}
