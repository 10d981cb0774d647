using UnityEngine;

public class ControllerScript
{
    public static int team1 = 1;
    public static int team2;
    public static int winningTeam;

    // Country names, which are also the flag sprites' names.
    static string[] arrayOfTeams = { "Argentina", "Brazil", "China", "England", "France", "Germany", "India", "Japan", "Mexico", "Pakistan", "Russia", "USA" };

    // The knockout tournament is on while UFE plays in knockout mode.
    public static bool isTorunament
    {
        get { return UFE.gameMode == GameMode.KnockoutMode; }
    }

    public static string[] getArrayOfTeams()
    {
        return arrayOfTeams;
    }

    public static string getTeamNameInt(int index)
    {
        return arrayOfTeams[index];
    }

    public static bool hasUserRatedApp()
    {
        return PlayerPrefs.GetInt("userRatedApp", 0) == 1;
    }

    public static void LoadGamePlayScene()
    {
        Application.LoadLevel("GamePlayScene");
    }

    public static void LoadMainMenuScene()
    {
        Application.LoadLevel("MainMenuScene");
    }
}
