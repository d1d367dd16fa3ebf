/// <summary>
/// Room count grows linearly as 3 + 3 × floor; for example, floor 2 gives 9.
/// </summary>
public class StrategyNumRoomsLineal : StrategyNumRooms
{
    public int GetNumRooms(int floor)
    {
        int start = 3;
        int multiplierPerFloor = 3;
        return start + floor * multiplierPerFloor;
    }
}
