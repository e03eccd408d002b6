/*
 * Implements a ranged monster that, each frame, refreshes its attack-ready flag, health bar and
 * death check, then looks for a target if it has none. With a target it shoots, stops, or closes
 * in; without one it keeps moving. Shoot spawns an arrow rotated and launched toward the target,
 * hands over the target and damage, and restarts the cooldown. Damage itself is applied later by
 * the arrow when it hits.
 */
using UnityEngine;

public class Amazon : Monster
{
    public GameObject arrowPrefab;
    public float arrowSpeed;

    bool canShoot;

    void Update()
    {
        // Shoot sets nextShotTime to now + attackspeed, so this flag is the attack cooldown.
        if (Time.time > nextShotTime)
        {
            canShoot = true;
        }
        else
        {
            canShoot = false;
        }

        hpSlider.currentHP = currentHP;
        // Strictly below zero, so a monster at exactly 0 HP stays alive.
        if (currentHP < 0)
        {
            Destroy(gameObject);
        }

        UpdateActionImage();

        if (localTarget == null)
        {
            TryToFindTarget();
        }

        if (localTarget != null)
        {
            if (canShoot && DistanceToTarget() < range)
            {
                Shoot();
            }
            else
            {
                // If it is in range but cooling down, it stops. If it is out of range and ready,
                // it moves in. If it is out of range and not ready, neither call runs.
                if (DistanceToTarget() < range)
                {
                    Stop();
                }
                if (canShoot)
                {
                    MoveTo(localTarget);
                }
                
            }
        }
        else
        {
            Move();
        }
    }

    public override void Shoot()
    {
        action = Action.attack;
        Stop();
        GameObject arrow = Instantiate(arrowPrefab, transform.position, Quaternion.Euler(DefineDirection(this.gameObject, this.localTarget)));
        arrow.GetComponent<Arrow>().target = localTarget;
        arrow.GetComponent<Rigidbody2D>().velocity = DefineBulletSpeed();
        arrow.GetComponent<Arrow>().damage = damage;
        // Reads the target's HP at firing time, before this arrow lands, so only damage already
        // dealt can clear the target here.
        if (localTarget.GetComponent<IDamageble>().GetCurrentHP() < 0)
        {
            localTarget = null;
        }
        nextShotTime = Time.time + attackspeed;
    }

    Vector3 DefineDirection(GameObject shooter, GameObject target)
    {
        Vector3 difference = target.transform.position - shooter.transform.position;
        float angle;
        if (difference.y >= 0)
        {
            // The angle is measured from the +y axis and negated because z rotation turns
            // counterclockwise. For difference (1,0), x/0 is infinity, Atan gives 90 degrees, and
            // the result is z = -90.
            angle = Mathf.Atan(difference.x / difference.y) * 180 / Mathf.PI;
            return new Vector3(0, 0, -angle);
        }
        else
        {
            // Adding 180 flips the result into the lower half. For (0,-1), Atan(0) = 0 and z =
            // -180, pointing down.
            angle = 180 + Mathf.Atan(difference.x / difference.y) * 180 / Mathf.PI;
            return new Vector3(0, 0, -angle);
        }
    }

    Vector2 DefineBulletSpeed()
    {
        Vector3 difference = localTarget.transform.position - transform.position;
        // The components of the normalized direction are scaled by arrowSpeed, so the arrow flies
        // at arrowSpeed whatever the distance.
        float bulletSpeedX = arrowSpeed * difference.normalized.x;
        float bulletSpeedY = arrowSpeed * difference.normalized.y;
        return new Vector2(bulletSpeedX, bulletSpeedY);
    }
}
