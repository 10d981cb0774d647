using UnityEngine;

public class GameConstants
{
    public enum GameMode
    {
        MAP
    }

    public static GameMode mode;
    public static int MapLevelNo;
    public static int CurrentPlayer = 16;
    public static bool isfirstTime = true;
    // Nothing records video here, so the replay button stays hidden.
    public static bool isEveryPlayVideoSupported = false;

    // One price for each item of a customisation category, and one for each boxer 16 to 18.
    public static int[] itemPrice = { 0, 50, 100, 150, 200, 250 };
    public static int[] PlayerPrice = { 0, 200, 400 };

    public static string getPlayerName()
    {
        return PlayerPrefs.GetString("playerName", "Player");
    }

    public static string getTempPlayerName()
    {
        return PlayerPrefs.GetString("tempPlayerName", getPlayerName());
    }

    public static int getCoins()
    {
        return PlayerPrefs.GetInt("coins", 0);
    }

    public static void updateCoins(int coins)
    {
        PlayerPrefs.SetInt("coins", coins);
    }

    public static bool isItemUnlocked(string name)
    {
        return PlayerPrefs.GetInt(name, 0) == 1;
    }

    public static void unlockItem(string name)
    {
        PlayerPrefs.SetInt(name, 1);
    }

    // Item 0 of each category and the first boxer cost nothing.
    public static void unlockLimitedItems()
    {
        unlockItem("Skin0");
        unlockItem("Shirt0");
        unlockItem("Band0");
        unlockItem("Belt0");
        unlockItem("Trouser0");
        unlockItem("Hair0");
        unlockItem("Player16");
    }

    public static int GetCurrentPlayer()
    {
        return PlayerPrefs.GetInt("currentPlayer", 16);
    }

    public static void saveCurrentPlayer(int player)
    {
        PlayerPrefs.SetInt("currentPlayer", player);
    }

    public static void setHairs(int hair)
    {
        PlayerPrefs.SetInt("hairs", hair);
    }

    // The versus menu's bars are full at 5000 health and 2000 stamina.
    public static int getHealth(int player)
    {
        return PlayerPrefs.GetInt("health" + player, 3000);
    }

    public static void setHealth(int player, int health)
    {
        PlayerPrefs.SetInt("health" + player, health);
    }

    public static int getStamina(int player)
    {
        return PlayerPrefs.GetInt("stamina" + player, 1000);
    }

    public static void setStamina(int player, int stamina)
    {
        PlayerPrefs.SetInt("stamina" + player, stamina);
    }

    // The knockout's match number is kept by UFEGameConstants and reset by GameModeManager.
    public static int suddenDeathMatchNumber
    {
        get { return UFEGameConstants.getKnockoutMatchNumber(); }
    }

    public static int suddenDeathTotalMatches
    {
        get { return GameModeManager.tournamentTotalMatches; }
    }

    public static void SuddenDeathQuitAndResetStaticVariables()
    {
        GameModeManager.tournamentQuitAndResetStaticVariables();
    }
}
