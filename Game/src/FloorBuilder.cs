using System.Collections.Generic;
using UnityEngine;

public class FloorBuilder {
    FloorGrid<RoomInjectable> rooms;

    // Construye un FloorGrid<RoomInjectable> que constituira un nivel
    public FloorGrid<RoomInjectable> BuildFloor(int maxX_floor, int maxY_floor, int floor) {
        // El primer nivel tiene una construccion fija
        if (floor == 1) {
            return BuildFloor1(maxX_floor, maxY_floor);
        }
        StrategyNumRooms strategyNumRooms = new StrategyNumRoomsLinealFreeSpirit();
        int numRooms = strategyNumRooms.GetNumRooms(floor);
        // [TEMPORALMENTE PUBLICO] Crea una estructura FloorGrid y la rellena con numRooms habitaciones.
        // El FloorGrid tiene como tipo generico "String" por lo que creara habitaciones vacias que tiene pocos atributos
        FloorGrid<string> roomsCrawled = DangeonCrawler.CrawlDangeon(maxX_floor, maxY_floor, numRooms);

        // A continuacion, se crea un TreeFloor a partir de un arbol BFS,
        // de esta manera el arbol BFS es un arbol "ordenado" en el que a cada nivel se encuntran
        // las habitaciones con la misma distancia a la habitacion "raiz" o habitacion "Start"
        TreeFloor<(int,int)> treeBFS = TreeFloor<string>.CreateBFSTree(roomsCrawled);

        // Lo utilizamos para reemplazar la estructura conectedNeighbours por una ordenada siguiendo el order BFS
        roomsCrawled.FillConectedDict(treeBFS);

        // Esta es la estructura de datos FloorGrid que vamos a empezar a utilizar para contruir el Nivel
        // Es una estructura que contiene un FloorGrid<RoomInjectable> que es un 2D array donde guardamos las habitaciones RoomInjectable
        // segun sus coordenadas y un dicccionario coordenada:[coordenadas_conectadas] guardando cuales con los numeros de las coordenadas
        // de cada habitacion que estan es conexion con una habitacion.
        rooms = new FloorGrid<RoomInjectable>(maxX_floor, maxY_floor);
        // The dictionary is a shallow copy, so the neighbour lists are shared with roomsCrawled.
        rooms.SetConectedNeighboursDict(roomsCrawled.GetConectedNeighboursDict());

        // Rellenamos la estructura rooms empezando con habitaciones vacias
        foreach((string,(int,int)) roomAndPos in roomsCrawled.GetAllElements()) {
            // Esto no colocara las habitaciones correctamente pero nos sirve para llevar el control de cuales hay que colocar
            rooms.Fill(roomAndPos.Item2, RoomFactory.CrearRoomVacia());
            
        }

        // Una vez con las habitaciones vacias ya podemos colocarlas
        PlaceRooms(rooms);

        // Con las habitaciones ya colocadas en el espacio necesario y que no se solapan, tenemos que colocar las habitaciones cerradas.
        // Esto es debido a que no todas ellas estan conectadas entre si en cuanto a la estructura rooms que es con la que Colocaremos las habitaciones cerradas
        ReplaceDoorsWithWalls(rooms);

        // Ahora, ya tenemos las habitaciones colocadas correctamente en el espacio y con las habitaciones cerradas necesarias.
        // Ahora unicamente nos falta por colocar los prefabs correspondientes en cada habitacion.

        // Primero, si guardamos en una lista todas las habitaciones de nuestra estructura rooms
        List <(RoomInjectable, (int,int))> listaRooms = rooms.GetAllElements();

        // El primer paso sera sacar de la lista la habitacion que representa la posicion 0,0 o la habitacion inicial del nivel
        listaRooms = CreateStartRoom(listaRooms);

        // Despues elegimos la habitacion de salida y la sacamos de la lista
        listaRooms = CreateExitRoom(listaRooms);

        // A continuacion colocamos los prefabs en las habitaciones restantes
        listaRooms = CreatePrefabs(listaRooms);
        return rooms;
    }

