/*
 * Drives a virtual joystick. OnDown stores the pressing pointer and computes the joystick centre
 * in screen pixels. Each frame, Update compares the pointer's position with that centre to move
 * the indicator and set PlayerInput's left and right flags, and OnUp drops the pointer. Presses
 * only register while LevelController is in Normal mode.
 */
using UnityEngine;

public class TouchController : MonoBehaviour
{
    // parameters;  
    private float minReacted = 10f;
    public float jumpReactionTime = 0.1f;

    // private values;
    private Vector2 initPos, currentPos;


    private RuntimePlatform platform;
    private PlayerInput playerInput;
    private GameObject joystickBackground;
    private GameObject joystickIndicator;
    private GameObject VirtualJoystickReact;
    private LevelController levelController;
    private UnityEngine.EventSystems.PointerEventData pointerData;
    private float startTime;

    void Start()
    {
        platform = Application.platform;

        playerInput = GameObject.Find("GameManagement/Controllers/PlayerInput").GetComponent<PlayerInput>();
        joystickBackground = GameObject.Find("GameManagement/Canvas/JoystickBackground").gameObject;
        joystickIndicator = joystickBackground.transform.Find("JoystickIndicator").gameObject;
        levelController = GameObject.Find("GameManagement/Controllers/LevelController").GetComponent<LevelController>();
    }

    void Update()
    {
        // Both directions are cleared every frame, so they stay held only in normal mode while a
        // pointer is down and past the dead zone.
        playerInput.m_LeftDown = false;
        playerInput.m_RightDown = false;
        if (pointerData != null && levelController.currentMode == GameMode.Normal)
        {
            currentPos = pointerData.position;
            Debug.Log(currentPos);
            // The offset is halved before the dead-zone test. A 60-pixel drag right gives 30,
            // which passes the 10-unit limit and holds right, while a 15-pixel drag gives 7.5 and
            // holds nothing.
            Vector2 vector = (currentPos - initPos) * 0.5f;

            // player indicator
            joystickIndicator.GetComponent<RectTransform>().anchoredPosition = MathUtils.ClampLength(vector, 50f);

            // player movement;
            if (vector.x < -minReacted)
            {
                playerInput.m_LeftDown = true;
            }
            else if (vector.x > minReacted)
            {
                playerInput.m_RightDown = true;
            }
        }
    }

    public void OnDown(UnityEngine.EventSystems.BaseEventData data)
    {
        // A press outside Normal mode is dropped entirely, so the joystick stays idle until a
        // fresh press in Normal mode.
        if (levelController.currentMode != GameMode.Normal)
        {
            return;
        }
        // If the event data is not pointer data, the cast yields null and Update then skips all
        // movement.
        pointerData = data as UnityEngine.EventSystems.PointerEventData;
        startTime = Time.unscaledTime;
        joystickIndicator.GetComponent<RectTransform>().anchoredPosition = Vector2.zero;
        // This starts as the joystick background's anchored position on a 1280 by 800 reference.
        // The branches below add 640 and 400 to move it to a bottom-left origin and scale it to
        // screen pixels.
        initPos = joystickBackground.GetComponent<RectTransform>().anchoredPosition;
        // On screens taller than 16:10, width sets the scale and the spare height is split above
        // and below. For example, at 1280x1024 the rate is 1 and 112 is added to y, so the anchor
        // (-500, -250) maps to (140, 262).
        if (Screen.height * 1f / Screen.width > 0.625f)
        {
            float rate = Screen.width / 1280f;
            float aspect = 0.625f;
            initPos = new Vector2(640f + initPos.x, 400f + initPos.y) * rate + new Vector2(0, (Screen.height - Screen.width * aspect) * 0.5f);
        }
        else
        {
            // On wider screens, height sets the scale and the spare width is split left and right.
            // For example, at 2560x1080 the rate is 1.35 and 416 is added to x, so the anchor (0,
            // 0) maps to the screen centre (1280, 540).
            float rate = Screen.height / 800f;
            float aspect = 0.625f;
            initPos = new Vector2(640f + initPos.x, 400f + initPos.y) * rate + new Vector2((Screen.width - Screen.height / aspect) * 0.5f, 0);
        }
    }

    public void OnUp()
    {
        // With the pointer gone, Update leaves both direction flags false from the next frame.
        pointerData = null;
        joystickIndicator.GetComponent<RectTransform>().anchoredPosition = Vector2.zero;
    }
}
