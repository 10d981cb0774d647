/*
 * Starts at the main menu and checks where each button leads, what the profile and boxer screens
 * show, and which coin purchases succeed and get saved. Coins are saved before the run, so the
 * purchase tests trace exact balances from a known start. Follow-up runs in the same folder
 * confirm that choices persist.
 */
using Xunit;

/// <summary>The main menu, the profile and the boxer selection (jobs 1 to 15).</summary>
public class MenuTests : Player
{
    [Fact]
    public void StartOpensTheMainMenuWithCoinsNameAndOnlyTheCurrentBoxer()
    {
        // o[0] is the start's output, with the become-active ad state. o[1] shows only the first
        // boxer model.
        string[] o = Play("show");
        Assert.Contains("Ad state: OnBecomeActive", o[0]);
        Assert.Contains("MainMenu(Clone)\n  coinsLabel \"0\"\n  playerName \"Player\"", o[1]);
        Assert.Contains("Player16", o[1]);
        Assert.DoesNotContain("Player17", o[1]);
    }

    [Fact]
    public void QuickStartOpensTheMapInPlaceOfTheMainMenu()
    {
        string[] o = Play("send quickStartButtonClicked", "show");
        Assert.Contains("MapMenu(Clone)", o[2]);
        Assert.DoesNotContain("MainMenu(Clone)", o[2]);
    }

    [Fact]
    public void CareerModeOpensTheKnockoutLadder()
    {
        string[] o = Play("send GoToCareerModeScreen", "show");
        Assert.Contains("SuddenDeathTournament(Clone)", o[2]);
        Assert.Contains("matchTitleLabel \"Match 1\"", o[2]);
    }

    [Theory]
    [InlineData("editPlayerButtonClicked", "PlayerProfileMenu(Clone)")]
    [InlineData("PlayerSelectButtonClicked", "PlayerSelectMenu(Clone)")]
    [InlineData("settingButtonClicked", "OptionsScreen(Clone)")]
    public void MainMenuButtonsOpenTheirMenus(string button, string menu)
    {
        string[] o = Play("send " + button, "show");
        Assert.Contains(menu, o[2]);
        Assert.DoesNotContain("MainMenu(Clone)", o[2]);
    }

    [Fact]
    public void ClearAllForgetsEverySavedValue()
    {
        // The four keys cover coins, items, map stars and knockout progress, so clearing is
        // checked on each kind.
        Save("{\"coins\":\"500\",\"Skin1\":\"1\",\"Map16_Level1\":\"3\",\"Knockout#\":\"3\"}");
        Play("send clearAllClicked");
        foreach (string key in new[] { "coins", "Skin1", "Map16_Level1", "Knockout#" })
        {
            Assert.Null(Saved(key));
        }
    }

    [Theory]
    [InlineData("RateUsButtonClicked", "https://play.google.com/store/apps/details?id=com.example.boxing")]
    [InlineData("moreGames", "https://play.google.com/store/apps/developer?id=EXAMPLE_DEVELOPER")]
    [InlineData("YoutubeLink", "https://www.youtube.com/channel/EXAMPLE_CHANNEL_ID")]
    public void LinkButtonsOpenTheirAddresses(string button, string address)
    {
        // o[1] is the click's output, which must print an Open URL line with the given address.
        Assert.Contains("Open URL: " + address, Play("send " + button)[1]);
    }

    [Theory]
    [InlineData("send exitButton")]
    [InlineData("key Escape")]
    public void ExitQuitsTheProgram(string command)
    {
        // Quitting ends the output, so the show is never echoed and only two blocks remain: the
        // start and the quit command.
        string[] o = Play(command, "show");
        Assert.Contains("Application.Quit", o[1]);
        Assert.Equal(2, o.Length);
    }

    [Fact]
    public void ProfileSavesTheNameAndPutsItOnTheBoxer()
    {
        // OK saves the name and option (o[5]). After the one-second wait, o[7] is the main menu
        // with the new name, and the versus battle at o[10] uses it.
        string[] o = Play("send editPlayerButtonClicked", "type nameLabel Rocky", "click option2", "send okBtnClicked", "show", "wait 1", "show", "open Menus/VersusMenu", "send nextMatchButtonClicked", "wait 4");
        Assert.Contains("status \"updated\"", o[5]);
        Assert.Contains("MainMenu(Clone)\n  coinsLabel \"0\"\n  playerName \"Rocky\"", o[7]);
        Assert.Contains("Battle: Rocky vs Carlos", o[10]);
    }

    [Fact]
    public void ProfileCategoriesShowTheirLocksAndPutTheItemOn()
    {
        // Skin 2 is worn at o[4]. The list has no lock for item 0 and a 50-coin lock for item 1.
        // Picking hair 2 and then hair 3 leaves only Hair03 under the head. Edit-back returns to
        // the main widget at o[10].
        string[] o = Play("send editPlayerButtonClicked", "send skinButtonClicked", "send ItemButtonClicked 2", "show", "send hairButtonClicked", "send ItemButtonClicked 2", "send ItemButtonClicked 3", "show", "send editBackButtonClicked", "show");
        Assert.Contains("(skin texture: Skin02)", o[4]);
        Assert.Contains("skinWidget", o[4]);
        Assert.DoesNotContain("\n  0\n", o[4]);
        Assert.Contains("\n  1\n    price \"50\"", o[4]);
        Assert.Contains("Head\n      Hair03(Clone)", o[8]);
        Assert.DoesNotContain("Hair02", o[8]);
        Assert.Contains("mainWidget", o[10]);
        Assert.DoesNotContain("editWidget", o[10]);
    }

