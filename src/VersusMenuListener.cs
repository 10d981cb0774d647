/*
 * Prepares the versus screen for the fighting modes. Awake chooses enemyIndex by game mode and
 * clears both configured characters so UFEBridgeScript can select the player and spawn the enemy.
 * It then loads saved health and stamina into player1Character and, in map and knockout modes,
 * raises the enemy's life by progress. The sliders show life as a fraction of 5000 and gauge as a
 * fraction of 2000. The buttons route back or forward by mode, cycle enemies, and spend coins on
 * saved health or gauge upgrades.
 */
using UnityEngine;
using System;
public class VersusMenuListener : MonoBehaviour {

	public UILabel player1Name ,player2Name ; 
	public UISprite team1Flag , team2Flag ; 
	public GameObject instruction ; 
	public UILabel instructionText ; 
	public CharacterInformation myInfo ; 
	public GameObject changeEnemyButton ; 
	public UISlider ownhealth ,enemyHealth ,ownGauge , enemyGauge ; 
	public UILabel ownWeight , enemyWeight; 
	void Awake () {

		player1Name.text = 			GameConstants.getTempPlayerName();

     
		UFEBridgeScript.instance.setCameraToInitialPosition();
		UFEBridgeScript.state = UFEBridgeScript.MenuState.VERSUS_MENU;
		
		//to select the Filler 
		if(UFE.gameMode == GameMode.KnockoutMode){
		
			// The knockout opponent is one past the match number, so match 0 faces character 1.
			UFEBridgeScript.instance.enemyIndex = UFEGameConstants.getKnockoutMatchNumber()+1;
		}
		else if(UFE.gameMode == GameMode.MapMode){
			// Map levels cycle through indices 0 to 14: level 17 gives enemy 2.
			UFEBridgeScript.instance.enemyIndex = GameConstants.MapLevelNo%15;
			Debug.Log("Enemy Index:" + UFEBridgeScript.instance.enemyIndex);
			
		}
		else{
			UFEBridgeScript.instance.enemyIndex =1; 
		}
		
		//reset player 1 and 2 
		UFE.config.player1Character = null; 
		// Both are cleared before selectMyPlayer and InstantiateEnemy, and the lines below
		// dereference player1Character, so selectMyPlayer must set it.
		UFE.config.player2Character = null; 
		
		//select my player according to his index  
		UFEBridgeScript.instance.selectMyPlayer();
		UFEBridgeScript.instance.InstantiateEnemy();
		
		player2Name.text = UFEBridgeScript.instance.enemyName ; 
		
		// Saved per-player health and stamina replace the character asset's own values.
		UFE.config.player1Character.lifePoints = GameConstants.getHealth(GameConstants.GetCurrentPlayer()) ;
		UFE.config.player1Character.maxGaugePoints = GameConstants.getStamina(GameConstants.GetCurrentPlayer()); 
		if(UFE.gameMode == GameMode.KnockoutMode){
			changeEnemyButton.SetActive(false ) ; 
			
		}
		else if (UFE.gameMode == GameMode.MapMode){
			changeEnemyButton.SetActive(false);
		}
		else{
			instructionText.text = "VERSUS MENU" ; 
			changeEnemyButton.SetActive(true ) ; 
		}
		
		// prepare the variables for update
		myInfo= UFE.config.player1Character ; 
				UFE.config.player1Character = myInfo;

			//update the stats Page 
		ownhealth .value = myInfo.lifePoints/5000f;
		ownGauge .value = myInfo.maxGaugePoints/2000f ;
		ownWeight.text   = UFE.config.player1Character.physics.weight+" kg"; 
		if(UFE.gameMode == GameMode.MapMode){
			// Map enemy life grows by 200 per level: level 5 gives 2000.
			UFE.config.characters[UFEBridgeScript.instance.enemyIndex].lifePoints  = 1000+200* GameConstants.MapLevelNo ; 
		}
		else if(UFE.gameMode == GameMode.KnockoutMode){
			// Knockout enemy life grows by 300 per match: match number 2 gives 1000 + 300 × 3 =
			// 1900.
			UFE.config.characters[UFEBridgeScript.instance.enemyIndex].lifePoints  = 1000+300*(UFEGameConstants.getKnockoutMatchNumber()+1) ; 
		}
		
		enemyHealth .value = UFE.config.characters[UFEBridgeScript.instance.enemyIndex].lifePoints/5000f;
		enemyGauge .value = UFE.config.characters[UFEBridgeScript.instance.enemyIndex].maxGaugePoints/2000f ;
		enemyWeight.text   = UFE.config.characters[UFEBridgeScript.instance.enemyIndex].physics.weight+" kg"; 
	}

	
	public void backButtonClicked(){
		// for returning back 
		if(UFE.gameMode ==GameMode.VersusMode){
			UFEBridgeScript.instance.mainMenuCalled() ; 
		}
		else if(UFE.gameMode == GameMode.KnockoutMode){
			UFEBridgeScript.instance.GoToKnockoutModeScreen();
		}
		else if(UFE.gameMode == GameMode.MapMode){
			UFEBridgeScript.instance.GoToMapModeScreen();
		}
		Destroy(this.transform.root.gameObject);
	}

