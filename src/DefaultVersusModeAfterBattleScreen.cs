/*
 * Shows the outcome of a finished fight and applies its rewards according to the current game
 * mode. Awake shows the replay button only where video is supported. Start hides the HUD and fight
 * controls, tells the ad manager the game is over, and then branches on UFE.gameMode: knockout,
 * map, or anything else. Knockout progress is kept in the persisted match counter in
 * UFEGameConstants, and coin totals go through GameConstants. OnShow schedules the music and load
 * sound, and DoFixedUpdate drives menu navigation, where cancel returns to the main menu.
 */
using UnityEngine;

public class DefaultVersusModeAfterBattleScreen : VersusModeAfterBattleScreen {

    public AudioClip onLoadSound;
    public AudioClip music;

    public float delayBeforePlayingMusic = 0.1f;

    // sound clips for navigation
    public AudioClip selectSound;
    public AudioClip cancelSound;
    public AudioClip moveCursorSound;

    /// <summary>
    /// Star rating passed to the level map; it is only set when a map level is won.
    /// </summary>
    private int stars;

    public UILabel instruction;
    public UILabel coinLabel;
    public GameObject replayButton;

    // Stop sound effects when loading this screen
    public bool stopPreviousSoundEffectsOnLoad;
    public GameObject nextBattleButton;
    public GameObject repeatBattleButton;
    public GameObject mainMenuButton;

    /// <summary>
    /// Runs the shared navigation each fixed step, with cancel mapped to GoToMainMenu.
    /// </summary>
    public override void DoFixedUpdate () {
		base.DoFixedUpdate();
		// call the screen navigation system
		this.DefaultNavigationSystem (moveCursorSound, selectSound, cancelSound, GoToMainMenu);
	}

    void Awake()
    {

        if (GameConstants.isEveryPlayVideoSupported)
        {
            replayButton.SetActive(true);
        }
        else
        {

            replayButton.SetActive(false);
        }
    
    }