    // Construye el primer nivel, con un numero fijo de habitaciones y un prefab de cada tipo de usuario
    public FloorGrid<RoomInjectable> BuildFloor1(int maxX_floor, int maxY_floor) {
        // Eight rooms leave six after the start and exit are removed, one for each of the six user
        // types in CreatePrefabsFloor1.
        int numRooms = 8;
        FloorGrid<string> roomsCrawled = DangeonCrawler.CrawlDangeon(maxX_floor, maxY_floor, numRooms);

        TreeFloor<(int,int)> treeBFS = TreeFloor<string>.CreateBFSTree(roomsCrawled);
        roomsCrawled.FillConectedDict(treeBFS);

        rooms = new FloorGrid<RoomInjectable>(maxX_floor, maxY_floor);
        rooms.SetConectedNeighboursDict(roomsCrawled.GetConectedNeighboursDict());

        // Rellenamos la estructura rooms empezando con habitaciones vacias
        foreach((string,(int,int)) roomAndPos in roomsCrawled.GetAllElements()) {
            rooms.Fill(roomAndPos.Item2, RoomFactory.CrearRoomVacia());
        }

        PlaceRooms(rooms);
        ReplaceDoorsWithWalls(rooms);

        List <(RoomInjectable, (int,int))> listaRooms = rooms.GetAllElements();
        listaRooms = CreateStartRoom(listaRooms);
        listaRooms = CreateExitRoom(listaRooms);
        listaRooms = CreatePrefabsFloor1(listaRooms);
        return rooms;
    }

    /// <summary>
    /// Picks a random room among those with the fewest filled grid neighbours (1, then 2, then 3).
    /// Rooms with 4 neighbours are never candidates. Throws if every remaining room has 4
    /// neighbours or the list is empty.
    /// </summary>
    private List <(RoomInjectable, (int,int))> CreateExitRoom(List <(RoomInjectable, (int,int))> listaRooms) {
        // Agrupamos las habitaciones segun su numero de vecinos
        Dictionary<int, List <(RoomInjectable, (int,int))>> roomsPorVecinos = new Dictionary<int, List <(RoomInjectable, (int,int))>>() {
            {1, new List <(RoomInjectable, (int,int))>()},
            {2, new List <(RoomInjectable, (int,int))>()},
            {3, new List <(RoomInjectable, (int,int))>()},
            {4, new List <(RoomInjectable, (int,int))>()}
        };
        for(int i=0; i<listaRooms.Count; i++) {
            (int, int) coord = listaRooms[i].Item2;
            // Counts filled grid cells next to the room, not the connections in the BFS
            // dictionary, so a cell beside another counts even if no door joins them.
            int numVecinos = rooms.GetPositionNotNullNeigbours(coord).Count;
            if (numVecinos < 4) {
                roomsPorVecinos[numVecinos].Add(listaRooms[i]);
            }
        }

        // La salida se coloca en una habitacion al azar de entre las que tienen menos vecinos
        for(int numVecinos=1; numVecinos<4; numVecinos++) {
            List <(RoomInjectable, (int,int))> candidatas = roomsPorVecinos[numVecinos];
            int numCandidatas = candidatas.Count;
            if (numCandidatas != 0) {
                (RoomInjectable, (int,int)) elegida = candidatas[Random.Range(0, numCandidatas)];
                RoomInjectable room = elegida.Item1;
                GameObject exit = PrefabContainer.GetRandomPrefab(ResourcesEnum.exits);
                room.SetPrefabs(new List<GameObject>() { exit });
                // The exit room gets only the exit prefab and is removed so CreatePrefabs does not
                // overwrite it.
                listaRooms.Remove(elegida);
                return listaRooms;
            }
        }
        throw new System.Exception("ERROR en FloorBuilder en CreateExitRoom. Ha habido un problema con encontrar la habitacion correcta.");
    }

    /// <summary>
    /// Removes the (0,0) room so it keeps its empty prefab list. Throws if the grid has no room at
    /// (0,0).
    /// </summary>
    private List <(RoomInjectable, (int,int))> CreateStartRoom(List <(RoomInjectable, (int,int))> listaRooms) {
        for(int i=0; i<listaRooms.Count; i++) {
            (int, int) coord = listaRooms[i].Item2;
            if(coord.Equals((0,0))) {
                listaRooms.RemoveAt(i);
                return listaRooms;
            }
        }
        throw new System.Exception("ERROR en FloorBuilder en CreateStartRoom. No se ha encontrado la habitacion con posicion (0,0)");
    }

    /// <summary>
    /// Expects ChooseNUsers to return at least listaRooms.Count users; entry i goes to room i in
    /// grid scan order.
    /// </summary>
    private List <(RoomInjectable, (int,int))> CreatePrefabs(List <(RoomInjectable, (int,int))> listaRooms) {
        StrategyDecisionMechanic strategy = new StrategyDecisionMechanicSoftMax();
        List<Users> nUsersOrderedByProbabilities = strategy.ChooseNUsers(MonitorCentral.GetScoreArray(), listaRooms.Count);

        // Each room gets two prefabs, the user's content and the user's cover.
        for(int i=0; i<listaRooms.Count; i++) {
            RoomInjectable room = listaRooms[i].Item1;
            Users currentUser = nUsersOrderedByProbabilities[i];

            GameObject[] prefabs = new GameObject[2] {
                PrefabContainer.GetPrefabForUser(currentUser),
                PrefabContainer.GetCoverForUser(currentUser)
            };
            room.SetPrefabs(new List<GameObject>(prefabs));
        }
        return listaRooms;
    }

