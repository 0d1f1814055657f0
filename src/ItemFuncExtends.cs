/// <summary>
/// A shared single instance whose getItemLV reads an item's level from DataVIro81.inst.itemLV,
/// indexed by item id.
/// </summary>
public class ItemFuncExtends
{
    public static readonly ItemFuncExtends inst = new ItemFuncExtends();

    public int getItemLV(int itemID) {
        return DataVIro81.inst.itemLV[itemID];
    }
}