	public void nextMatchButtonClicked(){
		//check which state mode has been clicked and send to the PlayMode
		GameObject AdmanagerObj = GameObject.FindGameObjectWithTag("UI");
		if(AdmanagerObj!=null){
			// The ad state switches to playing only when a UI-tagged object exists.
			AdConstants.currentState = AdConstants.States.OnPlaying;
			GameObject.FindGameObjectWithTag("UI").GetComponent<AdManager> () .ChangeState() ; 
		}
		if(UFE.gameMode != GameMode.StoryMode){
			// Every mode except story mode selects the enemy before opening the fight.
			UFEBridgeScript.instance.selectEnemy() ; 
			UFEBridgeScript.instance.fightMenuCalled();
		}
		else{  
			UFE.StartStoryModeOpeningScreen();
		}
		
		Destroy(this.transform.root.gameObject);
	}

	public void changeEnemyIndexUp(){
		UFEBridgeScript.instance.enemyChangeIndexUp() ;
		player2Name.text = UFEBridgeScript.instance.enemyName ; 
	}
	public void changeEnemyIndexDown(){
		UFEBridgeScript.instance.enemyChangeIndexDown() ; 
		player2Name.text = UFEBridgeScript.instance.enemyName ; 
	}

	private void randomEnemyCountry(){
	
		// The integer Range excludes the max, so the index runs 1 to Length−1 and entry 0 is never
		// used.
		int index = UnityEngine.Random.Range(1,ControllerScript.getArrayOfTeams().Length);
		team2Flag.spriteName = ControllerScript.getTeamNameInt(index) ; 
	
	}

	public void addHealth(){
		// Costs 50 coins for 100 life; the cap is checked before adding, so 4950 life becomes
		// 5050.
		if(GameConstants.getCoins() >=50 && UFE.config.player1Character .lifePoints < 5000){
			UFE.config.player1Character .lifePoints += 100; 
			GameConstants.setHealth(GameConstants.GetCurrentPlayer(),UFE.config.player1Character .lifePoints); 
			GameConstants.updateCoins((GameConstants.getCoins()-50));
			GameObject .FindGameObjectWithTag("Header") .GetComponent<HeaderMenuListener>() . updateCoins(); 
			ownhealth .value = myInfo.lifePoints/5000f;
		}
		else if(GameConstants.getCoins() <50){
		
			// Only a coin shortfall opens the dialog; with enough coins but life at the cap,
			// nothing happens.
			Instantiate(Resources.Load("SubMenus/CoinsAlertDialog")) ;
			// requiredCoins is the shortfall: holding 30 coins gives 20.
			CoinsAlertDialog.requiredCoins = 50-GameConstants.getCoins();
		}
	}

	public void addPower(){
		// Costs 100 coins for 20 gauge, with the same check-then-add cap as health.
		if(GameConstants.getCoins() >=100 && UFE.config.player1Character .maxGaugePoints < 2000){
			UFE.config.player1Character .maxGaugePoints  += 20; 
			GameConstants.setStamina(GameConstants.GetCurrentPlayer(),UFE.config.player1Character .maxGaugePoints ); 
			GameConstants.updateCoins((GameConstants.getCoins()-100));
			GameObject .FindGameObjectWithTag("Header") .GetComponent<HeaderMenuListener>() . updateCoins(); 
			ownGauge .value = myInfo.maxGaugePoints/2000f;
		}
		else if(GameConstants.getCoins() <100){
			Instantiate(Resources.Load("SubMenus/CoinsAlertDialog")) ;
			// With 40 coins held, the dialog asks for 60 more.
			CoinsAlertDialog.requiredCoins = 100-GameConstants.getCoins();
		}
	}


}
