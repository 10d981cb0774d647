/*
 * Drives the game through Play, which starts a fresh process for each call and returns one output
 * block per command, so o[k] is what the k-th command printed and o[0] is what the start printed.
 * Each test walks a route through the map, the versus menu, the knockout ladder or a fight, then
 * checks the printed scene tree, sounds, ad states and saved values. Save writes starting values
 * before a run. A second Play in the same test reuses the folder and so sees what the first run
 * saved. Fight expands to three commands and MapWins to six per level, which sets the indices
 * below.
 */
using System.Text.RegularExpressions;
using Xunit;

/// <summary>The level map, the versus menu, the versus screen and the after-battle screen (jobs 16 to 29).</summary>
public class FightTests : Player
{
    [Fact]
    public void MapUnlocksLevelsByTheCurrentBoxersStars()
    {
        // The 200 coins pay for the second boxer bought at step 12, and the level-1 win adds to
        // them.
        Save("{\"coins\":\"200\"}");
        // MapWins(1) is six commands, so o[7] is the map reopened after winning level 1, and the
        // next level to play is 2. o[15] is the map after the new boxer is bought and picked, and
        // it is back at level 1 because that boxer has won nothing.
        string[] o = Play([.. MapWins(1), "send quickStartButtonClicked", "show", "send Back", "send PlayerSelectButtonClicked", "send ItemButtonClicked 2", "send unlockItem", "send okBtnClicked", "wait 1", "send quickStartButtonClicked"]);
        Assert.Contains("Current Level:2", o[7]);
        // After one win, the first belt has its text and the second is still blank.
        Assert.Contains("whiteBelt \"get it \\n now\"", o[8]);
        Assert.Contains("yellowBelt \"\"", o[8]);
        Assert.Contains("Current Level:1", o[15]);
    }

    [Fact]
    public void ClickingAReachedLevelOpensTheVersusMenuAndALockedOneDoesNothing()
    {
        // A fresh save has not reached level 2, so clicking it leaves only the map in o[3].
        // Clicking level 1 logs the analytics event and replaces the map with the versus menu.
        string[] o = Play("send quickStartButtonClicked", "level 2", "show", "level 1", "show");
        Assert.Contains("MapMenu(Clone)", o[3]);
        Assert.DoesNotContain("VersusMenu(Clone)", o[3]);
        Assert.Contains("Analytics event LevelNumber: level=1", o[4]);
        Assert.Contains("VersusMenu(Clone)", o[5]);
        Assert.DoesNotContain("MapMenu(Clone)", o[5]);
    }

    [Fact]
    public void BeltChangesOnlyWhenItsLevelIsReached()
    {
        // MapWins(4) is 24 commands, so the three shows land at o[27], o[29] and o[31]. Four wins
        // reach white and yellow, and each changes the texture. Orange is not reached, so the
        // texture stays as yellow left it.
        string[] o = Play([.. MapWins(4), "send quickStartButtonClicked", "send changeBelt White", "show", "send changeBelt Yellow", "show", "send changeBelt Orange", "show"]);
        Assert.Contains("(playerBelt[0] texture: Belt01)", o[27]);
        Assert.Contains("(playerBelt[0] texture: Belt07)", o[29]);
        Assert.Contains("(playerBelt[0] texture: Belt07)", o[31]);
    }

    [Fact]
    public void MapBackReturnsToTheMainMenu()
    {
        // Back prints the main-menu ad state at o[2], and the show at o[3] finds the map gone.
        string[] o = Play("send quickStartButtonClicked", "send Back", "show");
        Assert.Contains("Ad state: OnMainMenu", o[2]);
        Assert.Contains("MainMenu(Clone)", o[3]);
        Assert.DoesNotContain("MapMenu(Clone)", o[3]);
    }

    /// <summary>
    /// Each route ends on the versus menu of one mode: opened directly, from map level 1, or in the
    /// knockout after winning match 1 and returning, which brings the second opponent. The show
    /// follows the route, hence index route.Length + 1. The player's own stats are the same in
    /// every mode.
    /// </summary>
    [Theory]
    [InlineData(new[] { "open Menus/VersusMenu" }, "Carlos", "0.21")]
    [InlineData(new[] { "send quickStartButtonClicked", "level 1" }, "Carlos", "0.24")]
    [InlineData(new[] { "send GoToCareerModeScreen", "send nextButtonClicked", "send nextMatchButtonClicked", "wait 4", "win", "key Escape", "send GoToCareerModeScreen", "send nextButtonClicked" }, "Dmitri", "0.32")]
    public void VersusMenuShowsTheOpponentOfTheModeAndBothBoxersStats(string[] route, string opponent, string opponentHealth)
    {
        string shown = Play([.. route, "show"])[route.Length + 1];
        Assert.Contains("player1Name \"Player\"\n  player2Name \"" + opponent + "\"", shown);
        Assert.Contains("ownhealth = 0.6\n  enemyHealth = " + opponentHealth + "\n  ownGauge = 0.5", shown);
        Assert.Contains("ownWeight \"92 kg\"", shown);
    }

