/*
 * Plays one of five tutorial animation clips on this object's Animation and puts LevelController
 * into Tutorial mode while a skip button fades in. A coroutine polls the animation each frame and,
 * once it stops, restores Normal mode and fades the skip button out before hiding it. Skipping
 * swaps in the "TutorialNull" clip, which that same wait then follows. Once spawned, a gesture
 * effect tracks the tutorial hand each frame until it is ended and destroyed two seconds later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class TutorialController : MonoBehaviour
{
    private GameObject backgroundOverlay;
    private GameObject tutorialText;
    private GameObject joystickBackground;
    private GameObject joystickIndicator;
    private GameObject hand;
    private GameObject skipTutorial;
    private LevelController levelController;

    public GameObject gestureEffectsPrefab;
    private GameObject currentGestureEffect;

    private Tween currentTween;

    private Button screenClick;

    private Sequence tutorialMovementSeq;

    private Animation anim;

    private Vector3 handPos;

    void Start()
    {

        skipTutorial = GameObject.Find("GameManagement/Canvas/SkipTutorial");
        backgroundOverlay = transform.Find("BackgroundOverlay").gameObject;
        tutorialText = transform.Find("TutorialText").gameObject;
        joystickBackground = transform.Find("JoystickBackground").gameObject;
        joystickIndicator = joystickBackground.transform.Find("JoystickIndicator").gameObject;
        hand = transform.Find("Hand").gameObject;
        screenClick = transform.Find("ScreenClick").GetComponent<Button>();
        // The skip text starts fully transparent, so the fade to white in StartTutorial reveals it
        // gradually.
        skipTutorial.GetComponentInChildren<Text>().color = new Color(1, 1, 1, 0);
        screenClick.onClick.RemoveAllListeners();
        tutorialMovementSeq = null;
        anim = this.transform.GetComponent<Animation>();

        levelController = GameObject.Find("GameManagement/Controllers/LevelController").GetComponent<LevelController>();
        if (skipTutorial != null)
        {
            skipTutorial.GetComponent<Button>().onClick.AddListener(EndAnimation);
        }
    }

    void Update()
    {

        // Transform gesture effects;
        if (hand != null)
        {
            // The hand's anchored position is offset by half the screen size to form a screen
            // point, so (100, 0) on a 1920x1080 screen becomes (1060, 540). The main camera then
            // maps that point into world space.
            handPos = hand.transform.GetComponent<RectTransform>().anchoredPosition +
                       new Vector2(Screen.width * 0.5f, Screen.height * 0.5f);
            handPos = Camera.main.ScreenToWorldPoint(handPos);
            if (currentGestureEffect != null)
            {
                // The effect keeps a fixed z of 10 whatever z the conversion produced.
                currentGestureEffect.transform.position = new Vector3(handPos.x, handPos.y, 10.0f);
            }
        }
    }

    public void StartTutorial(TutorialType tutorialType)
    {
        // If no branch matches, the clip set by the previous call stays and is played again.
        if (tutorialType == TutorialType.Walk)
        {
            anim.clip = anim.GetClip("TutorialWalk");
        }
        if (tutorialType == TutorialType.Jump)
        {
            anim.clip = anim.GetClip("TutorialJump");
        }
        if (tutorialType == TutorialType.Fire)
        {
            anim.clip = anim.GetClip("TutorialFire");
        }
        if (tutorialType == TutorialType.Ice)
        {
            anim.clip = anim.GetClip("TutorialIce");
        }
        if (tutorialType == TutorialType.MeltIce)
        {
            anim.clip = anim.GetClip("TutorialMeltIce");
        }

        // A pending fade-out from an earlier tutorial is killed here, so its completion callback
        // cannot hide the skip button that is being shown again.
        if (currentTween != null)
        {
            currentTween.Kill();
            currentTween = null;
        }

        skipTutorial.SetActive(true);
        skipTutorial.GetComponent<Button>().enabled = true;
        skipTutorial.GetComponentInChildren<Text>().DOColor(Color.white, 3f);

        anim.Play();

        // Mode returns to Normal only when WaitUntilTutorialEnds finishes, and TouchController
        // ignores joystick presses until then.
        levelController.currentMode = GameMode.Tutorial;
        StartCoroutine(WaitUntilTutorialEnds());
    }

    IEnumerator WaitUntilTutorialEnds()
    {
        // Waits one frame per check, and ends when the clip finishes or is stopped and replaced by
        // a clip that also ends.
        while (anim.isPlaying)
        {
            yield return null;
        }
        levelController.currentMode = GameMode.Normal;
        Text currentSkipText = skipTutorial.GetComponentInChildren<Text>();
        // The fade is stored so that a new StartTutorial can kill it before it hides the button.
        currentTween = currentSkipText.DOColor(new Color(1, 1, 1, 0), 0.5f).OnComplete(
            delegate ()
            {
                skipTutorial.SetActive(false);
            }
            );


    }

    /// <summary>
    /// Stop followed by playing "TutorialNull" replaces the running clip, so the mode only goes
    /// back to Normal once that replacement finishes.
    /// </summary>
    void EndAnimation()
    {
        anim.Stop();
        anim.clip = anim.GetClip("TutorialNull");
        anim.Play();
        if (currentGestureEffect != null)
        {
            EndPlayGestureEffects();
        }
    }

    void StartPlayGestureEffects()
    {
        // The effect spawns at the hand position computed in the latest Update.
        currentGestureEffect = Instantiate(gestureEffectsPrefab, new Vector3(handPos.x, handPos.y, 10.0f), Quaternion.identity);
    }

    void EndPlayGestureEffects()
    {
        // The field is cleared at once, so Update stops moving the old effect while it lingers for
        // two seconds and a new one can be spawned meanwhile.
        StartCoroutine(LateDestroy(currentGestureEffect.gameObject, 2.0f));
        currentGestureEffect = null;
    }

    IEnumerator LateDestroy(GameObject go, float waitTime)
    {
        yield return new WaitForSeconds(waitTime);
        Destroy(go);
    }
}
