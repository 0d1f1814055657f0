/// <summary>
/// A gold item's data, a line of Resources/item.
/// </summary>
public class ItemData_DO
{
    public int id;
    public string name;
    /// <summary>4 never in a box, 3 only up to grade BoxGold1_GetLV, 2 a status item.</summary>
    public int BoxGold1;
    /// <summary>0 no cap.</summary>
    public int BoxGold1_GetLV;
    /// <summary>Below 0: not in a level-2 box by its own rule.</summary>
    public int BoxGold2_Min;
    public int BoxGold2_Max;
    /// <summary>0 no cap.</summary>
    public int max;
    /// <summary>What a level gives: 1 soldier HP%, 2 soldier attack, 3 soldier attack%, 0 nothing here.</summary>
    public int kouka;
    public double atai;
}
