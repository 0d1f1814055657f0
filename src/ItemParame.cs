/// <summary>
/// An item with a level: the player's level, or the grade a floor gives.
/// </summary>
public class ItemParame
{
    public int itemID;
    public int lv;
}
