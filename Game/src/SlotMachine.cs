using UnityEngine;

public class SlotMachine : MonoBehaviour
{
    //Contador del número de veces que el jugador la usa
    public int gamesPlayed;
    /// <summary>
    /// Static, so it counts games on every slot machine and persists across scene reloads.
    /// </summary>
    public static int totalGamesPlayed = 0;
    //Probabilidad de "ganar"
    public float prob;

    public int GetTotalGamesPlayed()
    {
        return totalGamesPlayed;
    }

    private void OnCollisionEnter2D(Collision2D col)
    {
        if (col.collider.tag == "Player")
        {
            Player player = col.collider.gameObject.GetComponent<Player>();
            // A game costs 1 coin and is only played if the coin could be paid.
            if (player.UseCoins(1))
            {
                PlayGame(player);
            }
            else Debug.Log("¡No te quedan monedas!");
        }
    }

    private void Awake()
    {
        gamesPlayed = 0;
        // Probability is forced to 0.5 here, overriding any value set in the inspector.
        prob = 0.5f;
    }

    // Cuando el jugador use la máquina
    private void PlayGame(Player player)
    {
        //contador ++
        gamesPlayed++;
        totalGamesPlayed++;
        // On a win the player gets 2 coins back, a net gain of 1 for the coin spent.
        if (Random.value < prob)
        {
            //Ha ganado!!!
            Debug.Log("Has ganado!");
            player.AddCoins(2);
        }
        else
        {
            Debug.Log("Prueba otra vez");

        }
        // The player score goes up per game, whether won or lost.
        MonitorCentral.UpdateMonitorPlayer();
    }
}
