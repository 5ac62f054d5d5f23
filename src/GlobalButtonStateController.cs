/*
 * Relays pointer down and up on this UI element to PlayerInput's ButtonDown and ButtonUp, with
 * PlayerInput found by its path under GameManagement at Start.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class GlobalButtonStateController : MonoBehaviour, IPointerUpHandler, IPointerDownHandler
{
    private PlayerInput playerInput;
    void Start()
    {
        playerInput = GameObject.Find("GameManagement/Controllers/PlayerInput").GetComponent<PlayerInput>();
    }


    public void OnPointerDown(PointerEventData eventData)
    {
        playerInput.ButtonDown();
    }
    public void OnPointerUp(PointerEventData eventData)
    {

        playerInput.ButtonUp();
    }
}
