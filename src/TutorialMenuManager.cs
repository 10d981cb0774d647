/*
 * Steps the player through a fixed sequence of moves: jab, cross, upper cut left, upper cut right,
 * hook right, hook left, then a double tap. Each start method sets the state, shows the matching
 * side button and hint widget, and prints an instruction. The matching performed method hides
 * them, prints praise and schedules the next start after a delay, all chained through Invoke by
 * method name. The state field gates the performed methods, so a move that arrives in the wrong
 * step is ignored. After the double tap, two closing messages follow, then the instruction panel
 * hides and the close button leads back to the main menu.
 */
using UnityEngine;

public class TutorialMenuManager : MonoBehaviour
{
    public GameObject crossButton;
    public GameObject leftJabButton;
    public GameObject upperCutRightWidget;
    public GameObject upperCutLeftWidget;
    public GameObject hookRightWidget;
    public GameObject hookLeftWidget;
    public GameObject doubleTapWidget;
    public GameObject closeButton;
    public GameObject leftActionButton;
    public GameObject rightActionButton;

    public UILabel instructionLabel;

    /// <summary>
    /// Declaration order matches the teaching order. JAB is the zero value, so the state reads JAB
    /// before startForJab has run.
    /// </summary>
    enum TutorialState
    {
        JAB,
        CROSS,
        UPPER_CUT_RIGHT,
        UPPER_CUT_LEFT,
        HOOK_RIGHT,
        HOOK_LEFT,
        DOUBLE_TAP,
        FINISHED
    }

    TutorialState state;
    /// <summary>
    /// Seconds between a performed move and the next instruction. It is passed to Invoke as a float
    /// and doubled for the final panel timeout.
    /// </summary>
    int delayBetweenNextAction = 3;

    // Use this for initialization
    void Awake()
    {
        // Every move button and widget starts hidden, so nothing can be tapped until the first
        // step turns on its own controls.
        crossButton.SetActive(false);
        leftJabButton.SetActive(false);
        upperCutRightWidget.SetActive(false);
        upperCutLeftWidget.SetActive(false);
        hookRightWidget.SetActive(false);
        hookLeftWidget.SetActive(false);
        doubleTapWidget.SetActive(false);
        leftActionButton.SetActive(false);
        rightActionButton.SetActive(false);
        // The first step begins six seconds after this component wakes.
        Invoke("startForJab", 6.0f);

        // The label's current text becomes its localization key, and reloading the current
        // language makes UILocalize translate it again. Every text change below repeats this pair.
        instructionLabel.GetComponent<UILocalize>().key = instructionLabel.text;
        Localization.LoadAndSelect(Localization.language);
    }

    /// <summary>
    /// First step: only the left action button and the jab widget become visible.
    /// </summary>
    void startForJab()
    {
        state = TutorialState.JAB;
        leftActionButton.SetActive(true);
        leftJabButton.SetActive(true);
        instructionLabel.text = "Tap, To Perform Jab!";

        instructionLabel.GetComponent<UILocalize>().key = instructionLabel.text;
        Localization.LoadAndSelect(Localization.language);
        // Restarts the typewriter so the new instruction is typed from its first character.
        instructionLabel.GetComponent<TypewriterEffect>().ResetToBeginning();
    }

    /// <summary>
    /// The only public performed handler. It returns early in FINISHED, UPPER_CUT_LEFT, HOOK_LEFT
    /// and DOUBLE_TAP; in any other state it hides the jab controls and schedules startForCross.
    /// </summary>
    public void jabPerformed()
    {
        if (state == TutorialState.FINISHED || state == TutorialState.UPPER_CUT_LEFT || state == TutorialState.HOOK_LEFT || state == TutorialState.DOUBLE_TAP)
        {
            return;
        }
        leftJabButton.SetActive(false);
        leftActionButton.SetActive(false);
        instructionLabel.text = "Great!!!";

        instructionLabel.GetComponent<UILocalize>().key = instructionLabel.text;
        Localization.LoadAndSelect(Localization.language);
        animateLabel();
        
        // Invoke looks the method up by name, so each step's target string must match a method in
        // this class.
        Invoke("startForCross", delayBetweenNextAction);

    }


    void startForCross()
    {
        state = TutorialState.CROSS;
        rightActionButton.SetActive(true);
        crossButton.SetActive(true);
        instructionLabel.text = "Tap, To Perform Cross!";

        instructionLabel.GetComponent<UILocalize>().key = instructionLabel.text;
        Localization.LoadAndSelect(Localization.language);
        instructionLabel.GetComponent<TypewriterEffect>().ResetToBeginning();
    }

