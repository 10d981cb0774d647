/*
 * Sets up the main menu and routes its buttons. Start puts the shared state back to main-menu
 * defaults, copies the player's name onto the selected character, fills the coin and name labels,
 * and notifies the ad manager. Mode buttons make player 1 human and player 2 the CPU, set the game
 * mode, load the next menu prefab from Resources, and then destroy this menu's root object. Escape
 * quits the application.
 */
using UnityEngine;

public class MainMenuListener : MonoBehaviour {

    public UILabel coinsLabel;
    public UILabel playerName;
    public UISprite flag;
	void Start () {



        UFEBridgeScript.state = UFEBridgeScript.MenuState.MAIN_MENU;
        UFE.gameMode = GameMode.VersusMode;
        // The selected character's config entry takes the player's temporary name, which the
        // after-battle screen compares against the winner.
        UFE.config. characters[ GameConstants.GetCurrentPlayer()].characterName=     GameConstants.getTempPlayerName();


      UFE.EnableCanvasScaler();
        MenuPlayerController.Share.PlayerMenuActiveFalse(); 

        GameConstants.CurrentPlayer = GameConstants.GetCurrentPlayer();


        MenuManager.state = MenuManager.MenuState.MAIN_MENU;
        MenuManager.subState = MenuManager.SubMenuState.MAIN_MENU;


        Debug.Log("/////////////" + GameConstants.CurrentPlayer);
        coinsLabel.text = "" + GameConstants.getCoins();
        playerName.text = GameConstants.getPlayerName();


		GameObject AdmanagerObj = GameObject.FindGameObjectWithTag ("UI");
		if (AdmanagerObj != null) {
          
            // The first main-menu visit in a run sends OnBecomeActive and clears the flag; later
            // visits send OnMainMenu.
            if (GameConstants.isfirstTime)
            {
                AdConstants.currentState = AdConstants.States.OnBecomeActive;
                GameObject.FindGameObjectWithTag("UI").GetComponent<AdManager>().ChangeState();
                GameConstants.isfirstTime = false;
            }
            else
            {
                AdConstants.currentState = AdConstants.States.OnMainMenu;
               GameObject.FindGameObjectWithTag("UI").GetComponent<AdManager>().ChangeState();
            }
        }

      
      
	}
	


    void OnEnable()
    {

       
        // The camera is reset every time this object is enabled, not only on the first Start.
        UFEBridgeScript.instance.setCameraToInitialPosition();

    }



	// Update is called once per frame
	void Update () {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            //Exit game
            Application.Quit();
        }
	}

    public void exitButton()
    {

        Application.Quit();
    }




    public void quickStartButtonClicked()
    {
        UFEBridgeScript.state = UFEBridgeScript.MenuState.MAP_MENU;
        GameConstants.mode = GameConstants.GameMode.MAP;

        UFE.gameMode = GameMode.MapMode;
        // Player 1 is human and player 2 is the CPU, the same as in GoToCareerModeScreen.
        UFE.SetCPU(1, false);
        UFE.SetCPU(2, true);

        Instantiate(Resources.Load("Menus/MapMenu"));
        // Destroying the whole root hierarchy after creating the new menu leaves only that menu on
        // screen.
        Destroy(transform.root.gameObject);

    }

    public void GoToCareerModeScreen()
    {
        UFE.SetCPU(1, false);
        UFE.SetCPU(2, true);
        // The after-battle screen picks its knockout branch from this game mode.
        UFE.gameMode = GameMode.KnockoutMode;
    
        Instantiate(Resources.Load("Menus/SuddenDeathTournament"));
        Destroy(transform.root.gameObject);
    }
  


    public void editPlayerButtonClicked()
    {
        Instantiate(Resources.Load("Menus/PlayerProfileMenu"));
        Destroy(transform.root.gameObject);
    }

    public void PlayerSelectButtonClicked()
    {
        UFEBridgeScript.state = UFEBridgeScript.MenuState.PLAYER_SELECT_MENU;
        Instantiate(Resources.Load("Menus/PlayerSelectMenu"));
        Destroy(transform.root.gameObject);
    }

    public void settingButtonClicked()
    {
        UFE.StartOptionsScreen();
        Destroy(transform.root.gameObject);
    }

    public void clearAllClicked()
    {
        // Erases every PlayerPrefs key, including the knockout match counter kept by
        // UFEGameConstants.
        PlayerPrefs.DeleteAll();
    }


    public void RateUsButtonClicked()
    {


        // Opens the app's store page, built from the package name in AdConstants.
        Application.OpenURL("https://play.google.com/store/apps/details?id=" + AdConstants.packageName);
    }

    public void moreGames()
    {
       
        Application.OpenURL(AdConstants.developerAccountLink);
    }

    public void YoutubeLink()
    {
        Application.OpenURL("https://www.youtube.com/channel/EXAMPLE_CHANNEL_ID");
    }
}
