/*
 * Connects the menus to UFE's config: it sets player 1 from the saved boxer and player 2 from a
 * cycling opponent index, and it opens menu prefabs. On UFE.OnGameEnds it records the winner, the
 * loser and whether the player won, mapping that result to a ControllerScript team. The first
 * instance becomes the static instance and survives scene loads.
 */
using UnityEngine;

/// <summary>
/// Joins the menus to UFE: picks both fighters and hears how each game ends. One instance is kept
/// across scenes.
/// </summary>
public class UFEBridgeScript : MonoBehaviour
{
    public enum MenuState
    {
        MAIN_MENU,
        MAP_MENU,
        PLAYER_SELECT_MENU,
        VERSUS_MENU
    }

    public static UFEBridgeScript instance;
    public static MenuState state;

    public int enemyIndex;
    public string enemyName;
    public string winnerName;
    public string looserName;
    public string Category;

    // Characters 0 to 15 are the opponents.
    const int opponentCount = 16;
    Vector3 cameraInitialPosition;

    void Awake()
    {
        // A later copy, such as the one a reloaded MainMenuScene builds, is destroyed before it
        // subscribes, so OnGameEnds is handled only once per game.
        if (instance != null)
        {
            Destroy(gameObject);
            return;
        }
        instance = this;
        DontDestroyOnLoad(gameObject);
        // An object tagged MainCamera must already exist; its position here is what
        // setCameraToInitialPosition restores.
        cameraInitialPosition = GameObject.FindGameObjectWithTag("MainCamera").transform.position;
        UFE.OnGameEnds += OnGameEnds;
    }

    public void setCameraToInitialPosition()
    {
        GameObject.FindGameObjectWithTag("MainCamera").transform.position = cameraInitialPosition;
    }

    public void selectMyPlayer()
    {
        UFE.config.player1Character = UFE.config.characters[GameConstants.GetCurrentPlayer()];
    }

    public void InstantiateEnemy()
    {
        selectEnemy();
        enemyName = UFE.config.player2Character.characterName;
    }

    public void selectEnemy()
    {
        UFE.config.player2Character = UFE.config.characters[enemyIndex];
    }

    public void enemyChangeIndexUp()
    {
        // Wraps within 0 to 15, so 15 steps up to 0.
        enemyIndex = (enemyIndex + 1) % opponentCount;
        InstantiateEnemy();
    }

    public void enemyChangeIndexDown()
    {
        // Adding 16 first keeps the value positive: from 0 this gives (0 + 16 - 1) % 16 = 15.
        enemyIndex = (enemyIndex + opponentCount - 1) % opponentCount;
        InstantiateEnemy();
    }

    public void fightMenuCalled()
    {
        UFE.StartVersusModeScreen();
    }

    public void mainMenuCalled()
    {
        Instantiate(Resources.Load("Menus/MainMenu"));
    }

    public void GoToKnockoutModeScreen()
    {
        Instantiate(Resources.Load("Menus/SuddenDeathTournament"));
    }

    public void GoToMapModeScreen()
    {
        Instantiate(Resources.Load("Menus/MapMenu"));
    }

    void OnGameEnds(CharacterInformation winner, CharacterInformation loser)
    {
        winnerName = winner.characterName;
        looserName = loser.characterName;
        // Compares the references against player 1's character, so any winner other than player 1
        // counts as "cpu".
        Category = winner == UFE.config.player1Character ? "me" : "cpu";
        ControllerScript.winningTeam = Category == "me" ? ControllerScript.team1 : ControllerScript.team2;
    }
}
