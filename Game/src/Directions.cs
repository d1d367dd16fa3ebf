/// <summary>
/// The four sides of a room, used to pick which wall's door to replace.
/// </summary>
public enum Directions
{
    top, bott, left, right

}
