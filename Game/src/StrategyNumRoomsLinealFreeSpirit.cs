/// <summary>
/// Takes the linear count 3 + 3 × floor and adds the first score times 5, rounded. For example,
/// floor 2 with a score of 0.4 gives 9 + 2 = 11.
/// </summary>
public class StrategyNumRoomsLinealFreeSpirit : StrategyNumRooms
{
    public int GetNumRooms(int floor)
    {

        int start = 3;
        int multiplierPerFloor = 3;

        float[] scores = MonitorCentral.GetScoreArray();
        float freeSpirit = scores[0];

        float win = 5f;

        int win_number = (int) System.Math.Round(freeSpirit * win, 0);

        return start + floor * multiplierPerFloor + win_number;
    }
}
