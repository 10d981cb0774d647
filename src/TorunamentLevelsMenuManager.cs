/*
 * Builds the tournament bracket screen from static GameModeManager state. On Start it picks random
 * teams if none were chosen before the first match. It then fills one child container per match,
 * revealing the team and skill percentage for matches up to the current one, and puts a pulsing
 * arrow beside the current match. Next opens the versus menu, while Back asks for confirmation
 * before resetting the tournament and returning to team select. The static dialog event is
 * subscribed on Back and removed in OnDestroy.
 */
using UnityEngine; 

public class TorunamentLevelsMenuManager : MonoBehaviour {
	
	public GameObject arrowPointingCurrentMatch ; 
	public UILabel matchTitleLabel ; 
	public GameObject tournamentTeamContainer ; 
	// Use this for initialization
	void Start () {
		//if no teams are selected , randomly select the teams
		if(GameModeManager.tournamentMatchNumber==0 && GameModeManager.tornamentPlayingTeams.Count<=0){
			GameModeManager.tournamentRandomTeamSelection();
		}

		matchTitleLabel.text = GameModeManager.tournamentMatchTitle(GameModeManager.tournamentMatchNumber); 

		iTween.ScaleFrom(matchTitleLabel.gameObject,iTween.Hash("x",2,"y",2,"isLocal",true,"Time",0.7f,"EaseType","easeOutBounce"));
	
		// Containers are reached by child position: 0 logo sprite, 1 title label, 2 and 3 each
		// hold a label at their child 1, and 4 is the question mark; the container needs at least
		// tournamentTotalMatches children.
		for(int i=0;i<GameModeManager.tournamentTotalMatches;i++){

			Transform childContainer = tournamentTeamContainer.transform.GetChild(i); 
			//set team logo 
			childContainer.GetChild(0).gameObject.GetComponent<UISprite>().spriteName = GameModeManager.tornamentPlayingTeams[i].ToString() ; 

			//set Title 
			childContainer.GetChild(1).gameObject.GetComponent<UILabel>().text =         GameModeManager.tournamentMatchTitle(i);

			//Set Top Row of Each Container when match is played 
			if(i<= GameModeManager.tournamentMatchNumber){
				//destroy the question mark 
				Destroy    (childContainer.gameObject.transform.GetChild(4).gameObject) ; 
				// set flag and score 
				childContainer.GetChild(2).GetChild(1).gameObject.GetComponent<UILabel>().text =GameModeManager.tornamentPlayingTeams[i].ToString() ; 
				childContainer.GetChild(3).GetChild(1).gameObject.GetComponent<UILabel>().text = GameModeManager.tournamentTeamsSkillLevelPercentage(i);
			}
		else{
				// With tournamentMatchNumber 1, containers 0 and 1 are revealed and container 2
				// onward shows dashes.
				childContainer.GetChild(2).GetChild(1).gameObject.GetComponent<UILabel>().text = "---" ;
				childContainer.GetChild(3).GetChild(1).gameObject.GetComponent<UILabel>().text = "---" ;
			}

		}

		//set the position of the Arrow 
		Vector3 desiredContainer = tournamentTeamContainer.transform.GetChild(GameModeManager.tournamentMatchNumber).GetChild(0).position; 
		// The arrow sits 0.28 world units left of the current match's logo, keeping that logo's y
		// and z.
		arrowPointingCurrentMatch.transform.position = new Vector3(desiredContainer.x-0.28f,desiredContainer.y,desiredContainer.z); 
		// With a loop type, ScaleFrom keeps repeating the grow from half size, so the arrow
		// pulses.
		iTween.ScaleFrom(arrowPointingCurrentMatch.gameObject,iTween.Hash("x",0.5f,"y",0.5f,"z",0.5f,"loopType","loop","isLocal",true,"Time",0.6f));

}
 
	public void nextButtonClicked(){
		// The current match number is passed on as the opponent index for the versus menu.
		ControllerScript.team2 = GameModeManager.tournamentMatchNumber; 



		Instantiate(Resources.Load("Menus/VersusMenu"));
		Destroy(this.transform.root.gameObject);
	}

	public void backButtonClicked(){
		// Subscribing before the dialog is instantiated lets its confirm press reach
		// QuitTournament through AlertDialogConfirmButtonClicked.
		AlertDialogManager.AlertDialogConfirmButtonClicked += AlertDialogConfirmButtonClicked ;
		AlertDialogManager.descriptionText = "are you sure you want to quit tournament ?" ; 
		AlertDialogManager.enableCloseButton = true ; 
		AlertDialogManager.shouldShowCoinWidget = false;
		Instantiate(Resources.Load("SubMenus/AlertDialog")) ;
	}
	void QuitTournament(){
		// reset static variables

		GameModeManager.tournamentQuitAndResetStaticVariables();
		Instantiate(Resources.Load("Menus/TeamSelectMenu")) ; 
		Destroy(this.transform.root.gameObject); 
	}

   private void AlertDialogConfirmButtonClicked(){
		Debug.Log ("onclick Event recieved in button listener"); 
		QuitTournament() ;
	}


	void OnDestroy() {
		Debug.Log ("Removed From Listener"); 
		// The event is static, so without this it would keep calling into this destroyed menu on a
		// later confirm.
		AlertDialogManager.AlertDialogConfirmButtonClicked-=AlertDialogConfirmButtonClicked ; 
	}


}
