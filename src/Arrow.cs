/*
 * A projectile that damages its assigned target once, on contact with that target's non-trigger
 * collider, and then destroys itself; if it hits nothing, it is removed after three seconds.
 */
using UnityEngine;

public class Arrow : MonoBehaviour
{
    public GameObject target;
    public float damage;
  
    void Start()
    {
        Destroy(this.gameObject, 3f);
    }

    void Update()
    {

    }

    public void OnTriggerEnter2D(Collider2D other)
    {
        // Contacts with any other object are ignored, so the arrow passes through them.
        if (other.gameObject.Equals(target) && other.isTrigger == false)
        {
            DealDamageToTarget();
            Destroy(this.gameObject);
        }
    }

    public void DealDamageToTarget()
    {
        target.GetComponent<IDamageble>().TakeDamage(damage);
    }
}
