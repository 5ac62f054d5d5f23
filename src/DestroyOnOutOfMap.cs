/*
 * Destroys its game object in the first frame its position leaves the x/y rectangle of the
 * MapBounds object. The Bounds struct is copied once at Start, so later changes to the map bounds
 * go unseen, and z is never checked.
 */
using UnityEngine;

public class DestroyOnOutOfMap : MonoBehaviour
{
    private MapBounds mapBounds;
    private Bounds bounds;

    void Start()
    {
        mapBounds = GameObject.Find("MapBounds").GetComponent<MapBounds>();
        bounds = mapBounds.bounds;
    }
    void Update()
    {
        if (transform.position.x < bounds.min.x)
        {
            Destroy(gameObject);
            return;
        }
        if (transform.position.x > bounds.max.x)
        {
            Destroy(gameObject);
            return;
        }
        if (transform.position.y < bounds.min.y)
        {
            Destroy(gameObject);
            return;
        }
        if (transform.position.y > bounds.max.y)
        {
            Destroy(gameObject);
            return;
        }
    }

}
