/*
 * Builds a room out of tiles at runtime. Awake loads the prefab lists, sizes the trigger collider
 * and creates a Holder child. It then lays outer walls around the border, with a door at the
 * middle of each side and a floor tile under every cell, and scatters random interior walls. Start
 * places the prefabs handed over by SetPrefabs, so that call must come after Awake and before
 * Start. ReplaceDoor swaps a side's door for an outer wall using the border tiles kept in a
 * dictionary. The player's entry through the trigger moves the camera, and the first entry updates
 * the free spirit monitor.
 */
using System.Collections.Generic;
using UnityEngine;

[RequireComponent(typeof(BoxCollider2D))]
public class RoomInjectable : MonoBehaviour
{
    /// <summary>
    /// Floor number read in Awake; it picks the tint given to every tile sprite.
    /// </summary>
    private int floor;

    /// <summary>
    /// Room size in tile units. Border cells run from 0 to Width and 0 to Height inclusive, so the
    /// default 18 by 10 gives a 19 by 11 grid of cells. Changing these after Awake does not rebuild
    /// the tiles.
    /// </summary>
    public int Width = 18;
    public int Height = 10;

    public int X;
    public int Y;

    /// <summary>
    /// Set on the first player entry, so the free spirit monitor counts each room once.
    /// </summary>
    protected bool entered;
    private BoxCollider2D boxcollider;
    private Transform holder;
    private GameObject door;

    //prefabs
    private List<GameObject> listOuterWalls;
    private List<GameObject> listFloorTiles;
    private List<GameObject> listWalls;
    /// <summary>
    /// Border tiles keyed by grid coordinate. ReplaceDoor finds doors here, and Add throws if a
    /// coordinate is registered twice.
    /// </summary>
    private Dictionary<(int, int), GameObject> tiles;
    /// <summary>
    /// Door coordinates in creation order; ReplaceDoor takes the first one lying on the requested
    /// side.
    /// </summary>
    private List<(int, int)> doorPositions;

    /// <summary>
    /// Prefabs placed at the room centre in Start; they must be set through SetPrefabs before Start
    /// runs.
    /// </summary>
    private List<GameObject> prefabs;
    public void SetPrefabs(List<GameObject> listPrefabs)
    {
        prefabs = listPrefabs;
    }
    public void SetXY((int, int) coord)
    {
        X = coord.Item1;
        Y = coord.Item2;
    }

    private void Awake()
    {
        listOuterWalls = PrefabContainer.GetListPrefabs(ResourcesEnum.outerWalls);
        door = PrefabContainer.GetFirstPrefab(ResourcesEnum.doors);
        listFloorTiles = PrefabContainer.GetListPrefabs(ResourcesEnum.floorBackground);
        listWalls = PrefabContainer.GetListPrefabs(ResourcesEnum.walls);


        entered = false;
        boxcollider = gameObject.GetComponent<BoxCollider2D>();
        // Shrinking by 0.3 makes the default trigger 17.7 by 9.7, slightly smaller than the 18 by
        // 10 span between the border tile centres.
        float withOffset = 0.3f;
        boxcollider.size = new Vector2(Width - withOffset, Height - withOffset);
        boxcollider.isTrigger = true;
        tiles = new Dictionary<(int, int), GameObject>();
        doorPositions = new List<(int, int)>();

        // Every tile and prefab is parented to this Holder at the room's local origin, so all of
        // them move with the room.
        holder = new GameObject("Holder").transform;
        holder.SetParent(gameObject.transform);
        holder.localPosition = new Vector3(0f, 0f, 0f);

        // RoomController.Instance must already exist when this room wakes.
        floor = RoomController.Instance.floorNum;

        CreateOuterWallsAndDoors();
        CreateRandomWalls();
    }

    void Start()
    {
        // Deferred to Start, so a caller can pass prefabs with SetPrefabs after Awake has built
        // the tiles.
        CreatePrefabs();
    }

