/*
 * Checks the knockout ladder, the random team draw and the end-of-match menu, starting from the
 * main menu. The saved Knockout# value sets where the run stands. Tests save 2, 7 or 8 to start
 * partway up the ladder, and quitting resets it to 0. Because the draws are random, one test
 * repeats three times and checks only what holds for any draw.
 */
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

/// <summary>The knockout ladder, the tournament manager and the tournament match end menu (jobs 30 to 35).</summary>
public class KnockoutTests : Player
{
    [Fact]
    public void LadderShowsTheDrawnTeamsAndTheMatchesPlayedUpToTheSavedOne()
    {
        // Knockout# 2 puts the run at Match 3 of 9. Played matches show percentages. Six later
        // matches show "---" twice each, hence the halving, and a question mark each. The nine
        // logos all differ, and none is Brazil, the player's team 1.
        Save("{\"Knockout#\":\"2\"}");
        string shown = Play("send GoToCareerModeScreen", "show")[2];
        Assert.Contains("matchTitleLabel \"Match 3\"", shown);
        Assert.Contains("title \"Match 9\"", shown);
        Assert.Contains("value \"60%\"", shown);
        Assert.DoesNotContain("value \"65%\"", shown);
        Assert.Equal(6, Regex.Matches(shown, "value \"---\"").Count / 2);
        Assert.Equal(6, Regex.Matches(shown, "questionMark").Count);
        string[] teams = Regex.Matches(shown, "logo \\[(\\w+)\\]").Select(m => m.Groups[1].Value).ToArray();
        Assert.Equal(9, teams.Distinct().Count());
        Assert.DoesNotContain("Brazil", teams);
    }

    [Fact]
    public void LadderNextOpensTheVersusMenuForTheCurrentMatch()
    {
        string shown = Play("send GoToCareerModeScreen", "send nextButtonClicked", "show")[3];
        Assert.Contains("VersusMenu(Clone)\n  player1Name \"Player\"\n  player2Name \"Carlos\"", shown);
        Assert.DoesNotContain("SuddenDeathTournament(Clone)", shown);
    }

    [Fact]
    public void LadderBackAsksAndItsConfirmQuitsTheTournament()
    {
        Save("{\"Knockout#\":\"2\"}");
        // Back asks first (o[3], with no coin widget). Confirming goes to team selection and
        // resets Knockout# from 2 to 0.
        string[] o = Play("send GoToCareerModeScreen", "send backButtonClicked", "show", "send confirmButtonClicked", "show");
        Assert.Contains("AlertDialog(Clone)\n  descriptionLabel \"are you sure you want to quit tournament ?\"\n  closeButton", o[3]);
        Assert.DoesNotContain("coinWidget", o[3]);
        Assert.Contains("TeamSelectMenu(Clone)", o[5]);
        Assert.DoesNotContain("SuddenDeathTournament(Clone)", o[5]);
        Assert.DoesNotContain("AlertDialog(Clone)", o[5]);
        Assert.Equal("0", Saved("Knockout#"));
    }

    [Fact]
    public void TournamentManagerStaysOnlyInTheKnockoutAndNeverDrawsTheOwnTeam()
    {
        for (int run = 0; run < 3; run++)
        {
            // Step 1 shows the main menu before the knockout opens, step 2 opens it, and seven
            // redraws follow. Across all output there must be eight "1 VS n" lines, none drawing
            // team 1 against itself. Reopening the main menu scene must leave a single manager in
            // o[12].
            string[] o = Play(["show", "send GoToCareerModeScreen", "open MainMenuScene", .. Enumerable.Repeat("send selectRandomTeamsForTournament", 7), "open MainMenuScene", "show"]);
            Assert.DoesNotContain("TournamentManager", o[1]);
            string[] drawn = Regex.Matches(string.Join("", o), "1 VS (\\d+)").Select(m => m.Groups[1].Value).ToArray();
            Assert.Equal(8, drawn.Length);
            Assert.DoesNotContain("1", drawn);
            Assert.Single(Regex.Matches(o[12], "TournamentManager"));
        }
    }

    /// <summary>
    /// With no route, the menu shows Match 1 and no next button. After winning match 1, it shows
    /// Match 2 with a next button. With Knockout# 7 and a win, it shows Match 9, the last, again
    /// with no next button. The show sits at route.Length + 2.
    /// </summary>
    [Theory]
    [InlineData("", new string[0], "Match 1", false)]
    [InlineData("", new[] { "send GoToCareerModeScreen", "send nextButtonClicked", "send nextMatchButtonClicked", "wait 4", "win" }, "Match 2", true)]
    [InlineData("{\"Knockout#\":\"7\"}", new[] { "send GoToCareerModeScreen", "send nextButtonClicked", "send nextMatchButtonClicked", "wait 4", "win" }, "Match 9", false)]
    public void MatchEndOffersTheNextMatchOnlyAfterAWonMatchNotTheLast(string saved, string[] route, string title, bool next)
    {
        Save(saved == "" ? "{}" : saved);
        string shown = Play([.. route, "open SubMenus/TournamentMatchEndMenu", "show"])[route.Length + 2];
        Assert.Contains("menuTitleLabel \"" + title + "\"", shown);
        Assert.Contains("goalsLabel \"0 - 0\"", shown);
        Assert.Contains("team1Label \"Brazil\"", shown);
        Assert.Contains("team1Sprite [Brazil]", shown);
        Assert.Equal(next, shown.Contains("nextMatchButton"));
    }

    [Fact]
    public void MatchEndRestartsGoesToTheNextMatchOrQuits()
    {
        // won is six commands, so index 7 is the output of the command that follows it.
        string[] won = ["send GoToCareerModeScreen", "send nextButtonClicked", .. Fight("win"), "open SubMenus/TournamentMatchEndMenu"];
        string[] o = Play([.. won, "send restartButtonClicked", "show"]);
        Assert.Contains("Battle: Player vs Carlos (CPU)", o[7]);
        Assert.Contains("HUD", o[8]);
        Assert.DoesNotContain("TournamentMatchEndMenu(Clone)", o[8]);
        // Every Play here shares the folder, so the save is reset before the next scenario.
        Save("{}");
        Assert.Contains("VersusMenu(Clone)\n  player1Name \"Player\"\n  player2Name \"Dmitri\"", Play([.. won, "send nextMatchButtonClicked", "show"])[8]);
        Save("{}");
        o = Play("open SubMenus/TournamentMatchEndMenu", "send QuitMatchButtonClicked", "show", "send confirmButtonClicked", "show");
        Assert.Contains("descriptionLabel \"quit tournament?\"", o[3]);
        Assert.Contains("MainMenu(Clone)", o[5]);
        // At Knockout# 8, quitting skips the confirmation and still resets the value to 0.
        Save("{\"Knockout#\":\"8\"}");
        o = Play("open SubMenus/TournamentMatchEndMenu", "send QuitMatchButtonClicked", "show");
        Assert.Contains("MainMenu(Clone)", o[3]);
        Assert.DoesNotContain("AlertDialog", o[3]);
        Assert.Equal("0", Saved("Knockout#"));
    }
}
