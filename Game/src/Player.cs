using UnityEngine;

/*
 *  Componente player. Aquí pondremos todo lo relativo al comportamiento del personaje. Vida, velocidad, movimiento...
 *  va asociado a su prefab. No podrá haber instancias múltiples
 */

public class Player : Alive
{
    public float speed = 10f;
    /// <summary>
    /// The player starts each run with 5 coins.
    /// </summary>
    private int coins = 5;
    Rigidbody2D rb;
    SpriteRenderer sprite;
    Vector2 inputDirection; //Input que recibe

    bool stop = false; //Control de si debe pararse o no

    public override void Start()
    {
        base.Start();

        rb = gameObject.GetComponent<Rigidbody2D>();
        sprite = GetComponent<SpriteRenderer>();
        inputDirection = new Vector2(0, 0);

        //Preparamos la UI
        UIManager.Instance.SetMaxHealth(maxHealth);
        UIManager.Instance.SetHealth(health);
        UIManager.Instance.UpdateCoins(coins);
    }

    void Update()
    {
        //Gestion input direccion player
        inputDirection = new Vector2(Input.GetAxisRaw("Horizontal"), Input.GetAxisRaw("Vertical")).normalized;

        //Si debe detenerse por qualquier motivo, se pone toda la velocidad a 0
        if (stop)
        {
            // The stop request lasts one frame only; input resumes on the next Update.
            inputDirection = new Vector2(0, 0);
            rb.velocity = new Vector2(0, 0);
            stop = false;
        }
    }

    private void FixedUpdate()
    {
        // Velocity is overwritten every physics step, so external pushes do not persist.
        rb.velocity = inputDirection * speed; //Movemos el personaje
    }

    public void StopPlayer()
    {
        stop = true;
    }

    public override void TakeDamage(float damage)
    {
        // The UI is updated before the base call so it shows the new health even if Die then runs.
        float newHealth = health - damage;
        //Lo pasamos a la interfaz también
        UIManager.Instance.SetHealth(newHealth);
        base.TakeDamage(damage);
    }

    public override void Die()
    {
        Debug.Log("Has muerto");
        //Lo deactivamos de la escena
        enabled = false;
        //Activamos la UI correspondiente a que hemos perdido
        UIManager.Instance.ShowDeadCover(RoomController.Instance.floorNum);
    }

    public void SetCoins(int value)
    {
        // Negative coin counts throw, so callers must check first, as UseCoins does.
        if(value < 0)
        {
            throw new System.Exception("ERROR in Player SetCoins(): Coins cant be negative.");
        }
        coins = value;
        UIManager.Instance.UpdateCoins(coins);
    }

    public bool UseCoins(int numCoins)
    {
        // Allows spending down to exactly zero coins.
        if (coins - numCoins < 0)
        {
            return false;
        }
        else
        {
            SetCoins(coins - numCoins);
            return true;
        }
    }

    public void AddCoins(int numCoins)
    {
        SetCoins(coins + numCoins);
    }

    public void FlipWithWeapon(bool left)
    {
        sprite.flipX = left;
    }
}
