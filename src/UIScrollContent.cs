using UnityEngine;

/// <summary>
/// A row of a scroll list: the hero list's or the roster's widgets, and the row's own press.
/// </summary>
public class UIScrollContent : MonoBehaviour
{
    public HeroListContent heroListContent;

    public SoldierListContent soldierListContent;

    public ButtonScriptUpDownExit buttonScript1;
}