    /// <summary>
    /// Only valid for up to six rooms; a seventh index goes past the users list and throws.
    /// </summary>
    private List <(RoomInjectable, (int,int))> CreatePrefabsFloor1(List <(RoomInjectable, (int,int))> listaRooms) {
        // En el primer nivel hay una habitacion para cada tipo de usuario
        List<Users> users = new List<Users>(new Users[] {
            Users.achiever, Users.disruptor, Users.free_spirit, Users.philantropist, Users.player, Users.socializer
        });

        for(int i=0; i<listaRooms.Count; i++) {
            RoomInjectable room = listaRooms[i].Item1;
            Users currentUser = users[i];

            GameObject[] prefabs = new GameObject[2] {
                PrefabContainer.GetPrefabForUser(currentUser),
                PrefabContainer.GetCoverForUser(currentUser)
            };
            room.SetPrefabs(new List<GameObject>(prefabs));
        }
        return listaRooms;
    }

    public void PlaceRooms(FloorGrid<RoomInjectable> rooms) {
        List <(RoomInjectable, (int,int))> listaRooms = rooms.GetAllElements();
        foreach((RoomInjectable, (int,int)) tupla in listaRooms) {
            RoomInjectable room = tupla.Item1;
            int x = tupla.Item2.Item1;
            int y = tupla.Item2.Item2;
            
            // Offsets by room size times grid position, so all rooms must share one Width and
            // Height to tile without overlap. It adds to the current position, so calling it twice
            // moves rooms twice.
            room.gameObject.transform.position += new Vector3(room.Width * x, room.Height * y, 0);
        }
    }

    /// <summary>
    /// Closes every door whose cardinal neighbour is not in the room's connected list, including
    /// neighbours that hold a room but are not linked in the BFS tree.
    /// </summary>
    public void ReplaceDoorsWithWalls(FloorGrid<RoomInjectable> rooms) {
        List <(RoomInjectable, (int,int))> listaRooms = rooms.GetAllElements();
        foreach((RoomInjectable, (int,int)) tupla in listaRooms) {
            RoomInjectable room = tupla.Item1;
            (int, int) coordPadre = tupla.Item2;
            // Los vecinos no conectados son aquellos que no pertencen a cninguno de los 4 puntos cardinales de la habitacion y por tanto estan cerrados
            List<(int, int)> vecinosNoConectados = rooms.GetNonConectedNeighbours(coordPadre);
            foreach((int, int) coord in vecinosNoConectados) {
                (int, int) resta = (coord.Item1 - coordPadre.Item1, coord.Item2 - coordPadre.Item2);
                if (resta.Equals((0, 1)))
                    room.ReplaceDoor(Directions.top);
                else if (resta.Equals((0, -1)))
                    room.ReplaceDoor(Directions.bott);
                else if (resta.Equals((1, 0)))
                    room.ReplaceDoor(Directions.right);
                else if (resta.Equals((-1, 0)))
                    room.ReplaceDoor(Directions.left);
            }
        }
    }

    /// <summary>
    /// Closes only doors facing empty in-bounds cells; doors facing the grid border are not closed
    /// here.
    /// </summary>
    public void OldReplaceDoorsWithWalls(FloorGrid<RoomInjectable> rooms) {
        List <(RoomInjectable, (int,int))> listaRooms = rooms.GetAllElements();
        foreach((RoomInjectable, (int,int)) tupla in listaRooms) {
            RoomInjectable room = tupla.Item1;
            (int, int) coordPadre = tupla.Item2;
            List<(int, int)> vecinosNulos = rooms.GetPositionNullNeigbours(coordPadre);
            foreach((int, int) coord in vecinosNulos) {
                (int, int) resta = (coord.Item1 - coordPadre.Item1, coord.Item2 - coordPadre.Item2);
                if (resta.Equals((0, 1)))
                    room.ReplaceDoor(Directions.top);
                else if (resta.Equals((0, -1)))
                    room.ReplaceDoor(Directions.bott);
                else if (resta.Equals((1, 0)))
                    room.ReplaceDoor(Directions.right);
                else if (resta.Equals((-1, 0)))
                    room.ReplaceDoor(Directions.left);
            }
        }
    }
}
