using System.Collections;
using UnityEngine;

public class GameModeManager
{
    public enum GameMode
    {
        MAP
    }

    public static GameMode mode;

    // The knockout ends after opponent 9.
    public static int tournamentTotalMatches = 9;
    static ArrayList playingTeams = new ArrayList();

    // The knockout's match number, kept by UFEGameConstants.
    public static int tournamentMatchNumber
    {
        get { return UFEGameConstants.getKnockoutMatchNumber(); }
    }

    // One team for each match. A match number kept from an earlier run finds none drawn yet, so
    // they are drawn again.
    public static ArrayList tornamentPlayingTeams
    {
        get
        {
            if (playingTeams.Count == 0 && tournamentMatchNumber > 0)
            {
                tournamentRandomTeamSelection();
            }
            return playingTeams;
        }
    }

    // Draws a different team for each match, none of them the player's own.
    public static void tournamentRandomTeamSelection()
    {
        string[] teams = ControllerScript.getArrayOfTeams();
        playingTeams.Clear();
        while (playingTeams.Count < tournamentTotalMatches)
        {
            int index = Random.Range(0, teams.Length);
            if (index != ControllerScript.team1 && !playingTeams.Contains(teams[index]))
            {
                playingTeams.Add(teams[index]);
            }
        }
    }

    public static string tournamentMatchTitle(int match)
    {
        return "Match " + (match + 1);
    }

    // Each match's opponent is more skilled than the one before.
    public static string tournamentTeamsSkillLevelPercentage(int match)
    {
        return (50 + 5 * match) + "%";
    }

    public static void tournamentQuitAndResetStaticVariables()
    {
        UFEGameConstants.setKnockoutMatchNumber(0);
        playingTeams.Clear();
    }
}
