using UnityEngine;

public class Projectil : MonoBehaviour
{
    public float speed = 10f;
    public float maxTime = 0.5f;
    [SerializeField] private float damage = 2f;
    [SerializeField] private float wallDamage = 1f;

    public GameObject destroyEffect;

    private void Start()
    {
        // The projectile is destroyed after maxTime seconds if it hits nothing.
        Invoke("DestroyProjectile", maxTime);

        Rigidbody2D rb = GetComponent<Rigidbody2D>();
        // It moves along local +x, and TransformVector includes scale, so a scaled projectile
        // flies faster.
        rb.velocity = transform.TransformVector(Vector2.right) * speed;
    }

    public void SetDamange(float value)
    {
        damage = value;
    }

    public float GetDamage()
    {
        return damage;
    }

    public void SetWallDamange(float value)
    {
        wallDamage = value;
    }

    public float GetWallDamage()
    {
        return wallDamage;
    }

    private void OnCollisionEnter2D(Collision2D collision)
    {
        // A hit on the player leaves the projectile alive; a hit on anything else destroys it.
        if (collision.gameObject.tag != "Player")
        {
            Destroy(gameObject);
        }
    }

    void DestroyProjectile()
    {
        Destroy(gameObject);
    }

    void OnDestroy()
    {
        // The effect spawns for hits and timeouts alike, but not while the scene unloads or the game
        // quits, when it would be left behind.
        if (!gameObject.scene.isLoaded) return;
        Instantiate(destroyEffect, transform.position, Quaternion.identity);
    }

}