    [Fact]
    public void HealthAndPowerAreBoughtWithCoinsAndSaved()
    {
        // From 200 coins, health costs 50 (200 to 150) and the first power costs 100 (150 to 50).
        // The second power needs 100 with only 50 left, so the alert reports the 50 still missing.
        Save("{\"coins\":\"200\"}");
        string[] o = Play("open Menus/VersusMenu", "send addHealth", "show", "send addPower", "show", "send addPower", "show");
        Assert.Contains("ownhealth = 0.62", o[3]);
        Assert.Contains("Header\n  coinsLabel \"150\"", o[3]);
        Assert.Contains("ownGauge = 0.51", o[5]);
        Assert.Contains("Header\n  coinsLabel \"50\"", o[5]);
        Assert.Contains("CoinsAlertDialog(Clone)\n  requiredCoinsLabel \"50\"", o[7]);
        // A new run in the same folder reads the bought stats back from the save.
        string shown = Play("open Menus/VersusMenu", "show")[2];
        Assert.Contains("ownhealth = 0.62", shown);
        Assert.Contains("ownGauge = 0.51", shown);
    }

    [Fact]
    public void VersusModeStepsThroughTheOpponentsWrappingRound()
    {
        // From the first opponent, up gives Dmitri at o[3]. Three downs then step back past the
        // first opponent and wrap to the end of the list, shown as Quentin at o[7].
        string[] o = Play("open Menus/VersusMenu", "send changeEnemyIndexUp", "show", "send changeEnemyIndexDown", "send changeEnemyIndexDown", "send changeEnemyIndexDown", "show");
        Assert.Contains("player2Name \"Dmitri\"", o[3]);
        Assert.Contains("player2Name \"Quentin\"", o[7]);
    }

    [Fact]
    public void NextMatchShowsTheVersusScreenThenTheBattle()
    {
        // nextMatch sets the playing ad state and shows the versus screen at o[4]. Only the
        // four-second wait starts the battle (o[5]) and swaps the screen for the HUD and game
        // controller (o[6]).
        string[] o = Play("send quickStartButtonClicked", "level 1", "send nextMatchButtonClicked", "show", "wait 4", "show");
        Assert.Contains("Ad state: OnPlaying", o[3]);
        Assert.Contains("VersusModeScreen(Clone)", o[4]);
        Assert.DoesNotContain("VersusMenu(Clone)", o[4]);
        Assert.Contains("Battle: Player vs Carlos (CPU)", o[5]);
        Assert.Contains("HUD", o[6]);
        Assert.Contains("GameController", o[6]);
        Assert.DoesNotContain("VersusModeScreen(Clone)", o[6]);
    }

    [Theory]
    [InlineData(new[] { "open Menus/VersusMenu" }, "MainMenu(Clone)")]
    [InlineData(new[] { "send GoToCareerModeScreen", "send nextButtonClicked" }, "SuddenDeathTournament(Clone)")]
    [InlineData(new[] { "send quickStartButtonClicked", "level 1" }, "MapMenu(Clone)")]
    public void VersusMenuBackReturnsByMode(string[] route, string menu)
    {
        // The show follows the route and the back click, so it sits at route.Length + 2. Back
        // leads to the menu the route came from.
        string shown = Play([.. route, "send backButtonClicked", "show"])[route.Length + 2];
        Assert.Contains(menu, shown);
        Assert.DoesNotContain("VersusMenu(Clone)", shown);
    }

    [Fact]
    public void VersusScreenHighlightsPlaysAfterTheDelayAndEscapeLeavesIt()
    {
        // The third command prints the highlight and the stopped sounds at o[3], with no music
        // yet. The one-second wait then starts music and the load sound (o[4]). Escape plays the
        // cancel sound, and o[6] is the main menu. The final three-second wait prints no battle,
        // so leaving the screen also drops the pending battle.
        string[] o = Play("send quickStartButtonClicked", "level 1", "send nextMatchButtonClicked", "wait 1", "key Escape", "show", "wait 3");
        Assert.Contains("Highlighted: FightButton\nSounds stopped", o[3]);
        Assert.DoesNotContain("Music", o[3]);
        Assert.Contains("Music: music\nSound: onLoadSound", o[4]);
        Assert.Contains("Sound: cancelSound", o[5]);
        Assert.Contains("MainMenu(Clone)", o[6]);
        Assert.DoesNotContain("VersusModeScreen(Clone)", o[6]);
        Assert.DoesNotContain("Battle", o[7]);
    }

    [Fact]
    public void KnockoutWinPaysAndGoesOnAndALossEndsTheRun()
    {
        // Commands 1 to 5 win the first knockout match, and after the 1.5-second wait o[7] shows a
        // 20-coin prize and a next-battle button. The ladder then shows Match 2 (o[10]). Losing
        // that match gives no next button (o[15]), and the ladder is back at Match 1 (o[18]). Only
        // the win paid, so 20 coins are saved.
        string[] o = Play(["send GoToCareerModeScreen", "send nextButtonClicked", .. Fight("win"), "wait 1.5", "show", "key Escape", "send GoToCareerModeScreen", "show", "send nextButtonClicked", .. Fight("lose"), "show", "key Escape", "send GoToCareerModeScreen", "show"]);
        Assert.Contains("coinLabel \"20\"\n  instruction \"Great !!! you kick out Carlos\"\n  nextBattleButton", o[7]);
        Assert.Contains("matchTitleLabel \"Match 2\"", o[10]);
        Assert.Contains("instruction \"you are knocked out !!! better luck next time\"", o[15]);
        Assert.Contains("descriptionLabel \"KNOCKED OUT !!!\"", o[15]);
        Assert.DoesNotContain("nextBattleButton", o[15]);
        Assert.Contains("matchTitleLabel \"Match 1\"", o[18]);
        Assert.Equal("20", Saved("coins"));
    }

