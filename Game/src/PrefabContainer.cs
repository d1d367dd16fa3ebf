using System.Collections.Generic;
using UnityEngine;

/*
 * Collection of (partial) methods to load and wrangle prefabs from specific files for specific floors
 */

public static class PrefabContainer
{

    const string basePath = "Prefabs/FloorPrefabs/Floor";

    //Dictionaries to correlate users with covers
    static Dictionary<Users, GameObject> usersToCovers;

    static Dictionary<ResourcesEnum, List<GameObject>> enumToListPrefabs;
    static Dictionary<Users, List<GameObject>> usersToListPrefabs;

    //Main lists of prefabs that will be chosen randomly
    static List<GameObject> freeSpirit;
    static List<GameObject> player;
    static List<GameObject> disruptor;
    static List<GameObject> achiever;
    static List<GameObject> socializer;
    static List<GameObject> philantropist;
    static List<GameObject> enemies;
    static List<GameObject> weapons;
    static List<GameObject> floorBackground;
    static List<GameObject> outerWalls;
    static List<GameObject> walls;
    static List<GameObject> doors;
    static List<GameObject> exits;

    //It also updates both Dictionaries
    static void UpdateDict()
    {
        enumToListPrefabs = new Dictionary<ResourcesEnum, List<GameObject>>
        {
            { ResourcesEnum.freeSpirit, freeSpirit },
            { ResourcesEnum.player, player },
            { ResourcesEnum.disruptor, disruptor },
            { ResourcesEnum.achiever, achiever },
            { ResourcesEnum.socializer, socializer },
            { ResourcesEnum.philantropist, philantropist },
            { ResourcesEnum.enemies, enemies },
            { ResourcesEnum.weapons, weapons },
            { ResourcesEnum.floorBackground, floorBackground },
            { ResourcesEnum.outerWalls, outerWalls },
            { ResourcesEnum.walls, walls },
            { ResourcesEnum.doors, doors },
            { ResourcesEnum.exits, exits }
        };

        usersToListPrefabs = new Dictionary<Users, List<GameObject>>
        {
            { Users.free_spirit, freeSpirit },
            { Users.player, player },
            { Users.disruptor, disruptor },
            { Users.achiever, achiever },
            { Users.socializer, socializer },
            { Users.philantropist, philantropist },
        };
    }

