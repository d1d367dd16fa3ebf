/*
 * Touching this trigger with an object tagged Player moves the game on to the next floor.
 */
using UnityEngine;

public class Exit : MonoBehaviour
{
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.tag == "Player")
        {
            //Pasar al siguiente piso
            RoomController.Instance.LoadNextFloor();
            
        }
    }
}
