/*
 * Wires this button's click to the LevelController's RestartConfirm method, with the controller
 * found by its path under GameManagement at Start.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class RestartBtnController : MonoBehaviour
{
    private Button restartBtn;
    private LevelController levelController;
    // Start is called before the first frame update
    void Start()
    {
        levelController = GameObject.Find("GameManagement/Controllers/LevelController").GetComponent<LevelController>();
        restartBtn = GetComponent<Button>();
        restartBtn.onClick.AddListener(levelController.RestartConfirm);
    }
}
