/*
 * Drives the profile screen where the player edits a name, picks a team logo and dresses the
 * character's skin, shirt, trousers, belt, head band and hair. Each category button records the
 * open category in the static customMenuState, swaps the main widget for the edit widget and may
 * move the camera. It also refreshes one shared set of lock icons from unlock keys built from
 * itemName. ItemButtonClicked then reads that state to apply the picked item, and unlockItem reads
 * itemName to buy one. editBackButtonClicked restores the main view and camera, and coin messages
 * in coinStatus clear half a second after a purchase attempt.
 */
using UnityEngine;

    public class UserProfileData : MonoBehaviour
    {
       
        public UILabel nameLabel; 
        public UILabel ageLabel; 
        public UILabel status; 
        public UILabel coinStatus; 

        public UIToggle option1;
        public UIToggle option2;
        public UIToggle option3;

        public GameObject ownPlayer;

        public Material shirt;
        public Material trouser;
        public Material belt;
        public Material skin;
        public Material hairBand;

        string itemName;
        int buttonNumber;

        public GameObject mainWidget;
        public GameObject editWidget;

        public GameObject skinWidget;
        public GameObject shirtWidget;
        public GameObject trouserWidget;
        public GameObject beltWidget;
        public GameObject bandWidget;
        public GameObject hairWidget;

        public GameObject[] locks;

        string name;
        int age;

        /// <summary>
        /// Static, so the open category is shared by every instance and outlives this menu being
        /// destroyed; NONE means no category is open.
        /// </summary>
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
        /// <summary>
        /// Filled when the component is constructed, before Start. Its length bounds the team index
        /// cycle.
        /// </summary>
        string[] arrayOfTeamLogo = ControllerScript.getArrayOfTeams();
		Transform mainCamera;
		Vector3 camInit;
		Vector3 camFace;
		Vector3 camShirt;
		Vector3 camLegs;
		/// <summary>
		/// The team index runs from 1 to arrayOfTeamLogo.Length - 1, and the arrows never select
		/// slot 0.
		/// </summary>
		int indexOfTeam1 = 1;

        // Use this for initialization
        void Start()
        {
			// Camera presets: the start position is restored when an edit category closes, and the
			// fixed points frame the face, the shirt or the legs.
			mainCamera = GameObject.FindGameObjectWithTag("MainCamera").transform;
			camInit = mainCamera.transform.position;
			camFace = new Vector3(-1.5f, 8f, -15.0f);
			camShirt = new Vector3(-1.5f, 7f, -15.0f);
			camLegs = new Vector3(-1.5f, 4.0f, -15.0f);     

            nameLabel.text = GameConstants.getPlayerName();

            mainWidget.SetActive(true);
            editWidget.SetActive(false);
            skinWidget.SetActive(false);
            trouserWidget.SetActive(false);
            beltWidget.SetActive(false);
			hairWidget.SetActive(false);
            shirtWidget.SetActive(false);
            bandWidget.SetActive(false);
            skinWidget.SetActive(false);
                   
            GameConstants.unlockLimitedItems();

            // Prices are written once from itemPrice by slot index, so every category shows the
            // same prices on the shared locks.
            for (int i = 0; i < locks.Length; i++)
            {
                locks[i].GetComponentInChildren<UILabel>().text = "" + GameConstants.itemPrice[i];
            }

            coinStatus.text = string.Empty;

        }

        // Update is called once per frame
        void Update()
        {
            
        }

        /// <summary>
        /// Steps forward and wraps to 1 past the end, so with five entries 4 goes to 1. The new
        /// index is stored in ControllerScript.team1, and the logo grows from zero scale to full
        /// size over 0.05 seconds.
        /// </summary>
        public void downArrowClicked()
        {
            if ((indexOfTeam1 += 1) >= arrayOfTeamLogo.Length)
            { indexOfTeam1 = 1; }             
            team1Logo.spriteName = ControllerScript.getTeamNameInt(indexOfTeam1);
            ControllerScript.team1 = indexOfTeam1;

            team1Logo.gameObject.transform.localScale = new Vector3(0.0f, 0.0f, 0.0f);
            iTween.ScaleTo(team1Logo.gameObject, iTween.Hash("x", 1, "y", 1, "z", 1, "Time", 0.05f));            
        }

        /// <summary>
        /// Steps back and wraps to the last index below 1, so with five entries 1 goes to 4. It
        /// uses the same grow animation, with a bouncing ease.
        /// </summary>
        public void upArrowClicked()
        {
            if ((indexOfTeam1 -= 1) < 1)
            { indexOfTeam1 = arrayOfTeamLogo.Length - 1; } 
            team1Logo.spriteName = ControllerScript.getTeamNameInt(indexOfTeam1);
            ControllerScript.team1 = indexOfTeam1;

            team1Logo.gameObject.transform.localScale = new Vector3(0.0f, 0.0f, 0.0f);
            iTween.ScaleTo(team1Logo.gameObject, iTween.Hash("x",1,"y",1,"z",1,"Time",0.05f, "EaseType", "easeOutBounce"));         
        }

        /// <summary>
        /// Both navigation buttons spawn the target menu before destroying this menu's root
        /// hierarchy.
        /// </summary>
        public void backButtonClicked()
        {
            Instantiate(Resources.Load("Menus/MainMenu"));
            Destroy(transform.root.gameObject);
        }

        public void countryClicked()
        {
            Instantiate(Resources.Load("Menus/TeamSelectMenu"));
            Destroy(transform.root.gameObject);
        }

        /// <summary>
        /// The first checked toggle sets age to 1, 2 or 3, and age is 0 when none is checked.
        /// </summary>
        public void okBtnClicked()
        {
            if (option1.value)
            {
                age = 1;
            }
            else if(option2.value)
            {
                age = 2;
            }
            else if(option3.value)
            {
                age = 3;
            }
            else
            {
                age = 0;
            }
            // playerName changes only when the label is not empty; tempPlayerName and the current
            // player's character name are set even when it is empty.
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

            // Renames the current player's entry in the UFE character list, indexed by the stored
            // player id.
            UFE.config.characters[GameConstants.GetCurrentPlayer()].characterName = name;
            status.text = "updated";

            // Shows the updated status for one second before going back to the main menu, using
            // Invoke by name.
            Invoke("backButtonClicked",1.0f);
        }

        /// <summary>
        /// Button names must be integers for int.Parse. For textures the number follows a literal
        /// 0, so button 3 in SHIRT_MENU loads Textures/Shirt/Top03, and a missing asset gives a
        /// null texture through the as cast. The materials are changed in place, so every renderer
        /// that uses them updates. With the state at NONE, nothing happens.
        /// </summary>
        public void ItemButtonClicked (GameObject buttonClicked)
        {
            buttonNumber = int.Parse(buttonClicked.name);

            if (customMenuState == customPlayerMenuState.SKIN_MENU)
            {
                skin.mainTexture = Resources.Load("Textures/Skin/Skin0"+buttonNumber) as Texture2D;
            }

            else if (customMenuState == customPlayerMenuState.SHIRT_MENU)
            {
                shirt.mainTexture = Resources.Load("Textures/Shirt/Top0"+buttonNumber) as Texture2D;
            }

            else if (customMenuState == customPlayerMenuState.TROUSER_MENU)
            {
                trouser.mainTexture = Resources.Load("Textures/Trouser/Bottom0"+buttonNumber) as Texture2D;
            }

            else if (customMenuState == customPlayerMenuState.BAND_MENU)
            {
				hairBand.mainTexture = Resources.Load("Textures/Head_band/headband0"+buttonNumber) as Texture2D;
            }

            else if (customMenuState == customPlayerMenuState.BELT_MENU)
            {
                belt.mainTexture = Resources.Load("Textures/Belt/Belt0"+buttonNumber) as Texture2D;
            }

            else if (customMenuState == customPlayerMenuState.HAIR_MENU)
            {
                // Removes the hair object currently found by tag before adding the new one.
                if (GameObject.FindGameObjectWithTag("Hair") != null)
                {
					Destroy(GameObject.FindGameObjectWithTag("Hair"));
                }

                // The new hair is placed in world space first and then parented to the Head
                // object; assigning transform.parent keeps that world pose.
                GameObject mhair = Instantiate(Resources.Load("Hairs/Hair0"+buttonNumber)) as GameObject;
                mhair.layer = LayerMask.NameToLayer("Player");
                mhair.transform.position = new Vector3(-0.751f, 0.92f, -0.115f);
				mhair.transform.rotation = Quaternion.Euler(-90.0f, 180.0f, 0.0f);
                mhair.transform.localScale = new Vector3(0.0082f, 0.0082f, 0.0082f);
                mhair.transform.parent = GameObject.FindGameObjectWithTag("Head").transform;   
                // Stores the chosen hair number in GameConstants.
                GameConstants.setHairs(buttonNumber);
            }

        }


        void InstantiatePlayer()
        {
            GameObject mPlayer = Instantiate(Resources.Load("Menus/PlayerMenu")) as GameObject;
            mPlayer.transform.parent = transform.root.gameObject.transform;
            mPlayer.transform.position = new Vector3(-268.6f, -161.28f, -65.28f);
            mPlayer.transform.localScale = new Vector3(300.0f, 300.0f, 300.0f);
        }
    
        /// <summary>
        /// Each category button follows the same pattern: set the state, show the edit and category
        /// widgets, maybe move the camera, set itemName for purchase keys, and show or hide locks 0
        /// to 5 by whether keys such as Skin0 to Skin5 are unlocked.
        /// </summary>
        public void skinButtonClicked()
        {
            customMenuState = customPlayerMenuState.SKIN_MENU;
            mainWidget.SetActive(false);
            editWidget.SetActive(true);
            skinWidget.SetActive(true);

            mainCamera.position = camFace;

            itemName = "Skin";
            // All categories share the lock objects, so this refresh is what makes them match the
            // category just opened.
            for (int i = 0; i < 6; i++)
            {
                if (GameConstants.isItemUnlocked(itemName + "" + i))
                {                
                    locks[i].SetActive(false); 
                }
                else
                {
                    locks[i].SetActive(true);
                }         

            }
        }
            public void bandButtonClicked()
        {
            customMenuState = customPlayerMenuState.BAND_MENU;
            mainWidget.SetActive(false);
            editWidget.SetActive(true);
            bandWidget.SetActive(true);

            mainCamera.position = camFace;

            itemName = "Band";

            for (int i = 0; i < 6; i++)
            {
                if (GameConstants.isItemUnlocked(itemName + "" + i))
                {
                    locks[i].SetActive(false);
                }
                else
                {
                    locks[i].SetActive(true);
                }
                
            }
        }

        public void shirtButtonClicked()
        {
            customMenuState = customPlayerMenuState.SHIRT_MENU;
            mainWidget.SetActive(false);
            editWidget.SetActive(true);
            shirtWidget.SetActive(true);

            itemName = "Shirt";

            mainCamera.position = camShirt;

            for (int i = 0; i < 6; i++)
            {
                if (GameConstants.isItemUnlocked(itemName + "" + i))
                {
                    locks[i].SetActive(false);
                }
                else
                {
                    locks[i].SetActive(true);
                }
                
            }
        }

        /// <summary>
        /// Unlike the skin, band, shirt and trouser buttons, this leaves the camera where it is.
        /// </summary>
        public void beltButtonClicked()
        {
            customMenuState = customPlayerMenuState.BELT_MENU;
            mainWidget.SetActive(false);
            editWidget.SetActive(true);
            beltWidget.SetActive(true);
            itemName = "Belt";

            for (int i = 0; i < 6; i++)
            {
                if (GameConstants.isItemUnlocked(itemName + "" + i))
                {
                    locks[i].SetActive(false);
                }
                else
                {
                    locks[i].SetActive(true);
                }
                
            }
        }

        public void trouserButtonClicked()
        {
            customMenuState = customPlayerMenuState.TROUSER_MENU;
            mainWidget.SetActive(false);
            editWidget.SetActive(true);
            trouserWidget.SetActive(true);
            itemName = "Trouser";

            mainCamera.position = camLegs;

            for (int i = 0; i < 6; i++)
            {
                if (GameConstants.isItemUnlocked(itemName + "" + i))
                {
                    locks[i].SetActive(false);
                }
                else
                {
                    locks[i].SetActive(true);
                }               
            }
        }

        /// <summary>
        /// Hair also opens without moving the camera.
        /// </summary>
        public void hairButtonClicked()
        {
            customMenuState = customPlayerMenuState.HAIR_MENU;
            mainWidget.SetActive(false);
            editWidget.SetActive(true);
            hairWidget.SetActive(true);
            itemName = "Hair";

            for (int i = 0; i < 6; i++)
            {
                if (GameConstants.isItemUnlocked(itemName + "" + i))
                {
                    locks[i].SetActive(false);
                }
                else
                {
                    locks[i].SetActive(true);
                }
            }
        }

        /// <summary>
        /// Clears the category so that item clicks do nothing, hides every edit widget and puts the
        /// camera back where it was at Start.
        /// </summary>
        public void editBackButtonClicked()
        {
            customMenuState = customPlayerMenuState.NONE;
            mainWidget.SetActive(true);
            editWidget.SetActive(false);            
            skinWidget.SetActive(false);
            trouserWidget.SetActive(false);
            beltWidget.SetActive(false);
            shirtWidget.SetActive(false);
            bandWidget.SetActive(false);
            skinWidget.SetActive(false);
            hairWidget.SetActive(false);

            mainCamera.position = camInit;
        }

        /// <summary>
        /// The lock object's name is its slot index, so lock 2 costs itemPrice[2] and unlocks key
        /// Shirt2 when itemName is Shirt. On success the lock hides, the coins drop by the price
        /// and the header refreshes; otherwise only a message shows.
        /// </summary>
        public void unlockItem(GameObject item)
        {
            int pos = int.Parse(item.name);
            if (GameConstants.getCoins() >= GameConstants.itemPrice[pos])
            {
                item.SetActive(false);
                GameConstants.updateCoins(GameConstants.getCoins() - GameConstants.itemPrice[pos]);
                GameObject.FindGameObjectWithTag("Header").GetComponent<HeaderMenuListener>().updateCoins();
                GameConstants.unlockItem(itemName + "" + pos);

                coinStatus.text = "bought successfully";
            }
            
            else
            {
                coinStatus.text = "not enough Coins";
                GameObject.FindGameObjectWithTag("Header").GetComponent<HeaderMenuListener>().updateCoins();
            }
        // Clears the status message after half a second.
        Invoke("hideCoinStatusLabel",0.5f);
        }

        void hideCoinStatusLabel()
        {
            coinStatus.text = string.Empty;
        }
    }