    /// <summary>
    /// Ignored in FINISHED, UPPER_CUT_RIGHT, HOOK_RIGHT and DOUBLE_TAP; otherwise it hides the
    /// right-side controls and moves on to the left upper cut.
    /// </summary>
    void crossPerformed()
    {
        if (state == TutorialState.FINISHED || state == TutorialState.UPPER_CUT_RIGHT || state == TutorialState.HOOK_RIGHT || state == TutorialState.DOUBLE_TAP)
        {
            return;
        }
		rightActionButton.SetActive (false);
        crossButton.SetActive(false);
        instructionLabel.text = "Great!!!";

        instructionLabel.GetComponent<UILocalize>().key = instructionLabel.text;
        Localization.LoadAndSelect(Localization.language);
        instructionLabel.GetComponent<TypewriterEffect>().ResetToBeginning();
        animateLabel();
        Invoke("startForUpperCutLeft", delayBetweenNextAction);
    }

    /// <summary>
    /// Third step, a swipe on the left side.
    /// </summary>
    void startForUpperCutLeft()
    {
        state = TutorialState.UPPER_CUT_LEFT;
        leftActionButton.SetActive(true);
        upperCutLeftWidget.SetActive(true);
        instructionLabel.text = "Swipe, To Perform Upper Cut Left!";

        instructionLabel.GetComponent<UILocalize>().key = instructionLabel.text;
        Localization.LoadAndSelect(Localization.language);
        instructionLabel.GetComponent<TypewriterEffect>().ResetToBeginning();
    }

    /// <summary>
    /// Ignored in FINISHED, JAB, HOOK_LEFT and DOUBLE_TAP; success schedules the right upper cut.
    /// </summary>
    void upperCutLeftPerformed()
    {
        if (state == TutorialState.FINISHED || state == TutorialState.JAB || state == TutorialState.HOOK_LEFT || state == TutorialState.DOUBLE_TAP)
        {
            return;
        }
        leftActionButton.SetActive(false);
        upperCutLeftWidget.SetActive(false);
        instructionLabel.text = "Great!!!";

        instructionLabel.GetComponent<UILocalize>().key = instructionLabel.text;
        Localization.LoadAndSelect(Localization.language);
        animateLabel();
        instructionLabel.GetComponent<TypewriterEffect>().ResetToBeginning();
        Invoke("startForUpperCutRight", delayBetweenNextAction);
    }

    /// <summary>
    /// Fourth step, a swipe on the right side.
    /// </summary>
    void startForUpperCutRight()
    {
        state = TutorialState.UPPER_CUT_RIGHT;
        rightActionButton.SetActive(true);
        upperCutRightWidget.SetActive(true);
        instructionLabel.text = "Swipe, To Perform Upper Cut Right!";

        instructionLabel.GetComponent<UILocalize>().key = instructionLabel.text;
        Localization.LoadAndSelect(Localization.language);
        instructionLabel.GetComponent<TypewriterEffect>().ResetToBeginning();
    }

    /// <summary>
    /// Ignored in FINISHED, CROSS, HOOK_RIGHT and DOUBLE_TAP; success leads to the right hook
    /// before the left one.
    /// </summary>
    void upperCutRightPerformed()
    {
        if (state == TutorialState.FINISHED  || state == TutorialState.CROSS || state == TutorialState.HOOK_RIGHT || state == TutorialState.DOUBLE_TAP)
        {
            return;
        }
        rightActionButton.SetActive(false);
        upperCutRightWidget.SetActive(false);
        instructionLabel.text = "Great!!!";

        instructionLabel.GetComponent<UILocalize>().key = instructionLabel.text;
        Localization.LoadAndSelect(Localization.language);
        animateLabel();
        instructionLabel.GetComponent<TypewriterEffect>().ResetToBeginning();
        Invoke("startForHookRight", delayBetweenNextAction);
    }

    void startForHookRight()
    {
        state = TutorialState.HOOK_RIGHT;
        rightActionButton.SetActive(true);
        hookRightWidget.SetActive(true);
        instructionLabel.text = "Swipe, To Perform Hook Right!";

        instructionLabel.GetComponent<UILocalize>().key = instructionLabel.text;
        Localization.LoadAndSelect(Localization.language);
        instructionLabel.GetComponent<TypewriterEffect>().ResetToBeginning();
    }

    /// <summary>
    /// Ignored in FINISHED, UPPER_CUT_RIGHT, CROSS and DOUBLE_TAP; success leads to the left hook.
    /// </summary>
    void hookRightPerformed()
    {
        if (state == TutorialState.FINISHED || state == TutorialState.UPPER_CUT_RIGHT || state == TutorialState.CROSS || state == TutorialState.DOUBLE_TAP)
        {
            return;
        }
        rightActionButton.SetActive(false);
        hookRightWidget.SetActive(false);
        instructionLabel.text = "Great!!!";

        instructionLabel.GetComponent<UILocalize>().key = instructionLabel.text;
        Localization.LoadAndSelect(Localization.language);
        instructionLabel.GetComponent<TypewriterEffect>().ResetToBeginning();
        animateLabel();
        Invoke("startForHookLeft",delayBetweenNextAction);
    }

