/*
 * Opens the tutorial scene and sends the move events it asks for, with waits so that each prompt
 * appears before its move. The shows pin the instruction and buttons at each stage, from the first
 * jab prompt to the closing screen.
 */
using Xunit;

/// <summary>The tutorial (jobs 36 and 37).</summary>
public class TutorialTests : Player
{
    [Fact]
    public void EachMoveInTurnLeadsToTheNextAndAMoveOutOfTurnDoesNothing()
    {
        // An uppercut sent while the jab is asked for changes nothing (o[4]). The jab brings Great
        // at o[6]. Cross, both uppercuts and hook right follow, and hook left is asked for at
        // o[16]. After the double tap, the closing texts appear at o[22] and o[24], and six
        // seconds later only the close button remains (o[26]).
        string[] o = Play("open TutorialScene", "wait 6", "send upperCutLeftPerformed", "show", "send jabPerformed", "show",
            "wait 3", "send crossPerformed", "wait 3", "send upperCutLeftPerformed", "wait 3", "send upperCutRightPerformed", "wait 3", "send hookRightPerformed",
            "wait 3", "show", "send hookLeftPerformed", "show", "wait 3", "send doubleTapPerformed", "wait 3", "show", "wait 3", "show", "wait 6", "show");
        Assert.Contains("instructionLabel \"Tap, To Perform Jab!\"\n  leftJabButton\n  leftActionButton", o[4]);
        Assert.Contains("instructionLabel \"Great!!!\"", o[6]);
        Assert.DoesNotContain("leftJabButton", o[6]);
        Assert.Contains("instructionLabel \"Swipe, To Perform Hook Left!\"\n  hookLeftWidget\n  leftActionButton", o[16]);
        Assert.Contains("instructionLabel \"Great!!!\"", o[18]);
        Assert.DoesNotContain("ActionButton", o[18]);
        Assert.Contains("instructionLabel \"Thats it for NOW !!!\"\n  leftActionButton\n  rightActionButton", o[22]);
        Assert.Contains("instructionLabel \"Do some practice and get your hands on\"\n  closeButton\n", o[24]);
        Assert.DoesNotContain("instructionLabel", o[26]);
        Assert.Contains("closeButton", o[26]);
    }

    [Fact]
    public void CloseMarksTheTutorialDoneAndSettingsOpensTheSettingsMenu()
    {
        // Close returns to the main menu and saves Tutorial as 1.
        Assert.Contains("MainMenu(Clone)", Play("open TutorialScene", "send closeButtonCliced", "show")[3]);
        Assert.Equal("1", Saved("Tutorial"));
        Assert.Contains("SettingsMenu(Clone)", Play("open TutorialScene", "send settingButtonCliced", "show")[3]);
    }
}
