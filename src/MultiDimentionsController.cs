/*
 * At Awake, enlarges this camera's orthographic size on screens whose height-to-width ratio
 * exceeds 10:16, which keeps the horizontal view of the reference shape. Wider screens keep the
 * size unchanged.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

[RequireComponent(typeof(Camera))]
public class MultiDimentionsController : MonoBehaviour
{
    private float windowAspect = 1.0f;

    private float referenceAspect = 10.0f / 16;

    private Camera mainCamera;

    private Scene currentScene;

    void Awake()
    {
        mainCamera = GetComponent<Camera>();
        currentScene = SceneManager.GetActiveScene();
        windowAspect = (float)Screen.height / Screen.width;
        if (windowAspect > referenceAspect)
        {
            // A 1280x1024 screen has a ratio of 0.8, so the size grows by 0.8 / 0.625 = 1.28.
            mainCamera.orthographicSize = mainCamera.orthographicSize * windowAspect / referenceAspect;
        }
    }
}
