using UnityEngine;

/// <summary>
/// The bottom list window, holding the soldier and hero lists.
/// </summary>
public class BottomMainListWindowMana : MonoBehaviour
{
    public static BottomMainListWindowMana inst;

    public Canvas canvas;
    /// <summary>The x1/x10/x100 level-up multiplier chosen in this window; never 0.</summary>
    public int lvupbairitu = 1;

    void Awake() {
        inst = this;
    }

    /// <summary>
    /// Redraws the window's canvas, so a window opened over it shows.
    /// </summary>
    public static void CanvasRefresh() {
        inst.canvas.sortingOrder += 1;
        inst.canvas.sortingOrder -= 1;
    }
}
