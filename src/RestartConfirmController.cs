/*
 * Wires the Yes and No buttons of the restart confirmation panel. Yes sets LevelController to
 * Normal mode and restarts, and No calls Resume.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class RestartConfirmController : MonoBehaviour
{
    private Button yesBtn;
    private Button noBtn;
    private LevelController levelController;
    // Start is called before the first frame update
    void Start()
    {
        levelController = GameObject.Find("GameManagement/Controllers/LevelController").GetComponent<LevelController>();
        yesBtn = transform.Find("Panel/YesBtn").GetComponent<Button>();
        noBtn = transform.Find("Panel/NoBtn").GetComponent<Button>();
        yesBtn.onClick.AddListener(YesBtnOnClick);
        noBtn.onClick.AddListener(NoBtnOnClick);
    }

    void YesBtnOnClick()
    {
        // The mode is set to Normal before Restart runs, so Restart starts with the mode already
        // Normal.
        levelController.currentMode = GameMode.Normal;
        levelController.Restart();
    }

    void NoBtnOnClick()
    {
        levelController.Resume();
    }
}
