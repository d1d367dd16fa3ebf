/// <summary>
/// Six player types; UIManager reads the score array in this same order.
/// </summary>
public enum Users
{
    free_spirit, player, disruptor, achiever, socializer, philantropist
}
