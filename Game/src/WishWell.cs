using UnityEngine;

public class WishWell : MonoBehaviour
{
    public static int coins;

    private void Awake()
    {
        // The static total resets whenever any well wakes, so several wells share and reset one
        // counter.
        coins = 0;
    }

    private void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.collider.tag == "Player")
        {
            Player player = collision.collider.gameObject.GetComponent<Player>();

            // Each touch with coins left donates exactly one coin.
            if (player.UseCoins(1))
            {
                AddCoins(1);
            }
            else Debug.Log("¡No te quedan monedas!");
            
        }
    }

    // Cuando el jugador interactúe con el NPC, le da una moneda de oro.
    private void AddCoins(int numCoins)
    {
        //NumCoins ++
        coins ++;
        MonitorCentral.UpdateMonitorPhilantropist();

    }
}