    [Fact]
    public void KnockoutWinOverTheLastOpponentIsTheWinnersSummary()
    {
        // A saved Knockout# of 8 starts the run at its last match, fought against Kenji (o[4]).
        // Winning it shows the winner's text with no next button, and no coins key is written.
        Save("{\"Knockout#\":\"8\"}");
        string[] o = Play(["send GoToCareerModeScreen", "send nextButtonClicked", .. Fight("win"), "show"]);
        Assert.Contains("Battle: Player vs Kenji (CPU)", o[4]);
        Assert.Contains("instruction \"Congratulations, you kicked out all your enemies !!!\"", o[6]);
        Assert.Contains("descriptionLabel \"WINNER !!!\"", o[6]);
        Assert.DoesNotContain("nextBattleButton", o[6]);
        Assert.Null(Saved("coins"));
    }

    [Fact]
    public void MapWinSavesStarsAndPaysByLevelAndALossFails()
    {
        // Level 1 is won with a plain win, which saves 3 stars and pays 10 or 20 coins. Level 2 is
        // won with "win 3" and saves 1 or 2 stars. Level 3 is lost at o[20] and saves no stars.
        // The test accepts several coin totals because each prize can vary.
        string[] o = Play(["send quickStartButtonClicked", "level 1", .. Fight("win"), "wait 1.5", "show", "key Escape", "send quickStartButtonClicked", "level 2", .. Fight("win 3"), "key Escape", "send quickStartButtonClicked", "level 3", .. Fight("lose"), "show"]);
        Assert.Contains("instruction \"Level - 1 cleared\"", o[7]);
        Assert.Matches("coinLabel \"(10|20)\"", o[7]);
        Assert.Equal("3", Saved("Map16_Level1"));
        Assert.Contains(Saved("Map16_Level2"), new[] { "1", "2" });
        Assert.Contains(Saved("coins"), new[] { "30", "40", "50", "60" });
        Assert.Contains("instruction \"Level-3 failed\"", o[20]);
        Assert.Null(Saved("Map16_Level3"));
    }

    [Fact]
    public void EveryFifthLevelOpensTheMagicBoxOnce()
    {
        // After MapWins(4), the first win of level 5 shows the magic menu at o[30]. After winning
        // level 5 a second time, the show at o[37] holds exactly one MagicMenu entry.
        string[] o = Play([.. MapWins(4), "send quickStartButtonClicked", "level 5", .. Fight("win"), "show", "key Escape", "send quickStartButtonClicked", "level 5", .. Fight("win"), "show"]);
        Assert.Contains("MagicMenu(Clone)", o[30]);
        Assert.Single(Regex.Matches(o[37], "MagicMenu"));
    }

    [Theory]
    [InlineData("win", "Welldone, you just smashed Carlos")]
    [InlineData("lose", "Oh looser, Better luck next time")]
    public void VersusModeResultNamesTheWinnerOrTheLoser(string end, string line)
    {
        // o[5] is the show after opening the menu and the three fight commands. Versus mode offers
        // a repeat button and no next button.
        string shown = Play(["open Menus/VersusMenu", .. Fight(end), "show"])[5];
        Assert.Contains("instruction \"" + line + "\"", shown);
        Assert.Contains("repeatBattleButton", shown);
        Assert.DoesNotContain("nextBattleButton", shown);
    }

    [Fact]
    public void AfterBattleAsksForARatingAfterAWinAndEscapeGoesToTheMainMenu()
    {
        // The win at step 5 stops sounds and sets the game-over ad state. o[6] shows the rating
        // dialog with the HUD, controller and replay button gone, and after Escape o[8] is the
        // main menu. A lost fight, run in a new process, shows no rating dialog at o[6].
        string[] o = Play(["send quickStartButtonClicked", "level 1", .. Fight("win"), "show", "key Escape", "show"]);
        Assert.Contains("Sounds stopped\nAd state: OnGameOver", o[5]);
        Assert.Contains("5StarRatingDialog(Clone)", o[6]);
        foreach (string hidden in new[] { "HUD", "GameController", "replayButton" })
        {
            Assert.DoesNotContain(hidden, o[6]);
        }
        Assert.Contains("MainMenu(Clone)", o[8]);
        Assert.DoesNotContain("VersusModeAfterBattleScreen(Clone)", o[8]);
        Assert.DoesNotContain("5StarRatingDialog", Play(["send quickStartButtonClicked", "level 1", .. Fight("lose"), "show"])[6]);
    }
}
