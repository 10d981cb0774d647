/*
 * Keeps one tournament object alive across scene loads, but only in tournament mode. Awake
 * destroys the object outside tournament mode or when an instance already exists. The first
 * instance picks a random opponent whose name is neither already chosen nor team1's, then stores
 * its index in ControllerScript.team2.
 */
using UnityEngine;
using System.Collections;

public class TorunametManagerScript : MonoBehaviour {
	private static TorunametManagerScript mInstance; 
	public static int depthOfTournament = 3;  //number of matches to be played 
	ArrayList arrayOfTeams ; 
	public int tournamentProgressStatus = 1; 
	public static TorunametManagerScript instance {
		get {
			// The getter only logs when no instance exists and still returns null.
			if (mInstance==null) {
				
				Debug.Log ("Instance is null"); 
			}
			
			return mInstance; 
		}
	}
	
	
	public void Awake(){
		if (ControllerScript.isTorunament == false) {
			Destroy(this.gameObject) ; 
			return ; 
		}
		
		
		if (mInstance == null) {
			mInstance = this;
			arrayOfTeams = new ArrayList(); 
			Debug.Log ("DontDestroyOnLoad"); 
			DontDestroyOnLoad(this.gameObject) ; 
			selectRandomTeamsForTournament(); 
		}else {
			Debug.Log("DESTROY");
			Destroy(this.gameObject);
		}
	}
	// Use this for initialization
	void Start () {

	
	}
	
	// Update is called once per frame
	void Update () {

	
	}


	public void selectRandomTeamsForTournament(){
		
		string[] options = ControllerScript.getArrayOfTeams(); 
		// The integer Range excludes its max, so the index runs 0 to 8 and only the first nine
		// names can be picked.
		int index = Random.Range(0,9);
		string selectedTeamString = options[index]; 
		if (!arrayOfTeams.Contains(selectedTeamString) && !selectedTeamString.Equals(ControllerScript.getTeamNameInt(ControllerScript.team1))){
			arrayOfTeams.Add(selectedTeamString); 
			ControllerScript.team2 = index ; 
				Debug.Log(ControllerScript.team1+" VS "+ControllerScript.team2) ;
			
		}
		else{
		
			// Retries by recursion until a drawn name passes both checks.
			selectRandomTeamsForTournament(); 
		}
		
	}

}
