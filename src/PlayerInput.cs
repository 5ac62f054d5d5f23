using UnityEngine;

/// <summary>
/// Holds the player's input from the HUD: TouchController sets the directions each frame, the jump
/// button and the button area report their presses.
/// </summary>
public class PlayerInput : MonoBehaviour
{
    public bool m_LeftDown;
    public bool m_RightDown;
    public bool m_JumpDown;
    public float m_JumpHoldTime;
    public bool m_ButtonDown;

    private float jumpStartTime;

    public void JumpButtonDown()
    {
        m_JumpDown = true;
        jumpStartTime = Time.time;
    }

    public void JumpButtonUp()
    {
        m_JumpDown = false;
        m_JumpHoldTime = Time.time - jumpStartTime;
    }

    public void ButtonDown()
    {
        m_ButtonDown = true;
    }

    public void ButtonUp()
    {
        m_ButtonDown = false;
    }
}
