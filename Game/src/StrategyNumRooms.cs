/// <summary>
/// Strategy that gives how many rooms a floor should have.
/// </summary>
interface StrategyNumRooms
{
    int GetNumRooms(int floor);
}
