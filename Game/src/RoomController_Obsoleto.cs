/*
 * Builds a floor out of separate scenes: rooms are queued by name and grid cell, loaded one at a
 * time as additive scenes, and placed on the grid when each loaded room reports back through
 * RegisterRoom.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

//Versión de RoomController sin la clase del Floor que se encarga de instanciar
//todo sin tener que cargar más escenas
public class RoomInfo
{
    public string name;
    public int X;
    public int Y;
}

public class RoomController_Obsoleto : MonoBehaviour
{
    public static RoomController_Obsoleto instance;

    string currentWorldName = "P0_";

    RoomInfo currentLoadRoomData;
    /// <summary>
    /// Rooms wait here until the previous one has registered.
    /// </summary>
    Queue<RoomInfo> loadRoomQueue = new Queue<RoomInfo>();
    public List<Room_Obstoleto> loadedRooms = new List<Room_Obstoleto>();

    bool isLoadingRoom = false;

    Room_Obstoleto currRoom;

    void Awake()
    {
        instance = this;
    }

    // Start is called before the first frame update
    void Start()
    {
        LoadRoom("Start", 0, 0);
        LoadRoom("Empty", 1, 0);
        LoadRoom("Empty", -1, 0);
        LoadRoom("WishWell", 0, 1);
        LoadRoom("Empty", 0, -1);
        LoadRoom("Casino", 1, 1);
        LoadRoom("Challenge", -1, 1);
        LoadRoom("NPC", -1, -1);
    }

    // Update is called once per frame
    void Update()
    {
        UpdateRoomQueue();
    }

    /// <summary>
    /// Starts at most one load per frame, and none while a room is still loading.
    /// </summary>
    void UpdateRoomQueue()
    {
        if (isLoadingRoom || loadRoomQueue.Count == 0)
            return; //Si está cargando o no quedan rooms
        currentLoadRoomData = loadRoomQueue.Dequeue();
        isLoadingRoom = true;
        StartCoroutine(LoadRoomRoutine(currentLoadRoomData));
    }

    public void LoadRoom(string name, int x, int y)
    {
        // Checks the grid cell against rooms already registered.
        if (IsRoomLoaded(x, y)) return;

        RoomInfo newRoomData = new RoomInfo();
        newRoomData.name = name;
        newRoomData.X = x;
        newRoomData.Y = y;

        loadRoomQueue.Enqueue(newRoomData);
    }

    IEnumerator LoadRoomRoutine(RoomInfo info)
    {
        // With the "P0_" prefix, "Casino" loads the scene P0_Casino.
        string roomName = currentWorldName + info.name;

        AsyncOperation loadRoom = SceneManager.LoadSceneAsync(roomName, LoadSceneMode.Additive);

        // Only waits for the load; the loading flag is cleared later by RegisterRoom.
        while (loadRoom.isDone == false)
        {
            yield return null;
        }
    }

    public void RegisterRoom(Room_Obstoleto room)
    {
        // Uses the cell of the room currently loading; cell (1, 1) with a 13 by 9 room lands at
        // (13, 9, 0).
        room.transform.position = new Vector3(currentLoadRoomData.X * Room_Obstoleto.Width, currentLoadRoomData.Y * Room_Obstoleto.Height, 0);
        room.X = currentLoadRoomData.X;
        room.Y = currentLoadRoomData.Y;
        // For that cell the object is named "P0_-Casino 1, 1".
        room.name = currentWorldName + "-" + currentLoadRoomData.name + " " + room.X + ", " + room.Y;
        room.transform.parent = transform;

        // Clearing the flag lets the next queued room start on the following Update.
        isLoadingRoom = false;
        loadedRooms.Add(room);
    }

    public bool IsRoomLoaded(int x, int y)
    {
        return loadedRooms.Find(item => item.X == x && item.Y == y) != null;
    }

    public void OnPlayerEnterRoom(Room_Obstoleto room)
    {
        currRoom = room;
    }
}
