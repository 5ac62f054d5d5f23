/*
 * Passes pointer press and release on this UI area to TouchController's OnDown and OnUp. The
 * TouchController is found at Start by the path "Controllers/TouchController".
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class VirtualJoystickController : MonoBehaviour, IPointerUpHandler, IPointerDownHandler
{
    private TouchController touchController;
    void Start()
    {
        touchController = GameObject.Find("Controllers/TouchController").GetComponent<TouchController>();
    }
    //以下两个的作用是turn on和off joystick
    public void OnPointerDown(PointerEventData eventData)
    {
        touchController.OnDown(eventData);
    }
    public void OnPointerUp(PointerEventData eventData)
    {

        touchController.OnUp();
    }
}
