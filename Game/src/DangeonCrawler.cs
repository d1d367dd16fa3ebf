using System.Collections.Generic;

public static class DangeonCrawler {
    // [TEMPORALMENTE PUBLICO] Crea una estructura FloorGrid y la rellena con numRooms habitaciones, a continuacion devuelve el FloorGrid con dichas habitaciones ubicadas
    public static FloorGrid<string> CrawlDangeon(int maxX_floor, int maxY_floor, int numRooms) {
        // creamos la estructura FloorGrid que se devolvera
        FloorGrid<string> rooms = new FloorGrid<string>(maxX_floor, maxY_floor);

        (int, int) currentPosition = (0,0);
        // The start room is always at position (0,0), which CreateStartRoom relies on.
        rooms.Fill(currentPosition, "Start");

        // GetAllElements scans the whole grid each step; the count only grows when the walk
        // reaches an empty cell.
        while(rooms.GetAllElements().Count < numRooms) {
            List<(int,int)> vecinos = rooms.GetPositionNeigbours(currentPosition);
            currentPosition = vecinos[UnityEngine.Random.Range(0, vecinos.Count)];
            if (rooms.GetElement(currentPosition) == null) {
                rooms.Fill(currentPosition, "Room");
            }
        }
        return rooms;
    }
}
