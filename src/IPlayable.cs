/*
 * A card that can be put into play for an owner at a board position.
 */
using UnityEngine;

public interface IPlayable
{
    void Summon(Card.Owner owner, Vector3 position);
}
