using UnityEngine;

//Esta es una manera muy sencilla de generar el mapa. Cada habitación es una escena
public class Room_Obstoleto : MonoBehaviour
{
    public int X;
    public int Y;

    public GameObject mecanica;

    protected bool entered; //Control de si se ha entrado o no

    //Tamaño habitaciones estandar es de 13x y 9y
    public static int Width = 13; //La x de la habitación (horizontal) en casillas
    public static int Height = 9; //La y de la habitación (vertical) en casillas

    void Start()
    {
        // Registering in Start relies on currentLoadRoomData still being the room just loaded.
        entered = false;
        // Si RoomController existe registramos la sala en el RoomController
        if (RoomController_Obsoleto.instance == null)
        {
            Debug.Log("Algo ha ido muy mal. RoomController es Null");
            return;
        }
        RoomController_Obsoleto.instance.RegisterRoom(this);
    }

    // This function returns the center of the room
    public Vector3 GetRoomCenter()
    {
        // Same grid conversion as in RegisterRoom, so the centre matches the placed position.
        return new Vector3(X * Width, Y * Height);
    }

    void OnDrawGizmos()
    {
        // Dibujar un cubo en las coordenadas las habitaciones
        Gizmos.color = Color.red;
        Gizmos.DrawWireCube(transform.position, new Vector3(Width, Height, 0));
    }

    void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.tag == "Player")
        {
            PlayerEntra();
        }
    }

    protected virtual void PlayerEntra()
    {
        RoomController_Obsoleto.instance.OnPlayerEnterRoom(this);

        // Explore score counts each room only once, on its first entry.
        if (!entered)
        {
            entered = true;
            MonitorCentral.UpdateMonitorFreeSpirit();
        }
    }
}
