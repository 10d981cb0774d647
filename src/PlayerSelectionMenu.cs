/*
 * Runs a menu for choosing a playable character from a numbered list of buttons, some of them
 * locked behind a coin price. Button numbers start at 1. A button maps to a player id by adding
 * 15, and to its price and lock slot by subtracting one. ItemButtonClicked records the choice,
 * unlockItem buys it, and okBtnClicked saves it before going back to the main menu. Both exit
 * paths write the name from the label to PlayerPrefs.
 */
using UnityEngine;

    public class PlayerSelectionMenu : MonoBehaviour
    {
       
        public UILabel nameLabel; 
        public UILabel ageLabel; 
        public UILabel status; 
        public UILabel itemCost; 

        public UIToggle option1;
        public UIToggle option2;
        public UIToggle option3;

        public GameObject okButton;
        public GameObject buyButton;

        public Material shirt;
        public Material trouser;
        public Material belt;
        public Material skin;
        public Material hairBand;

        string itemName;
        int buttonNumber;

        public GameObject[] locks;

        string name;
        int age;

        public static customPlayerMenuState customMenuState;

        public enum customPlayerMenuState
        {
            NONE,
            SKIN_MENU,
            SHIRT_MENU,
            BAND_MENU,
            TROUSER_MENU,
            BELT_MENU,
			HAIR_MENU
        }

        public GameObject closeBtn;

        public UISprite team1Logo;
        string[] arrayOfTeamLogo;
		Transform mainCamera;
		Vector3 camInit;
		Vector3 camFace;
		Vector3 camShirt;
		Vector3 camLegs;
		int indexOfTeam1 = 1;

        // Use this for initialization
        void Start()
        {
            // Turns the stored player id back into a button number, so player 18 gives button 3;
            // the OK path can then save it unchanged if no other button is pressed.
            buttonNumber = GameConstants.GetCurrentPlayer() - 15;
            mainCamera = GameObject.FindGameObjectWithTag("MainCamera").transform;
			camInit = mainCamera.transform.position;
			camFace = new Vector3(-1.5f, 8f, -15.0f);
			camShirt = new Vector3(-1.5f, 7f, -15.0f);
			camLegs = new Vector3(-1.5f, 4.0f, -15.0f);    
            
            nameLabel.text = GameConstants.getPlayerName();
			
            buyButton.SetActive(false);
            okButton.SetActive(true);

            GameConstants.unlockLimitedItems();

            // Lock slot i shows price PlayerPrice[i] and belongs to player i + 16, so slot 0 is
            // player 16, matching button 1. Locks of owned players are destroyed, not just hidden.
            for (int i = 0; i < locks.Length; i++)
            {
                locks[i].GetComponentInChildren<UILabel>().text = "" + GameConstants.PlayerPrice[i];

                if (GameConstants.isItemUnlocked("Player" + (i + 16)))
                {
                    Destroy(locks[i].gameObject);
                }

            }

        }

        // Update is called once per frame
        void Update()
        {
            
        }

       

        /// <summary>
        /// Saves the name, sets the bridge state to the main menu, spawns the main menu prefab and
        /// destroys this menu's whole hierarchy. okBtnClicked also reaches it through a delayed
        /// Invoke by name.
        /// </summary>
        public void backButtonClicked()
        {
            name = nameLabel.text;
            // playerName is written only when the label is not empty, while tempPlayerName below
            // is written whatever the label holds.
            if (nameLabel.text != string.Empty)
            {
                PlayerPrefs.SetString("playerName", name);
            }
            else
            {
            }
            PlayerPrefs.SetString("tempPlayerName",name);
			PlayerPrefs.Save ();

			UFEBridgeScript.state = UFEBridgeScript.MenuState.MAIN_MENU;
			Instantiate(Resources.Load("Menus/MainMenu"));
			Destroy(transform.root.gameObject);
        }

        public void okBtnClicked()
        {

            name = nameLabel.text;
            if (nameLabel.text != string.Empty)
            {
                PlayerPrefs.SetString("playerName", name);
            }
            else
            {
            }
            PlayerPrefs.SetString("tempPlayerName",name);
			PlayerPrefs.Save ();

            Debug.Log ("//////" + buttonNumber);
            // Adding 15 back gives the player id, so button 3 saves player 18.
            GameConstants.saveCurrentPlayer(buttonNumber + 15);
            // The header may be absent here, and the lookup guards against that.
            if (GameObject.FindGameObjectWithTag("Header") != null)
            {
                GameObject.FindGameObjectWithTag("Header").GetComponent<HeaderMenuListener>().updateCoins();
            }
            // The one-second delay keeps this menu on screen before backButtonClicked tears it
            // down. Invoke finds the method by name, so renaming that method breaks this call.
            Invoke("backButtonClicked",1.0f);
        }

        /// <summary>
        /// Button GameObjects must be named with their number, because int.Parse throws on any
        /// other name. The choice sets GameConstants.CurrentPlayer at once, whether or not the
        /// player is owned, and shows OK or Buy to match.
        /// </summary>
        public void ItemButtonClicked (GameObject buttonClicked)
        {
            buttonNumber = int.Parse(buttonClicked.name);

            if (GameConstants.isItemUnlocked("Player" + (buttonNumber + 15)))
            {
                buyButton.SetActive(false);
                okButton.SetActive(true);
            }
            else
            {
                okButton.SetActive(false);
                buyButton.SetActive(true);

                // The price index is one less than the button number, so button 3 reads
                // PlayerPrice[2].
                itemCost.text = "" + GameConstants.PlayerPrice[buttonNumber - 1];
            }

            MenuPlayerController.Share.PlayerMenuActiveFalse();
            GameConstants.CurrentPlayer = buttonNumber + 15;
            
        }


        /// <summary>
        /// The parent is set before the scale, so the 300 scale is local to this menu's root; the
        /// position is set in world space.
        /// </summary>
        void InstantiatePlayer()
        {
            GameObject mPlayer = Instantiate(Resources.Load("Menus/PlayerMenu")) as GameObject;
            mPlayer.transform.parent = transform.root.gameObject.transform;
            mPlayer.transform.position = new Vector3(-268.6f, -161.28f, -65.28f);
            mPlayer.transform.localScale = new Vector3(300.0f, 300.0f, 300.0f);
        }

        /// <summary>
        /// Buys the player on the last clicked button. On success the coins drop by the price, the
        /// header label is written directly, the player key is stored, its lock slot is destroyed
        /// and OK replaces Buy. With too few coins it only refreshes the header.
        /// </summary>
        public void unlockItem()
        {
            if (GameConstants.getCoins() >= GameConstants.PlayerPrice[buttonNumber - 1])
            {
                GameConstants.updateCoins(GameConstants.getCoins() - GameConstants.PlayerPrice[buttonNumber - 1]);
                GameObject.FindGameObjectWithTag("Header").GetComponent<HeaderMenuListener>().coinsLabel.text = "" + GameConstants.getCoins();
                GameConstants.unlockItem("Player" + (buttonNumber + 15));
                Destroy(locks[buttonNumber - 1].gameObject);

                buyButton.SetActive(false);
                okButton.SetActive(true);

            }
            
            else
            {
                GameObject.FindGameObjectWithTag("Header").GetComponent<HeaderMenuListener>().updateCoins();
            }
            Invoke("hideCoinStatusLabel", 0.5f);
        }

        void hideCoinStatusLabel()
        {

        }
        public void selectPlayer()
        {
                
        }
    }