    private void CreatePrefabs()
    {
        // If SetPrefabs never ran, prefabs is null and reading Count throws; an empty list only
        // writes a log entry.
        if(prefabs.Count > 0)
        {
            foreach(GameObject p in prefabs)
            {
                InstantiatePrefabInRoom(p, new Vector3(0f, 0f, 0f));
            }
        }
        else
        {
            Debug.Log("No hay prefabs que instanciar");
        }
    }

    private void CreateOuterWallsAndDoors()
    {
        string st;
        for (int x = 0; x <= Width; x++)
        {
            for (int y = 0; y <= Height; y++)
            {
                // Only border cells get a wall or a door, but every cell, the border included,
                // also gets a floor tile.
                if(x == 0 || x == Width || y == 0 || y == Height)
                {
                    st = "OuterWall";
                    // A border cell on the middle column or row becomes a door. With Width 18 and
                    // Height 10, doors sit at x = 9 on the top and bottom rows and at y = 5 on the
                    // left and right columns, four doors in all.
                    if (x == Width / 2 || y == Height / 2)
                    { 
                        st = "Door"; 
                    }
                    InstantiateAndRegisterTileInRoom((x, y), st);
                }
                InstantiateBackgroundTileInRoom((x, y));
            }
        }
    }

    private void CreateRandomWalls()
    {
        // Interior cells get a wall with probability 0.2, except cells within space of the middle
        // column or row. With the defaults, columns 8 to 10 and rows 4 to 6 stay clear, which
        // leaves a cross of open corridors between the four doors.
        int space = 1;
        float probWalls = 0.2f;

        for (int x = 1; x < Width; x++)
        {
            for (int y = 1; y < Height; y++)
            {
                if(x < Width/2 - space || x > Width/2 + space)
                {
                    if(y < Height/2 - space || y > Height/2 + space)
                    {
                        if(UnityEngine.Random.Range(0f, 1f) < probWalls)
                        {
                            InstantiateWallTileInRoom((x, y));
                        }
                    }
                }
            }
        }
    }
    //aqui se instanicia wallTile random
    public void InstantiateWallTileInRoom((int, int) coord)
    {
        (int x, int y) = coord;
        // The int overload of Random.Range excludes the upper bound, so any index of the list can
        // be drawn; an empty list makes this index throw.
        GameObject type = listWalls[UnityEngine.Random.Range(0, listWalls.Count)];
        SetSpriteRendererColor(InstantiatePrefabInRoom(type, XYtoVector3(x, y)));
    }

    public void InstantiateBackgroundTileInRoom((int, int) coord)
    {
        (int x, int y) = coord;
        GameObject type = listFloorTiles[UnityEngine.Random.Range(0, listFloorTiles.Count)];
        SetSpriteRendererColor(InstantiatePrefabInRoom(type, XYtoVector3(x, y)));
    }

    public void InstantiateAndRegisterTileInRoom((int, int) coord, string type)
    {
        (int x, int y) = coord;
        GameObject trueType;
        // Only the strings "OuterWall" and "Door" are accepted; any other string throws.
        if (type.Equals("OuterWall"))
        {
            trueType = listOuterWalls[UnityEngine.Random.Range(0, listOuterWalls.Count)];
        }
        else if (type.Equals("Door"))
        {
            trueType = door;
        }
        else
        {
            throw new System.Exception("ERROR: INVALID type of TILE IN RoomInjectable InstantiateTileInRoom()");
        }
        GameObject instanceTile = SetSpriteRendererColor(InstantiatePrefabInRoom(trueType, XYtoVector3(x, y)));
        tiles.Add((x,y), instanceTile);
        if (type.Equals("Door"))
        {
            doorPositions.Add(coord);
        }
    }

