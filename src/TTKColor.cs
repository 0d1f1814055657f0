/*
 * A shared opaque white colour, with all four channels at 1.
 */
using UnityEngine;

public static class TTKColor
{
    public static readonly Color c1111 = new Color(1f, 1f, 1f, 1f);
}
