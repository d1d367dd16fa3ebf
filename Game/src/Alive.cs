using UnityEngine;

/// <summary>
/// Idea de este script: 
/// Un objeto vivo (enemigo o jugador que se pueden atacar, tiene vida
/// y puede morir). Se encarga de gestionar su vida y comunicarse con la interfaz
/// </summary>


[RequireComponent(typeof(BoxCollider2D))]
public abstract class Alive : MonoBehaviour
{
    public float maxHealth;
    public float health;
    public BoxCollider2D bc;

    public virtual void Start()
    {
        health = maxHealth;
        bc = GetComponent<BoxCollider2D>();
    }

    public virtual void TakeDamage(float value)
    {
        // Die runs once, on the hit that takes health from above zero to zero or below.
        bool wasAlive = health > 0;
        health -= value; //Resta vida cuando le pasas el daño
        if (wasAlive && health <= 0)
        {
            Die();
        }
    }

    public abstract void Die();
}
