/*
 * Wires this button's click to the LevelController's ReturnConfirm method, with the controller
 * found by its path under GameManagement at Start.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class HomeBtnController : MonoBehaviour
{
    private Button homeBtn;
    private LevelController levelController;
    // Start is called before the first frame update
    void Start()
    {
        levelController = GameObject.Find("GameManagement/Controllers/LevelController").GetComponent<LevelController>();
        homeBtn = GetComponent<Button>();
        homeBtn.onClick.AddListener(levelController.ReturnConfirm);
    }
}
