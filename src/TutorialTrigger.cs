/*
 * When a collider on the Player layer enters this trigger, starts the tutorial of the configured
 * type only if its GlobalValues flag is still false. It then sets that flag and saves all progress
 * to PlayerPrefs. Later entries, in this session or after a restart, do nothing for that type.
 */
using UnityEngine;

// Trigger of the tutorial
public class TutorialTrigger : MonoBehaviour
{

    public TutorialType tutorialType;
    TutorialController tutorialController;
    GlobalValues globalValues;
    // Start is called before the first frame update
    void Start()
    {
        tutorialController = GameObject.Find("GameManagement/Canvas/TutorialDisplay").GetComponent<TutorialController>();
        globalValues = GameObject.Find("GlobalValues").GetComponent<GlobalValues>();
    }
    private void OnTriggerEnter2D(Collider2D other)
    {
        // Colliders whose layer is not in the "Player" mask are ignored.
        if (!MathUtils.isLayerInLayerMask(other.gameObject.layer, LayerMask.GetMask("Player")))
        {
            return;
        }

        // The type is a single value, so at most one branch can match per entry, and setting the
        // flag stops that branch from running again.
        if (tutorialType == TutorialType.Walk && globalValues.isTutorialWalkTriggered == false)
        {
            tutorialController.StartTutorial(tutorialType);
            globalValues.isTutorialWalkTriggered = true;
            // Saving right away keeps the flag set even if the game quits before any other save.
            globalValues.SaveData();
        }
        if (tutorialType == TutorialType.Jump && globalValues.isTutorialJumpTriggered == false)
        {
            tutorialController.StartTutorial(tutorialType);
            globalValues.isTutorialJumpTriggered = true;
            globalValues.SaveData();
        }
        if (tutorialType == TutorialType.Ice && globalValues.isTutorialIceTriggered == false)
        {
            tutorialController.StartTutorial(tutorialType);
            globalValues.isTutorialIceTriggered = true;
            globalValues.SaveData();
        }
        if (tutorialType == TutorialType.Fire && globalValues.isTutorialFireTriggered == false)
        {
            tutorialController.StartTutorial(tutorialType);
            globalValues.isTutorialFireTriggered = true;
            globalValues.SaveData();
        }
        if (tutorialType == TutorialType.MeltIce && globalValues.isTutorialMeltIceTriggered == false)
        {
            tutorialController.StartTutorial(tutorialType);
            globalValues.isTutorialMeltIceTriggered = true;
            globalValues.SaveData();
        }
    }
}
