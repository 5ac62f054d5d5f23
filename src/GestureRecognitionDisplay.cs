/*
 * Each frame rewrites this Text with the GestureController's current message and score, so the
 * display picks up any change within one frame without needing an event from the controller.
 */
using UnityEngine;
using UnityEngine.UI;

public class GestureRecognitionDisplay : MonoBehaviour
{

    private GestureController gestureController;
    private Text displayText;

    void Start()
    {
        gestureController = GameObject.Find("GameManagement/Controllers/GestureController").GetComponent<GestureController>();
        displayText = GetComponent<Text>();
    }

    // Update is called once per frame
    void Update()
    {
        displayText.text = "Gesture Group: " + gestureController.message + "\n"
                         + "Score: " + gestureController.score;
    }
}
