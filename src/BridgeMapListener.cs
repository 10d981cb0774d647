/*
 * Drives the level-map menu. On Start it finds the highest unlocked level from stored star counts
 * and relabels every belt whose level threshold has been reached. While enabled it listens to the
 * map's static events; reaching a level records it, sends an analytics event, opens the versus
 * menu and destroys this menu. Back returns to the main menu, and changeBelt swaps the player's
 * belt texture. CheckUnlockedLevel refreshes the shared static currentLevelNumber before each use.
 */
using System.Collections.Generic;
using UnityEngine;
using Assets.Plugins.SmartLevelsMap.Scripts;
using UnityEngine.Analytics;

public class BridgeMapListener : MonoBehaviour {

    public int SelectedLevelNumber;
    public Material[] playerBelt;
    public UILabel whiteBelt ;
    public UILabel greenBelt ;
    public UILabel blueBelt ;
    public UILabel orangeBelt;
    public UILabel redBelt;
    public UILabel blackBelt ;
    public UILabel violetBelt ;
    public UILabel brownBelt ;
    public UILabel yellowBelt;
    public static int currentLevelNumber ;
    int number = 1;
    


    /// <summary>
    /// Static, so every instance and the static lock checks read stars through the same manager.
    /// </summary>
    static IMapProgressManager _mapProgressManager = new PlayerPrefsMapProgressManager();

    void Awake() {
        // Set in Awake so the player is in place before Start reads progress.
        PlayerPrefsMapProgressManager.PlayerMap = GameConstants.CurrentPlayer;
        Debug.Log ("/////"+GameConstants.CurrentPlayer);
	}

    void Start() 
    {
        UFEBridgeScript.state = UFEBridgeScript.MenuState.MAP_MENU;
        UFEBridgeScript.instance.setCameraToInitialPosition();
        CheckUnlockedLevel();
        Debug.Log("Current Level:"+ currentLevelNumber);
        // The thresholds add up: with currentLevelNumber 12 the white, yellow and orange labels
        // change.
        if (currentLevelNumber >= 1) 
        {
            whiteBelt.text = "get it \n now";
        }
        if (currentLevelNumber >= 5) 
        {
            yellowBelt.text = "get it \n now";
        }
        if (currentLevelNumber >= 10) 
        {
            orangeBelt.text = "get it \n now";
        }
        if (currentLevelNumber >= 15) 
        {
            greenBelt.text = "get it \n now";
        }
        if (currentLevelNumber >= 20) 
        {
            blueBelt.text = "get it \n now";
        }
        if (currentLevelNumber >= 25) 
        {
            violetBelt.text = "get it \n now";
        }
        if (currentLevelNumber >= 30) 
        {
            brownBelt.text = "get it \n now";
        }
        if (currentLevelNumber >= 35) 
        {
            redBelt.text = "get it \n now";
        }
        if (currentLevelNumber >= 40) {
            blackBelt.text = "get it \n now";
        }
    }
    void Update()
    {
    }
	
	public static void CheckUnlockedLevel() {
		// The loop has no upper bound and stops at the first locked level. That leaves
		// currentLevelNumber at the last unlocked index. Example: levels 1 and 2 have stars and
		// level 3 has none, so level 4 is locked and the result is 3.
		for (int i = 0; true; i++) {
			if (IsLevelLocked(i)) 
			{
				break;
			} else {
		
				currentLevelNumber = i;
			}
		}
	}
	public static bool IsLevelLocked(int number)
    {
        // A level above 1 is locked when the level before it has zero stars. Levels 0 and 1 are
        // never locked, so CheckUnlockedLevel yields at least 1.
        return (number > 1 && (_mapProgressManager.LoadLevelStarsCount(number - 1) == 0));
    }


    public void OnEnable() {
        Debug.Log("Subscribe to events.");

        // The handlers are added here and removed in OnDisable, so a disabled or destroyed menu no
        // longer reacts to the static map events.
        LevelsMap.LevelSelected += OnLevelSelected;
        LevelsMap.LevelReached += OnLevelReached;
    }

    public void OnDisable() {
        Debug.Log("Unsubscribe from events.");

        LevelsMap.LevelSelected -= OnLevelSelected;
        LevelsMap.LevelReached -= OnLevelReached;
    }

    private void OnLevelSelected(object sender, LevelReachedEventArgs e) {
        // The selected number is stored only when map confirmation is enabled.
        if (LevelsMap.GetIsConfirmationEnabled())
        {
            SelectedLevelNumber = e.Number;
        }
    }

    private void OnLevelReached(object sender, LevelReachedEventArgs e) {
        Debug.Log(string.Format("Level {0} reached.", e.Number));
        Debug.Log("////////////////////////////////////////"+e.Number);
     


        GameModeManager.mode = GameModeManager.GameMode.MAP;
        GameConstants.MapLevelNo = e.Number;

        // Levels above 20 are reported under the key "levelHigh"; the rest use "level".
        if (GameConstants.MapLevelNo > 20)
        {
            Analytics.CustomEvent("LevelNumber", new Dictionary<string, object>
        {
                        {"levelHigh", e.Number }
        });
        } else
        {
            Analytics.CustomEvent("LevelNumber", new Dictionary<string, object>
        {
                        {"level", e.Number }
        });
        }
        Debug.Log("////////////////////////////////////////"+GameConstants.MapLevelNo);
        MenuManager.state = MenuManager.MenuState.VERSUS_MENU;
        Instantiate(Resources.Load("SubMenus/VersusMenu"));
        // Destroying the root removes the whole map menu, and its OnDisable unsubscribes the
        // handlers.
        Destroy(this.transform.root.gameObject);
    }

    public void Back()
    {
        MenuManager.state = MenuManager.MenuState.MAIN_MENU;
        Instantiate(Resources.Load("Menus/MainMenu"));
        Destroy(this.transform.root.gameObject);
    }

    public void changeBelt(GameObject beltColour)
    {
        CheckUnlockedLevel();
        string tempStr = beltColour.name;
        // Only the first branch that matches both the name and its threshold sets number. If none
        // matches, for example "Blue" at level 18, number keeps its previous value, which starts
        // at 1.
        if (currentLevelNumber >= 40 && tempStr == "Black") 
        {
            number = 2;            
        } 
        else if (currentLevelNumber >= 35 && tempStr == "Red")
        {
            number = 6;            
        }
        else if (currentLevelNumber >= 30 && tempStr == "Brown")
        {
            number = 9;            
        }
        else if (currentLevelNumber >= 25 && tempStr == "Violet")
        {
            number = 8;            
        }
        else if (currentLevelNumber >= 20 && tempStr == "Blue")
        {
            number = 3;            
        }
        else if (currentLevelNumber >= 15 && tempStr == "Green")
        {
            number = 4;             
        }
        else if (currentLevelNumber >= 10 && tempStr == "Orange") 
        {
            number = 5;
        }
        else if (currentLevelNumber >= 5 && tempStr == "Yellow")
        {
            number = 7;
        }
        else if (currentLevelNumber >= 1 && tempStr == "White")
        {
            number =1;
        }
        Debug.Log ("Belt Colour:" + tempStr+ "-number:"+number) ;
        // The array index is CurrentPlayer minus 16, so player 16 uses element 0. The texture path
        // appends number, so Blue loads Belt03.
        playerBelt[GameConstants.CurrentPlayer - 16].mainTexture = Resources.Load("Textures/Belt/Belt0"+number)as Texture2D  ;
    }


}
