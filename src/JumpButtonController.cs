/*
 * Relays pointer down and up on this UI element to PlayerInput's JumpButtonDown and JumpButtonUp,
 * with PlayerInput found by its path under GameManagement at Start.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class JumpButtonController : MonoBehaviour, IPointerUpHandler, IPointerDownHandler
{
    private PlayerInput playerInput;
    void Start()
    {
        playerInput = GameObject.Find("GameManagement/Controllers/PlayerInput").GetComponent<PlayerInput>();
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        playerInput.JumpButtonDown();
    }
    public void OnPointerUp(PointerEventData eventData)
    {

        playerInput.JumpButtonUp();
    }
}
