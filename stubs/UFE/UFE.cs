// Stand-in for the UFE fighting engine: its config, its screens, and a battle's start and end. A
// plain stand-in, not the engine: nobody fights; the start's `win` and `lose` end the battle.
using System;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public enum GameMode
{
    VersusMode,
    StoryMode,
    MapMode,
    KnockoutMode
}

public class CharacterInformation
{
    public string characterName;
    public int lifePoints;
    public int maxGaugePoints;
    public PhysicsData physics = new PhysicsData();
}

public class PhysicsData
{
    public float weight;
}

public class GlobalInfo
{
    public CharacterInformation[] characters;
    public CharacterInformation player1Character;
    public CharacterInformation player2Character;
    public int currentRound = 1;
    // The screens' prefabs.
    public string mainMenuScreen;
    public string optionsScreen;
    public string storyModeOpeningScreen;
    public string versusModeScreen;
    public string versusModeAfterBattleScreen;
}

public static class UFE
{
    public static GlobalInfo config = new GlobalInfo();
    public static GameMode gameMode;
    /// <summary>Raised when a game ends, with the winner and the loser.</summary>
    public static event Action<CharacterInformation, CharacterInformation> OnGameEnds;
    static readonly bool[] cpu = new bool[3];
    static GameObject currentScreen;
    static GameObject battle;

    public static void SetCPU (int player, bool cpuToggle)
    {
        cpu[player] = cpuToggle;
    }

    public static void EnableCanvasScaler ()
    {
    }

    public static void DisableCanvasScaler ()
    {
    }

    /// <summary>Runs the action after that much game time.</summary>
    public static void DelayLocalAction (Action action, float seconds)
    {
        Engine.Schedule(action, seconds, null);
    }

    public static void PlayMusic (AudioClip music)
    {
        Debug.Log("Music: " + music.name);
    }

    public static void PlaySound (AudioClip sound)
    {
        Debug.Log("Sound: " + sound.name);
    }

    public static void StopSounds ()
    {
        Debug.Log("Sounds stopped");
    }

    public static void StartOptionsScreen ()
    {
        ShowScreen(config.optionsScreen);
    }

    public static void StartStoryModeOpeningScreen ()
    {
        ShowScreen(config.storyModeOpeningScreen);
    }

    public static void StartMainMenuScreen ()
    {
        ShowScreen(config.mainMenuScreen);
    }

    /// <summary>Shows the versus screen, then starts the battle three seconds later unless another screen came first.</summary>
    public static void StartVersusModeScreen ()
    {
        GameObject screen = ShowScreen(config.versusModeScreen);
        DelayLocalAction(() => {
            if (screen != null && currentScreen == screen) StartGame();
        }, 3f);
    }

    public static void StartGame ()
    {
        if (currentScreen != null) UnityEngine.Object.Destroy(currentScreen);
        currentScreen = null;
        new GameObject("HUD").tag = "HUD";
        battle = new GameObject("GameController");
        battle.tag = "GameController";
        battle.AddComponent<TouchController>();
        Debug.Log("Battle: " + Fighter(1, config.player1Character) + " vs " + Fighter(2, config.player2Character));
    }

    static string Fighter (int player, CharacterInformation character)
    {
        return character.characterName + (cpu[player] ? " (CPU)" : "");
    }

    /// <summary>Ends the battle with player 1 winning or losing in that round, and shows the after-battle screen.</summary>
    public static void EndBattle (bool player1Wins, int round)
    {
        if (battle == null)
        {
            Debug.Log("No battle is on.");
            return;
        }
        battle = null;
        config.currentRound = round;
        CharacterInformation p1 = config.player1Character, p2 = config.player2Character;
        if (OnGameEnds != null) OnGameEnds(player1Wins ? p1 : p2, player1Wins ? p2 : p1);
        ShowScreen(config.versusModeAfterBattleScreen);
    }

    /// <summary>Closes the screen shown before, shows this one and calls its OnShow.</summary>
    static GameObject ShowScreen (string prefab)
    {
        if (currentScreen != null) UnityEngine.Object.Destroy(currentScreen);
        currentScreen = (GameObject)UnityEngine.Object.Instantiate(Resources.Load(prefab));
        UFEScreen screen = currentScreen.GetComponent<UFEScreen>();
        if (screen != null) screen.OnShow();
        return currentScreen;
    }
}

public class UFEScreen : MonoBehaviour
{
    void Update ()
    {
        DoFixedUpdate();
    }

    /// <summary>Called every frame while the screen is shown.</summary>
    public virtual void DoFixedUpdate ()
    {
    }

    public virtual void OnShow ()
    {
    }

    public void DefaultNavigationSystem (AudioClip moveCursorSound, AudioClip selectSound, AudioClip cancelSound, Action cancelAction)
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            UFE.PlaySound(cancelSound);
            cancelAction();
        }
    }

    public void GoToMainMenu ()
    {
        UFE.StartMainMenuScreen();
    }

    public Selectable FindFirstSelectable ()
    {
        return GetComponentInChildren<Selectable>();
    }

    public void HighlightOption (Selectable option, BaseEventData pointerEvent)
    {
        if (option != null) Debug.Log("Highlighted: " + option.name);
    }
}

public class VersusModeScreen : UFEScreen
{
}

public class VersusModeAfterBattleScreen : UFEScreen
{
}

/// <summary>The battle's touch input.</summary>
public class TouchController : MonoBehaviour
{
}