    //Loads all prefabs for said floor and fills main lists
    public static void LoadPrefabsForFloor(int floor)
    {
        // Floors are read from folders named by number, e.g. floor 2 from
        // Prefabs/FloorPrefabs/Floor2.
        string floorFolder = basePath + floor.ToString();

        // Resources works in the editor and in builds alike; a floor folder that holds nothing
        // counts as missing.
        if (Resources.LoadAll<GameObject>(floorFolder).Length == 0)
        {
            throw new System.Exception("ERROR en PrefabContainer en LoadPrefabsForFloor. El directorio no existe.");
        }
        //General
        string path = floorFolder + "/General/Enemies";
        string pathWeapons = floorFolder + "/General/Weapons";
        //Tiles
        string pathFloorBackground = floorFolder + "/Tiles/FloorBackground";
        string pathOuterWalls = floorFolder + "/Tiles/OuterWalls";
        string pathWalls = floorFolder + "/Tiles/Walls";
        string pathDoors = floorFolder + "/Tiles/Doors";
        string pathExits = floorFolder + "/Tiles/Exits";
        //User prefabs
        string userPrefabsFolder = floorFolder + "/UserPrefabs";
        string pathAchiever = userPrefabsFolder + "/Achiever";
        string pathDisruptor = userPrefabsFolder + "/Disruptor";
        string pathFreeSpirit = userPrefabsFolder + "/FreeSpirit";
        string pathPhilantropist = userPrefabsFolder + "/Philantropist";
        string pathPlayer = userPrefabsFolder + "/Player";
        string pathSocializer = userPrefabsFolder + "/Socializer";
        //UserVisualizationCovers
        string userVisualCoversFolder = floorFolder + "/UserVisualizationCovers";
        string pathUVCAchiever = userVisualCoversFolder + "/UVC_Achiever Variant";
        string pathUVCDisruptor = userVisualCoversFolder + "/UVC_Disruptor Variant";
        string pathUVCFreeSpirit = userVisualCoversFolder + "/UVC_FreeSpirit Variant";
        string pathUVCPhilantropist = userVisualCoversFolder + "/UVC_Philantropist Variant";
        string pathUVCPlayer = userVisualCoversFolder + "/UVC_Player Variant";
        string pathUVCSocializer = userVisualCoversFolder + "/UVC_Socializer Variant";

        // LoadAll returns an empty array for a missing folder, which makes the first-item and
        // random getters throw later.
        enemies = new List<GameObject>(Resources.LoadAll<GameObject>(path));
        weapons = new List<GameObject>(Resources.LoadAll<GameObject>(pathWeapons));
        floorBackground = new List<GameObject>(Resources.LoadAll<GameObject>(pathFloorBackground));
        outerWalls = new List<GameObject>(Resources.LoadAll<GameObject>(pathOuterWalls));
        walls = new List<GameObject>(Resources.LoadAll<GameObject>(pathWalls));
        doors = new List<GameObject>(Resources.LoadAll<GameObject>(pathDoors));
        exits = new List<GameObject>(Resources.LoadAll<GameObject>(pathExits));
        achiever = new List<GameObject>(Resources.LoadAll<GameObject>(pathAchiever));
        disruptor = new List<GameObject>(Resources.LoadAll<GameObject>(pathDisruptor));
        freeSpirit = new List<GameObject>(Resources.LoadAll<GameObject>(pathFreeSpirit));
        philantropist = new List<GameObject>(Resources.LoadAll<GameObject>(pathPhilantropist));
        player = new List<GameObject>(Resources.LoadAll<GameObject>(pathPlayer));
        socializer = new List<GameObject>(Resources.LoadAll<GameObject>(pathSocializer));

        //Cargamos en el diccionario los covers
        if (usersToCovers == null)
        {
            GameObject achieverCover = Resources.Load<GameObject>(pathUVCAchiever);
            GameObject disruptorCover = Resources.Load<GameObject>(pathUVCDisruptor);
            GameObject freeSpiritCover = Resources.Load<GameObject>(pathUVCFreeSpirit);
            GameObject philantropistCover = Resources.Load<GameObject>(pathUVCPhilantropist);
            GameObject playerCover = Resources.Load<GameObject>(pathUVCPlayer);
            GameObject socializerCover = Resources.Load<GameObject>(pathUVCSocializer);

            usersToCovers = new Dictionary<Users, GameObject>
            {
                { Users.achiever, achieverCover },
                { Users.disruptor, disruptorCover },
                { Users.free_spirit, freeSpiritCover },
                { Users.philantropist, philantropistCover },
                { Users.player, playerCover },
                { Users.socializer, socializerCover }
            };
        }
        //El diccionario lo actualizamos cada vez
        UpdateDict();
    }

    //Devuelve el cover del usuario dado
    public static GameObject GetCoverForUser(Users user)
    {
        return usersToCovers[user];
    }

    //Returns the first prefab object for a given user, in a list
    public static List<GameObject> GetPrefabsForUser(Users user)
    {
        List<GameObject> list = GetListPrefabsForUser(user);

        List<GameObject> result = new List<GameObject>();
        // Always returns the first prefab only, and throws if the user's folder is empty.
        result.Add(list[0]);
        return result;
    }

    //Returns a random prefab object for a given user
    public static GameObject GetPrefabForUser(Users user)
    {
        List<GameObject> list = GetListPrefabsForUser(user);

        // Random.Range with an int upper bound excludes it, so every index in the list can come
        // out.
        return list[Random.Range(0, list.Count)];
    }

    //Devuelve una lista de prefabs del enum type dado
    public static List<GameObject> GetListPrefabs(ResourcesEnum type)
    {
        return enumToListPrefabs[type];
    }

    //Devuelve un prefab aleatorio del enum type dado
    public static GameObject GetRandomPrefab(ResourcesEnum type)
    {
        List<GameObject> list = GetListPrefabs(type);
        return list[Random.Range(0, list.Count)];
    }

    //Devuelve el primer prefab de una lista del enum type dado
    public static GameObject GetFirstPrefab(ResourcesEnum type)
    {
        List<GameObject> list = GetListPrefabs(type);
        return list[0];
    }

    //Devuelve el exit FIJO del floor dado
    public static GameObject GetExit()
    {
        // Always the first exit of the loaded floor, never a random one.
        return exits[0];
    }

    //Devuelve la lista de prefabs del user dado
    static List<GameObject> GetListPrefabsForUser(Users user)
    {
        return usersToListPrefabs[user];
    }
}
