/*
 * Parses the item table into ItemData_DO records on the first GetItemList call and returns the
 * cached list after that. Each row is read by column index (id, name, four box numbers, max,
 * kouka, atai), and a malformed number throws from Parse.
 */
using System.Collections.Generic;

public class ItemDataMana
{
    List<ItemData_DO> itemList;

    public List<ItemData_DO> GetItemList() {
        if(itemList == null) {
            itemList = new List<ItemData_DO>();
            foreach(string[] d in TTKExt.GetTable("item")) {
                ItemData_DO iDO = new ItemData_DO();
                iDO.id = int.Parse(d[0]);
                iDO.name = d[1];
                iDO.BoxGold1 = int.Parse(d[2]);
                iDO.BoxGold1_GetLV = int.Parse(d[3]);
                iDO.BoxGold2_Min = int.Parse(d[4]);
                iDO.BoxGold2_Max = int.Parse(d[5]);
                iDO.max = int.Parse(d[6]);
                iDO.kouka = int.Parse(d[7]);
                iDO.atai = double.Parse(d[8]);
                itemList.Add(iDO);
            }
        }
        return itemList;
    }

    public ItemData_DO GetItemData_DO(int id) {
        // Looks up by id through the cached list; Find returns null when no item has that id.
        return GetItemList().Find(iDO => iDO.id == id);
    }
}
