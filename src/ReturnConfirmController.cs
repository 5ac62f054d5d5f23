using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Wires the Yes and No buttons of the return confirmation panel. Yes sets LevelController to
/// Normal mode and returns to the main menu, and No calls Resume.
/// </summary>
public class ReturnConfirmController : MonoBehaviour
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
        // The mode is set to Normal before ReturnMainMenu runs, so the switch happens with the
        // mode already Normal.
        levelController.currentMode = GameMode.Normal;
        levelController.ReturnMainMenu();
    }

    void NoBtnOnClick()
    {
        levelController.Resume();
    }
}