    [Fact]
    public void ProfileItemIsBoughtOnlyWithEnoughCoins()
    {
        Save("{\"coins\":\"100\"}");
        // From 100 coins, skin 1 costs 50 and leaves 50. Skin 3 then fails and keeps its lock, and
        // after the half-second wait the status is blank (o[9]). Hair has its own locks, so hair 1
        // is still locked at o[12], and the last unlock buys it with the remaining coins.
        string[] o = Play("send editPlayerButtonClicked", "send skinButtonClicked", "send unlockItem 1", "show", "wait 0.5", "send unlockItem 3", "show", "wait 0.5", "show", "send editBackButtonClicked", "send hairButtonClicked", "show", "send unlockItem 1");
        Assert.Contains("Header\n  coinsLabel \"50\"", o[4]);
        Assert.Contains("coinStatus \"bought successfully\"", o[4]);
        Assert.DoesNotContain("\n  1\n", o[4]);
        Assert.Equal("1", Saved("Skin1"));
        Assert.Contains("coinStatus \"not enough Coins\"", o[7]);
        Assert.Contains("\n  3\n", o[7]);
        Assert.Contains("Header\n  coinsLabel \"50\"", o[7]);
        Assert.Contains("coinStatus \"\"", o[9]);
        Assert.Contains("\n  1\n", o[12]);
        Assert.Equal("1", Saved("Hair1"));
    }

    [Fact]
    public void ProfileArrowsStepThroughTheTeamsAndSetTeamOne()
    {
        // Down from the default team gives China. Two ups step past the start to USA, which the
        // match end menu shows as team 1 at o[9].
        string[] o = Play("send editPlayerButtonClicked", "send downArrowClicked", "show", "send upArrowClicked", "send upArrowClicked", "show", "send backButtonClicked", "open SubMenus/TournamentMatchEndMenu", "show");
        Assert.Contains("team1Logo [China]", o[3]);
        Assert.Contains("team1Logo [USA]", o[6]);
        Assert.Contains("team1Label \"USA\"", o[9]);
    }

    [Theory]
    [InlineData("backButtonClicked", "MainMenu(Clone)")]
    [InlineData("countryClicked", "TeamSelectMenu(Clone)")]
    public void ProfileButtonsLeaveForTheirMenus(string button, string menu)
    {
        string[] o = Play("send editPlayerButtonClicked", "send " + button, "show");
        Assert.Contains(menu, o[3]);
        Assert.DoesNotContain("PlayerProfileMenu(Clone)", o[3]);
    }

    [Fact]
    public void BoxerSelectionShowsOkForAnOwnedBoxerAndBuyForALockedOne()
    {
        // Boxer 2 is locked at 200 and shows a buy button. Boxer 1 is owned and shows OK. The
        // preview model follows the picked boxer.
        string[] o = Play("send PlayerSelectButtonClicked", "send ItemButtonClicked 2", "show", "send ItemButtonClicked 1", "show");
        Assert.Contains("itemCost \"200\"", o[3]);
        Assert.Contains("buyButton", o[3]);
        Assert.DoesNotContain("okButton", o[3]);
        Assert.Contains("Player17", o[3]);
        Assert.DoesNotContain("Player16", o[3]);
        Assert.Contains("okButton", o[5]);
        Assert.DoesNotContain("buyButton", o[5]);
        Assert.Contains("Player16", o[5]);
    }

    [Fact]
    public void BoxerIsBoughtOnlyWithEnoughCoins()
    {
        Save("{\"coins\":\"300\"}");
        // 300 coins buy boxer 2 for 200, leaving 100. Boxer 3 keeps its lock and buy button and
        // the balance stays at 100, so its price is above 100.
        string[] o = Play("send PlayerSelectButtonClicked", "send ItemButtonClicked 2", "send unlockItem", "show", "send ItemButtonClicked 3", "send unlockItem", "show");
        Assert.Contains("Header\n  coinsLabel \"100\"", o[4]);
        Assert.DoesNotContain("BoxerLock1", o[4]);
        Assert.Contains("okButton", o[4]);
        Assert.Contains("BoxerLock2", o[7]);
        Assert.Contains("buyButton", o[7]);
        Assert.Contains("Header\n  coinsLabel \"100\"", o[7]);
    }

    [Fact]
    public void BoxerSelectionSavesTheBoxerAndName()
    {
        Save("{\"coins\":\"200\"}");
        // OK saves the bought boxer and typed name, and a second run in the same folder starts
        // with both.
        string[] o = Play("send PlayerSelectButtonClicked", "send ItemButtonClicked 2", "send unlockItem", "type nameLabel Ali", "send okBtnClicked", "wait 1", "show");
        Assert.Contains("MainMenu(Clone)", o[7]);
        string shown = Play("show")[1];
        Assert.Contains("playerName \"Ali\"", shown);
        Assert.Contains("Player17", shown);
        Assert.DoesNotContain("Player16", shown);
    }
}