    void startForHookLeft()
    {
        state = TutorialState.HOOK_LEFT;
        leftActionButton.SetActive(true);
        hookLeftWidget.SetActive(true);
        instructionLabel.text = "Swipe, To Perform Hook Left!";

        instructionLabel.GetComponent<UILocalize>().key = instructionLabel.text;
        Localization.LoadAndSelect(Localization.language);
        instructionLabel.GetComponent<TypewriterEffect>().ResetToBeginning();
    }

    /// <summary>
    /// Ignored in FINISHED, CROSS, JAB and DOUBLE_TAP; success leads to the double tap step.
    /// </summary>
    void hookLeftPerformed()
    {
        if (state == TutorialState.FINISHED || state == TutorialState.CROSS || state == TutorialState.JAB || state == TutorialState.DOUBLE_TAP)
        {
            return;
        }
        leftActionButton.SetActive(false);
        hookLeftWidget.SetActive(false);
        instructionLabel.text = "Great!!!";

        instructionLabel.GetComponent<UILocalize>().key = instructionLabel.text;
        Localization.LoadAndSelect(Localization.language);
        animateLabel();
        instructionLabel.GetComponent<TypewriterEffect>().ResetToBeginning();
        Invoke("startForDoubleTapPunch", delayBetweenNextAction);
    }

    /// <summary>
    /// The last move taught, and the only step that shows both action buttons at once.
    /// </summary>
    void startForDoubleTapPunch()
    {
        state = TutorialState.DOUBLE_TAP;
        leftActionButton.SetActive(true);
        rightActionButton.SetActive(true);
        doubleTapWidget.SetActive(true);
        instructionLabel.text = "Double Tap, To Perform Double Punch!";

        instructionLabel.GetComponent<UILocalize>().key = instructionLabel.text;
        Localization.LoadAndSelect(Localization.language);
        instructionLabel.GetComponent<TypewriterEffect>().ResetToBeginning();
    }

    /// <summary>
    /// The guard lists every state except DOUBLE_TAP, and JAB covers the initial value, so this
    /// runs only during the double tap step.
    /// </summary>
    void doubleTapPerformed()
    {
        if (state == TutorialState.FINISHED || state == TutorialState.CROSS || state == TutorialState.JAB || state == TutorialState.HOOK_LEFT || state == TutorialState.HOOK_RIGHT || state == TutorialState.UPPER_CUT_LEFT || state == TutorialState.UPPER_CUT_RIGHT)
        {
            return;
        }
        rightActionButton.SetActive(false);
        leftActionButton.SetActive(false);
        doubleTapWidget.SetActive(false);
        instructionLabel.text = "Great!!!";

        instructionLabel.GetComponent<UILocalize>().key = instructionLabel.text;
        Localization.LoadAndSelect(Localization.language);
        animateLabel();
        instructionLabel.GetComponent<TypewriterEffect>().ResetToBeginning();
        // Setting FINISHED makes every performed handler return early from now on, since each
        // guard lists it.
        state = TutorialState.FINISHED;
        Invoke("endOfTutorialMessage", delayBetweenNextAction);
    }

    void endOfTutorialMessage()
    {
        instructionLabel.text = "Thats it for NOW !!!";

        instructionLabel.GetComponent<UILocalize>().key = instructionLabel.text;
        Localization.LoadAndSelect(Localization.language);
        instructionLabel.GetComponent<TypewriterEffect>().ResetToBeginning();  
        // Both action buttons come back for free practice once the lesson is over.
        leftActionButton.SetActive(true);
        rightActionButton.SetActive(true);

        Invoke("displayPracticeMessage", delayBetweenNextAction);
    }

    void displayPracticeMessage()
    {
        instructionLabel.text = "Do some practice and get your hands on";

        instructionLabel.GetComponent<UILocalize>().key = instructionLabel.text;
        Localization.LoadAndSelect(Localization.language);
        instructionLabel.GetComponent<TypewriterEffect>().ResetToBeginning();
        closeButton.SetActive(true);

        // The practice message stays for twice the step delay, six seconds at the default of 3,
        // before the panel hides.
        Invoke("distroyInstructionPanel", delayBetweenNextAction * 2);
    }

    /// <summary>
    /// Hides the label's parent object, which takes the whole instruction panel with it.
    /// </summary>
    void distroyInstructionPanel()
    {
        instructionLabel.gameObject.transform.parent.gameObject.SetActive(false);
    }

    void animateLabel()
    {
    }

    /// <summary>
    /// Destroy is deferred to the end of the frame, so the unlock and scene load below still run.
    /// It stores the Tutorial item as unlocked before loading the main menu scene.
    /// </summary>
    public void closeButtonCliced()
    {
        Destroy(transform.root.gameObject);
        GameConstants.unlockItem("Tutorial");
        ControllerScript.LoadMainMenuScene();
    }

    /// <summary>
    /// Spawns the settings menu on top without closing the tutorial.
    /// </summary>
    public void settingButtonCliced()
    {
        Instantiate(Resources.Load("SubMenus/SettingsMenu"));
    }
}
