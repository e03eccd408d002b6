/*
 * Shared base for fighting monsters. Stats are scaled by card level, hit points are lowered by
 * TakeDamage, a target is picked among the board's children, and movement sets the Rigidbody2D
 * velocity that the engine applies each frame. Subclasses supply Shoot, and the action field picks
 * the sprite shown by UpdateActionImage.
 */
using UnityEngine;

public abstract class Monster : MonoBehaviour, IDamageble
{
    public enum Action { walk, attack }

    public float baseHP;
    public float baseDamage;
    public float speed;
    public float range;
    public float attackspeed;
    public Sprite[] actionSprites;

    public float currentHP;
    public float damage;
    protected HPSlider hpSlider;
    protected float nextShotTime;
    protected GameObject localTarget;
    protected Action action;

    void Awake()
    {
        hpSlider = GetComponent<HPSlider>();
    }

    public abstract void Shoot();

    public void InitiallizeCharacteristicks(int level)
    {
        // With baseHP 10 and baseDamage 4, level 3 gives 30 HP and 12 damage.
        currentHP = baseHP * level;
        damage = baseDamage * level;
    }

    public float GetCurrentHP()
    {
        return currentHP;
    }

    public void TakeDamage(float damage)
    {
        // There is no lower bound: HP can go below zero, and nothing here removes the monster.
        currentHP -= damage;
    }

    // The nearest monster of the other owner on the board.
    public void TryToFindTarget()
    {
        Card.Owner owner = GetComponent<MonsterCard>().owner;
        foreach (Transform child in GameManager.Instanse.board.transform)
        {
            // The current target is kept unless an enemy is closer, and the null test keeps
            // DistanceToTarget from reading a missing target. Every board child needs a
            // MonsterCard. From (0,-4), with enemies at (2,-4) and (0,0), the one 2 away is
            // chosen.
            if (child.GetComponent<MonsterCard>().owner != owner && (localTarget == null
                || Vector3.Distance(transform.position, child.position) < DistanceToTarget()))
            {
                localTarget = child.gameObject;
            }
        }
    }

    public float DistanceToTarget()
    {
        return Vector3.Distance(transform.position, localTarget.transform.position);
    }

    public void MoveTo(GameObject target)
    {
        action = Action.walk;
        GetComponent<Rigidbody2D>().velocity = (target.transform.position - transform.position).normalized * speed;
    }

    public void Move()
    {
        action = Action.walk;
        // The player's monsters head toward +y and the bot's toward -y.
        GetComponent<Rigidbody2D>().velocity = new Vector2(0, GetComponent<MonsterCard>().owner == Card.Owner.player ? speed : -speed);
    }

    public void Stop()
    {
        GetComponent<Rigidbody2D>().velocity = Vector3.zero;
    }

    public void UpdateActionImage()
    {
        // walk is 0 and attack is 1, so actionSprites needs two entries.
        GetComponent<SpriteRenderer>().sprite = actionSprites[(int)action];
    }
}
