/*
 * Shows or hides the HintMessage object each time this button is clicked, and hides the button
 * itself at Start when the hint text is empty.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class HintBtnController : MonoBehaviour
{
    private Button hintBtn;
    private LevelController levelController;
    private GameObject HintObject;
    // Start is called before the first frame update
    void Start()
    {
        levelController = GameObject.Find("GameManagement/Controllers/LevelController").GetComponent<LevelController>();
        // GameObject.Find only returns active objects, so HintMessage must be active when Start
        // runs.
        HintObject =GameObject.Find("GameManagement/Canvas/HintMessage");
        hintBtn = GetComponent<Button>();
        hintBtn.onClick.AddListener(SwitchHint);
        if (HintObject.GetComponent<Text>().text == ""){
            hintBtn.gameObject.SetActive(false);
        }
    }
    void SwitchHint(){
        HintObject.SetActive(!HintObject.activeSelf);
    }
}
