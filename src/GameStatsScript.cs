/// <summary>
/// Two static goal counts, one for each side, with no behaviour attached.
/// </summary>
public class GameStatsScript
{
    public static int ownTeamGoals;
    public static int otherTeamGoals;
}
