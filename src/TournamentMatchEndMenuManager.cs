/*
 * Shows the end-of-match screen for a tournament game. Start compares winningTeam with team1 to
 * decide a win and titles the menu from the match number. It removes the next-match button after a
 * loss or the final match, and otherwise bobs the button's first child. It then fills in both team
 * names, flags and the goal score. Restart reloads gameplay, next returns to the main menu scene
 * in the versus state, and quit leaves either at once or after dialog confirmation.
 */
using UnityEngine;

public class TournamentMatchEndMenuManager : MonoBehaviour {
	
	public UILabel  goalsLabel ,team1Label , team2Label ; 
	public UISprite team1Sprite , team2Sprite ;
	public GameObject nextMatchButton ; 
	public UILabel matchSummaryText; 
	public UILabel menuTitleLabel ; 
	// Use this for initialization
	bool isPlayerWonMatch = false ;
	void Start () {
		if(ControllerScript.winningTeam.Equals(ControllerScript.team1)){
			isPlayerWonMatch = true; 
		}

		if(isPlayerWonMatch){
		}
		menuTitleLabel.text  = GameModeManager.tournamentMatchTitle(GameModeManager.tournamentMatchNumber) ; 
		Debug.Log(GameModeManager.tournamentMatchNumber+" "+GameModeManager.tournamentTotalMatches);
	
		// With tournamentTotalMatches 3, match number 2 is the last one, so the button is removed
		// even after a win.
		if(GameModeManager.tournamentMatchNumber ==GameModeManager.tournamentTotalMatches-1||isPlayerWonMatch==false){
			Destroy(nextMatchButton); 
		}
		else{
			//animate next button 
			iTween.MoveFrom(nextMatchButton.gameObject.transform.GetChild(0).gameObject,iTween.Hash("y",81 ,"loopType","loop","isLocal",true,"Time",1f));
		}
		
		
		team1Label.text = ControllerScript.getTeamNameInt(ControllerScript.team1); 
		team2Label.text = ControllerScript.getTeamNameInt(ControllerScript.team2);
		
		team1Sprite.spriteName = ControllerScript.getTeamNameInt(ControllerScript.team1);
		team2Sprite.spriteName =  ControllerScript.getTeamNameInt(ControllerScript.team2);
		goalsLabel.text = GameStatsScript.ownTeamGoals +" - "+ GameStatsScript.otherTeamGoals ; 
		dispayStoreItemDialog() ; 


	}

	public void restartButtonClicked(){
		// Time scale is restored to 1 before leaving, so the next scene does not inherit a paused
		// or slowed clock.
		Time.timeScale = 1.0f; 
		ControllerScript.LoadGamePlayScene();
	}

	public void nextMatchButtonClicked(){
		Time.timeScale = 1.0f; 
			
			//send to match next menu
		MenuManager.state = MenuManager.MenuState.VERSUS_MENU;
		Application.LoadLevel("MainMenuScene");

		
	}

	public void tellFriendButtonClicked(){
	}
	public void QuitMatchButtonClicked(){
		Time.timeScale = 1.0f; 
		// At the last sudden-death match, quitting skips the confirmation dialog.
		if(GameConstants.suddenDeathMatchNumber ==GameConstants.suddenDeathTotalMatches -1){
			QuitTournament();
		}
		else{
		AlertDialogManager.AlertDialogConfirmButtonClicked += AlertDialogConfirmButtonClicked ;
		AlertDialogManager.descriptionText = "quit tournament?" ; 
		AlertDialogManager.enableCloseButton = true ; 
		Instantiate(Resources.Load("SubMenus/AlertDialog")) ;
	
		}
	}

	void dispayStoreItemDialog(){
	
	}
	void QuitTournament(){
		// The menu state is set before the scene load, the same way nextMatchButtonClicked sets
		// VERSUS_MENU.
		MenuManager.state = MenuManager.MenuState.MAIN_MENU;
		// reset static variables
		GameConstants.SuddenDeathQuitAndResetStaticVariables();
		Application.LoadLevel("MainMenuScene"); 
		
	}
	
	private void AlertDialogConfirmButtonClicked(){
		Debug.Log ("onclick Event recieved in button listener"); 
		QuitTournament() ;
	}
	
	
	/// <summary>
	/// The static event would otherwise keep a reference to this destroyed component.
	/// </summary>
	void OnDestroy() {
		Debug.Log ("Removed From Listener"); 
		AlertDialogManager.AlertDialogConfirmButtonClicked-=AlertDialogConfirmButtonClicked ; 
	}
}
