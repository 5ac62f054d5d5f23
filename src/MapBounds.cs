/*
 * Holds an inspector-set Bounds, which defaults to a unit cube at the origin, and reports whether
 * a position lies outside its x/y extent.
 */
using UnityEngine;

public class MapBounds : MonoBehaviour
{
    [SerializeField]
    private Bounds m_Bounds = new Bounds(Vector3.zero, Vector3.one);

    // We need to know if it's out of bounds to detroy object
    public Bounds bounds
    {
        get
        {
            return m_Bounds;
        }
        set
        {
            m_Bounds = value;
        }
    }

    /// <summary>
    /// The comparisons are strict, so points exactly on an edge count as inside. With the default
    /// bounds, x = 0.5 is inside and x = 0.6 is outside.
    /// </summary>
    public bool IsOutOfBounds(Vector3 pos)
    {
        if (pos.x < bounds.min.x)
        {
            return true;
        }
        if (pos.x > bounds.max.x)
        {
            return true;
        }
        if (pos.y < bounds.min.y)
        {
            return true;
        }
        if (pos.y > bounds.max.y)
        {
            return true;
        }
        return false;
    }
}
