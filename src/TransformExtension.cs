/*
 * Extensions that change one component of a vector and write it back: the local x position, or the
 * height in sizeDelta, keeping the other components.
 */
using UnityEngine;

public static class TransformExtension
{
    public static void setLocalX(this Transform t, float x) {
        Vector3 v = t.localPosition;
        v.x = x;
        t.localPosition = v;
    }

    public static void SetH(this RectTransform rt, float h) {
        Vector2 v = rt.sizeDelta;
        v.y = h;
        rt.sizeDelta = v;
    }
}
