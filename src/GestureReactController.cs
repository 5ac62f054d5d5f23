/*
 * Forwards pointer press and release on this UI element to the GestureController found by its path
 * under GameManagement at Start, calling StartGestureDrawing on press and EndGestureDrawing on
 * release.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class GestureReactController : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
{
    private GestureController gestureController;
    void Start()
    {
        gestureController = GameObject.Find("GameManagement/Controllers/GestureController").GetComponent<GestureController>();
    }

    //作用为按下后开始进行手势相关的判定，包括计时和走线
    public void OnPointerDown(PointerEventData eventData)
    {
        gestureController.StartGestureDrawing();
    }
    //作用为抬起后停止进行手势相关的判断，并且根据划线的长度来判断要不要触发相关事件
    public void OnPointerUp(PointerEventData eventData)
    {
        gestureController.EndGestureDrawing();
    }
}
