/*
 * Shows a row's switch state by activating one of two child objects and deactivating the other.
 * activeTrue and activeFlase show or hide the whole switch without changing that state.
 */
using UnityEngine;

/// <summary>
/// A roster row's on/off switch.
/// </summary>
public class SoldierListContent_OnOff : MonoBehaviour
{
    public GameObject onObj;

    public GameObject offObj;

    public void on()
    {
        onObj.SetActive(true);
        offObj.SetActive(false);
    }

    public void off()
    {
        onObj.SetActive(false);
        offObj.SetActive(true);
    }

    public void activeTrue()
    {
        gameObject.SetActive(true);
    }

    public void activeFlase()
    {
        gameObject.SetActive(false);
    }
}
