using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class PauseBtnController : MonoBehaviour
{
    private Button pauseBtn;
    private LevelController levelController;
    // Start is called before the first frame update
    void Start()
    {
        levelController = GameObject.Find("GameManagement/Controllers/LevelController").GetComponent<LevelController>();
        pauseBtn = GetComponent<Button>();
        // Pause is registered once in Start, and the Update method is empty.
        pauseBtn.onClick.AddListener(levelController.Pause);
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
