/*
 * Enemies that hurt and get hurt on contact: a projectile collision takes the projectile's damage
 * from this enemy's health, while touching the player deals collisionDamage to the player.
 */
using UnityEngine;

public abstract class Enemy : Alive
{
    public float collisionDamage;

    public override void Start()
    {
        base.Start();
    }

    public float GetCollisionDamage()
    {
        return collisionDamage;
    }

    public virtual void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.collider.tag == "Projectil")
        {
            // Anything tagged Projectil is expected to carry a Projectil component.
            Projectil projectil = collision.gameObject.GetComponent<Projectil>();
            TakeDamage(projectil.GetDamage());
        }
        else if (collision.collider.tag == "Player")
        {
            Player player = collision.gameObject.GetComponent<Player>();
            player.TakeDamage(GetCollisionDamage());
        }
    }
}