    void Start () {
        GameObject AdmanagerObj = GameObject.FindGameObjectWithTag("UI");
        if (AdmanagerObj != null) {
            // ChangeState takes no argument, so the game-over state is written to the shared
            // AdConstants field before the call.
            AdConstants.currentState = AdConstants.States.OnGameOver;
            GameObject.FindGameObjectWithTag("UI").GetComponent<AdManager>().ChangeState();
        }
        UFE.DisableCanvasScaler();	// disable UGUI scaler
		// The rating dialog appears only when the app hasn't been rated and the winner's name
		// matches the local player's name.
		if (!ControllerScript.hasUserRatedApp() && UFEBridgeScript.instance.winnerName == GameConstants.getTempPlayerName()) {
            Instantiate(Resources.Load("SubMenus/5StarRatingDialog"));
        }

        if(GameObject.FindGameObjectWithTag("HUD")!=null)
               GameObject.FindGameObjectWithTag("HUD").SetActive(false);

        // Disabling the touch component and deactivating its object stops fight input while the
        // results screen is up.
        GameObject.FindGameObjectWithTag("GameController").GetComponent<TouchController>().enabled=false;
              GameObject.FindGameObjectWithTag("GameController").SetActive(false);
        if (UFE.gameMode == GameMode.KnockoutMode)
        {
            Debug.Log("------------------.Category" + UFEBridgeScript.instance.Category);
            // A Category of "me" is treated as a player win; any other value ends the knockout
            // run.
            if (UFEBridgeScript.instance.Category != "me")
            {
                instruction.text = "you are knocked out !!! better luck next time";

               KnockoutSummaryManager.descriptionText = "KNOCKED OUT !!!";
                coinLabel.text = "0";
               Instantiate(Resources.Load("SubMenus/KnockoutEndSummary"));
                nextBattleButton.SetActive(false);
                repeatBattleButton.SetActive(false);
                UFEGameConstants.setKnockoutMatchNumber(0); //put zero so that for next selection of player start from level 1
            }
            else
            {
           
               
                // The last match's enemy index ends the tournament; any other index earns 20 coins
                // and opens the next match.
                if (UFEBridgeScript.instance.enemyIndex != GameModeManager.tournamentTotalMatches)
                {
                    instruction.text = "Great !!! you kick out " + UFEBridgeScript.instance.looserName;

            
                
                    // Adds a flat 20 coins to the stored balance, so 150 becomes 170. The counting
                    // label and the plain text both show 20.
                    GameConstants.updateCoins(GameConstants.getCoins() + 20);
                    this.coinLabel.gameObject.GetComponent<NGUICountingLabelScript>().endingValue = 20; ;
                    coinLabel.text = "" + 20;


                    // Advancing the persisted counter makes the next selection continue from the
                    // following match, so 2 becomes 3.
                    UFEGameConstants.setKnockoutMatchNumber(UFEGameConstants.getKnockoutMatchNumber() + 1);
                    nextBattleButton.SetActive(true);
                }
                else
                {
                    instruction.text = "Congratulations, you kicked out all your enemies !!!";
                    KnockoutSummaryManager.descriptionText = "WINNER !!!";
                    Instantiate(Resources.Load("SubMenus/KnockoutEndSummary"));
                    // The winning path also advances the counter, leaving it one past the last
                    // match. In this file, only a knockout loss sets it back to zero.
                    UFEGameConstants.setKnockoutMatchNumber(UFEGameConstants.getKnockoutMatchNumber() + 1);
                    nextBattleButton.SetActive(false);
                }
            }

        }
        else if (UFE.gameMode == GameMode.MapMode)
        {
            nextBattleButton.SetActive(true);
            Debug.Log("------------------.Category" + UFEBridgeScript.instance.Category);
            if (UFEBridgeScript.instance.Category == "me")
            {

                // Random.Range with int arguments excludes its upper bound, so a fight that
                // reached round 3 earns 1 or 2 stars, and any other round count earns 3.
                if (UFE.config.currentRound == 3)
                {
                    stars = Random.Range(1, 3);
                }
                else
                {
                    stars = 3;
                }

                Assets.Plugins.SmartLevelsMap.Scripts.LevelsMap.CompleteLevel(GameConstants.MapLevelNo, stars);
                instruction.text = "Level - " + GameConstants.MapLevelNo + " cleared";
                // The reward is (1 or 2) × 10 × level, so level 4 pays 40 or 80 coins.
                int earnedPoints = Random.Range(1, 3) * 10 * GameConstants.MapLevelNo;

                GameConstants.updateCoins(GameConstants.getCoins() + earnedPoints);
                this.coinLabel.gameObject.GetComponent<NGUICountingLabelScript>().endingValue = earnedPoints ;
                coinLabel.text = "" + earnedPoints;
                Debug.Log("------------------this.name" + this.name);
                // On every fifth level, such as 5 or 10, the MagicMenu opens once. Unlocking
                // "Box_" plus the level number afterwards stops it from opening again for that
                // level.
                if (GameConstants.MapLevelNo%5==0 && !GameConstants.isItemUnlocked("Box_" + GameConstants.MapLevelNo))
                {
                    Instantiate(Resources.Load("Menus/MagicMenu"));
                    GameConstants.unlockItem("Box_" + GameConstants.MapLevelNo);
                }

       
            }
            else
            {
                Debug.Log("------------------Lose" + this.name);
            

                // A lost map level changes no coins and records no map progress; only the labels
                // show zero.
                this.coinLabel.gameObject.GetComponent<NGUICountingLabelScript>().endingValue= 0;
                instruction.text = "Level-" + GameConstants.MapLevelNo + " failed";
                coinLabel.text = "0";
            }
        }
        else
        {
            // Other modes give no reward and offer only the repeat button, with the message picked
            // by comparing the winner to the local player.
            nextBattleButton.SetActive(false);
            repeatBattleButton.SetActive(true);
    
            if (UFEBridgeScript.instance.winnerName == GameConstants.getTempPlayerName())
            {
                instruction.text = "Welldone, you just smashed " + UFEBridgeScript.instance.looserName;
            }
            else
            {
                instruction.text = "Oh looser, Better luck next time";
            }
        }
    }
	
	/// <summary>
	/// The music and the load sound share the same delay. StopSounds runs at once, so it clears
	/// earlier effects before the delayed sound starts.
	/// </summary>
	public override void OnShow () {
		base.OnShow ();

		// if the music clip is not empty
		if (music != null) {
			// play the music independently from the caller
			UFE.DelayLocalAction (() => {
				UFE.PlayMusic (music);
			}, delayBeforePlayingMusic);
		}

		if (stopPreviousSoundEffectsOnLoad) {
			UFE.StopSounds ();
		}

		if (onLoadSound != null) {
			UFE.DelayLocalAction (() => {
				UFE.PlaySound (onLoadSound);
			}, delayBeforePlayingMusic);
		}
	}

  public void viewLastRecording()
  {
  }
}
