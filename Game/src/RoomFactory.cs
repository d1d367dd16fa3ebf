/*
 * Creates an empty room: a new "Room" GameObject with a RoomInjectable holding no prefabs.
 */
using System.Collections.Generic;
using UnityEngine;

public static class RoomFactory {
    public static RoomInjectable CrearRoomVacia() {
        GameObject goRoom = new GameObject("Room");
        RoomInjectable room = goRoom.AddComponent<RoomInjectable>();
        room.SetPrefabs(new List<GameObject>());
        return room;
    }
}
