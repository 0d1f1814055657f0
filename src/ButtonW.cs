/*
 * A Button subclass that adds no members; Scene uses it for the roster's name button.
 */
using UnityEngine.UI;

public class ButtonW : Button
{
}
