/*
 * Shows the pause screen or a restart or return confirmation, freezes game time while it is up,
 * and restores time before resuming or loading a scene. Start must run before any other method,
 * since it looks up the three overlays once. Pause and both confirmations show one overlay and
 * stop time through StopTime. Resume hides all three.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class LevelController : MonoBehaviour
{
    public GameMode currentMode = GameMode.Normal;

    private GameObject pauseScreen;
    private GameObject restartConfirm;
    private GameObject returnConfirm;

    void Start()
    {
        // The three start inactive, so they are found through the canvas.
        Transform canvas = GameObject.Find("GameManagement/Canvas").transform;
        pauseScreen = canvas.Find("PauseScreen").gameObject;
        restartConfirm = canvas.Find("RestartConfirm").gameObject;
        returnConfirm = canvas.Find("ReturnConfirm").gameObject;
    }

    public void Pause()
    {
        pauseScreen.SetActive(true);
        StopTime(GameMode.Paused);
    }

    public void RestartConfirm()
    {
        restartConfirm.SetActive(true);
        StopTime(GameMode.Dialog);
    }

    public void ReturnConfirm()
    {
        returnConfirm.SetActive(true);
        StopTime(GameMode.Dialog);
    }

    public void Resume()
    {
        pauseScreen.SetActive(false);
        restartConfirm.SetActive(false);
        returnConfirm.SetActive(false);
        Time.timeScale = 1;
        currentMode = GameMode.Normal;
    }

    public void Restart()
    {
        // Set before loading, since timeScale is static and would otherwise stay 0 in the reloaded
        // scene.
        Time.timeScale = 1;
        SceneManager.LoadScene(SceneManager.GetActiveScene().name);
    }

    public void ReturnMainMenu()
    {
        Time.timeScale = 1;
        SceneManager.LoadScene("MainMenu");
    }

    void StopTime(GameMode mode)
    {
        Time.timeScale = 0;
        currentMode = mode;
    }
}
