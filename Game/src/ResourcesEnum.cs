/// <summary>
/// Prefab categories that RoomInjectable asks PrefabContainer for by key.
/// </summary>
public enum ResourcesEnum
{
    freeSpirit, player, disruptor, achiever, socializer, philantropist,
    enemies, weapons, floorBackground, outerWalls, walls, doors, exits
}
