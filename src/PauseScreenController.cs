/*
 * Sets up a pause overlay with two panels. The resume and home buttons call LevelController, while
 * the tutorial and return buttons swap between the paused panel and a tutorial panel. All children
 * are looked up by fixed paths under this object, so renaming any of them breaks Start.
 */
using UnityEngine;
using UnityEngine.UI;

public class PauseScreenController : MonoBehaviour
{
    private LevelController levelController;

    private GameObject pausedPanel;
    private GameObject tutorialPanel;

    private Button paused_resume_btn;
    private Button paused_tutorial_btn;
    private Button paused_home_btn;

    private Button tutorial_return_btn;

    // Start is called before the first frame update
    void Start()
    {
        levelController = GameObject.Find("GameManagement/Controllers/LevelController").GetComponent<LevelController>();

        pausedPanel = transform.Find("PausedPanel").gameObject;
        tutorialPanel = transform.Find("TutorialPanel").gameObject;

        paused_resume_btn = pausedPanel.transform.Find("Buttons/Resume").GetComponent<Button>();
        paused_tutorial_btn = pausedPanel.transform.Find("Buttons/Tutorial").GetComponent<Button>();
        paused_home_btn = pausedPanel.transform.Find("Buttons/Home").GetComponent<Button>();

        tutorial_return_btn = tutorialPanel.transform.Find("ReturnBtn").GetComponent<Button>();

        paused_resume_btn.onClick.AddListener(Pause_Resume_OnClick);
        paused_tutorial_btn.onClick.AddListener(Pause_Tutorial_OnClick);
        paused_home_btn.onClick.AddListener(Pause_Home_OnClick);
        tutorial_return_btn.onClick.AddListener(Tutorial_Return_OnClick);

        // The screen starts on the paused panel with the tutorial panel hidden, and the handlers
        // below always turn one panel off as they turn the other on.
        pausedPanel.SetActive(true);
        tutorialPanel.SetActive(false);
    }

    /// <summary>
    /// Hiding the overlay, if it happens, is left to LevelController.Resume.
    /// </summary>
    void Pause_Resume_OnClick()
    {
        levelController.Resume();
    }

    void Pause_Tutorial_OnClick()
    {
        pausedPanel.SetActive(false);
        tutorialPanel.SetActive(true);
    }

    void Pause_Home_OnClick()
    {
        // Makes the same call that HomeBtnController wires, so both home buttons behave alike.
        levelController.ReturnConfirm();
    }

    /// <summary>
    /// Reverses Pause_Tutorial_OnClick and returns to the paused panel.
    /// </summary>
    void Tutorial_Return_OnClick()
    {
        tutorialPanel.SetActive(false);
        pausedPanel.SetActive(true);
    }

}
