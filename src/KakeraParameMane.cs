using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The gold items: which a floor gives, in rank order as Resources/item lists them.
/// </summary>
public class KakeraParameMane : MonoBehaviour
{
    public ItemDataMana itemDataMana = new ItemDataMana();

    public int[] getItemRankID() {
        List<ItemData_DO> list = itemDataMana.GetItemList();
        int[] ids = new int[list.Count];
        for(int i = 0; i < ids.Length; i++) {
            ids[i] = list[i].id;
        }
        return ids;
    }

    public ItemParame GetDataFromIID(int id) {
        ItemParame ip = new ItemParame();
        ip.itemID = id;
        ip.lv = ItemFuncExtends.inst.getItemLV(id);
        return ip;
    }

    /// <summary>
    /// Every ten floors give the next item of the rank; the grade lv rises every hundred floors.
    /// </summary>
    public ItemParame LVUPITEM_GetItemFromFloorLevel(int floor) {
        int[] ids = getItemRankID();
        ItemParame ip = new ItemParame();
        ip.itemID = ids[floor / 10 % ids.Length];
        ip.lv = floor / 100;
        return ip;
    }
}