    public void ReplaceDoor(Directions direction)
    {

        (int,int) coordToReplace = (0, 0);
        bool found = false;
        // Takes the first door on the requested side. If that side has no door, only a log entry
        // results.
        foreach((int x, int y) in doorPositions)
        {
            if (IsThisWall((x, y), direction))
            {
                found = true;
                coordToReplace = (x, y);
                break;
            }
        }
        if (!found)
        {
            Debug.Log("ERROR ROOM INJECTABLE: SE HA QUERIDO BORRAR UNA PUERTA QUE NO EXISTÍA.");
        }
        else
        {
            // The key must be removed first, because InstantiateAndRegisterTileInRoom adds the
            // same coordinate again and Dictionary.Add throws on a duplicate. The coordinate stays
            // in doorPositions, so a repeat call for that side finds it again and swaps in a new
            // outer wall.
            GameObject toDestroy = tiles[coordToReplace];
            tiles.Remove(coordToReplace);
            Destroy(toDestroy);
            InstantiateAndRegisterTileInRoom(coordToReplace, "OuterWall");
        }
    }

    /// <summary>
    /// Tests a coordinate against one side. Corners match two sides; for example, (0, 0) is both
    /// bott and left.
    /// </summary>
    public bool IsThisWall((int,int) coord, Directions dir)
    {
        switch (dir)
        {
            case Directions.top:
                return IsTopWall(coord);
            case Directions.bott:
                return IsBottWall(coord);
            case Directions.left:
                return IsLeftWall(coord);
            case Directions.right:
                return IsRightWall(coord);
            default:
                return false;
        }
    }
    public bool IsTopWall((int, int) coord)
    {
        int y = coord.Item2;
        return y == Height ;
    }

    public bool IsBottWall((int, int) coord)
    {
        int y = coord.Item2;
        return y == 0;
    }
    public bool IsLeftWall((int,int) coord)
    {
        int x = coord.Item1;
        return x == 0;
    }
    
    public bool IsRightWall((int, int) coord)
    {
        int x = coord.Item1;
        return x == Width;
    }


    /// <summary>
    /// Instantiates at the world origin, then parents the object to Holder and sets its
    /// localPosition, so position is relative to the room centre.
    /// </summary>
    public GameObject InstantiatePrefabInRoom(GameObject toInstantiate, Vector3 position)
    {
        GameObject instance = Instantiate(toInstantiate, new Vector3(0f, 0f, 0f), Quaternion.identity);
        instance.transform.SetParent(holder);
        instance.transform.localPosition = position;
        return instance;
    }
    private GameObject SetSpriteRendererColor(GameObject instance)
    {
        // Tints only objects that have a SpriteRenderer on their root; others are returned
        // unchanged.
        SpriteRenderer sp = instance.GetComponent<SpriteRenderer>();
        if (sp != null)
        {
            sp.color = ColorContainer.Instance.GetFloorColor(floor);
        }
        return instance;
    }
    public Vector3 XYtoVector3(int x, int y)
    {
        // Centres the grid on the room. With 18 by 10, cell (0, 0) maps to (-9, -5) and cell (18,
        // 10) maps to (9, 5).
        Vector3 origin = -new Vector3(Width / 2f, Height / 2f, 0f);
        return origin + new Vector3(x, y, 0f);
    }

    public Vector3 GetRoomCenter()
    {
        return transform.position;
    }

    void OnDrawGizmos()
    {
        Gizmos.color = Color.red;
        Gizmos.DrawWireCube(transform.position, new Vector3(Width, Height, 0f));
    }
    void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.tag == "Player")
        {
            PlayerEntra();
        }
    }

    /// <summary>
    /// The camera re-centres on every entry, but the monitor is updated only on the first one.
    /// Overrides should call the base method to keep both.
    /// </summary>
    protected virtual void PlayerEntra()
    {
        CameraController.Instance.SetCameraTargetPosition(GetRoomCenter());

        if (!entered)
        {
            entered = true;
            MonitorCentral.UpdateMonitorFreeSpirit();
        }
    }
}
