/*
 * Holds progress and tutorial flags plus level, music, audio and hint data in one object that
 * persists across scene loads. At Awake it loads the flags from PlayerPrefs. Other scripts change
 * the fields directly and then call SaveData to write all flags back. CleanSaveData wipes the
 * stored prefs and resets the in-memory flags, but it does not write them back.
 */
using UnityEngine;

public class GlobalValues : MonoBehaviour
{
    public int maxLevel;
    public bool isTutorialWalkTriggered;
    public bool isTutorialJumpTriggered;
    public bool isTutorialFireTriggered;
    public bool isTutorialIceTriggered;
    public bool isTutorialMeltIceTriggered;
    public string[] levelNames;
    public string[] levelNamesForDisplay;  //提供关卡展示时的显示名称
    public bool isClearAllLevels;
    public bool isClearExtraLevels;

    public BackgroundMusic[] BGMList;
    public AudioAsset[] audioAssets;

    public HintContent[] hintContents;

    private void Awake() {
        // When a scene containing another copy loads, that copy finds the surviving tagged
        // instance and destroys itself, returning before it can reload prefs over the live values.
        if(GameObject.FindWithTag("GlobalValues")!=null)
        {
            Destroy(this.gameObject);
            return;
        }
        // couldn't set first, if set first set is executed before find
        this.gameObject.tag="GlobalValues";
        DontDestroyOnLoad(this.gameObject);

        // Booleans are stored as ints, where 0 means false and any other value means true. A
        // missing key reads as 0, so a fresh install starts at level 0 with nothing triggered or
        // cleared.
        maxLevel = PlayerPrefs.GetInt("Max Level", 0);
        isTutorialWalkTriggered = PlayerPrefs.GetInt("Tutorial Walk", 0) == 0 ? false : true;
        isTutorialJumpTriggered = PlayerPrefs.GetInt("Tutorial Jump", 0) == 0 ? false : true;
        isTutorialIceTriggered = PlayerPrefs.GetInt("Tutorial Ice", 0) == 0 ? false : true;
        isTutorialFireTriggered = PlayerPrefs.GetInt("Tutorial Fire", 0) == 0 ? false : true;
        isTutorialMeltIceTriggered = PlayerPrefs.GetInt("Tutorial Melt Ice", 0) == 0 ? false : true;
        isClearAllLevels = PlayerPrefs.GetInt("Clear All Levels", 0) == 0 ? false : true;
        isClearExtraLevels = PlayerPrefs.GetInt("Clear Extra Levels", 0) == 0 ? false : true;
    }
    public void SaveData()
    {
        // DeleteAll removes every PlayerPrefs key, including any not rewritten below, so
        // afterwards only these eight keys exist.
        PlayerPrefs.DeleteAll();
        PlayerPrefs.SetInt("Max Level", maxLevel);
        PlayerPrefs.SetInt("Tutorial Walk", isTutorialWalkTriggered ? 1 : 0);
        PlayerPrefs.SetInt("Tutorial Jump", isTutorialJumpTriggered ? 1 : 0);
        PlayerPrefs.SetInt("Tutorial Ice", isTutorialIceTriggered ? 1 : 0);
        PlayerPrefs.SetInt("Tutorial Fire", isTutorialFireTriggered ? 1 : 0);
        PlayerPrefs.SetInt("Tutorial Melt Ice", isTutorialMeltIceTriggered ? 1 : 0);
        PlayerPrefs.SetInt("Clear All Levels", isClearAllLevels ? 1 : 0);
        PlayerPrefs.SetInt("Clear Extra Levels", isClearExtraLevels ? 1 : 0);
        PlayerPrefs.Save();
    }

    /// <summary>
    /// These match the values Awake reads from an empty store.
    /// </summary>
    private void SetDefaultValues()
    {
        maxLevel = 0;
        isTutorialWalkTriggered = false;
        isTutorialJumpTriggered = false;
        isTutorialIceTriggered = false;
        isTutorialFireTriggered = false;
        isTutorialMeltIceTriggered = false;
        isClearAllLevels = false;
        isClearExtraLevels = false;
    }

    /// <summary>
    /// Stored keys are removed at once, while the reset fields stay in memory until the next
    /// SaveData writes them.
    /// </summary>
    public void CleanSaveData()
    {
        PlayerPrefs.DeleteAll();
        SetDefaultValues();
        Debug.Log("Successfully cleaned data.");
    }
}
