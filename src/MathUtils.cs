using UnityEngine;

public static class MathUtils
{
    /// <summary>
    /// The vector itself, or shortened to maxLength where it is longer.
    /// </summary>
    public static Vector2 ClampLength(Vector2 vector, float maxLength)
    {
        if (vector.magnitude > maxLength)
        {
            return vector.normalized * maxLength;
        }
        return vector;
    }

    public static bool isLayerInLayerMask(int layer, int layerMask)
    {
        return ((1 << layer) & layerMask) != 0;
    }
}
