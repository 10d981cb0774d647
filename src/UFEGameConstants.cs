using UnityEngine;

public class UFEGameConstants : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    public static void setKnockoutMatchNumber(int matchNo)
    {
        PlayerPrefs.SetInt("Knockout#", matchNo);
    }

    public static int getKnockoutMatchNumber()
    {
        // Zero is returned until a value is saved, so the tournament starts at its first match.
        return PlayerPrefs.GetInt("Knockout#", 0); //put zero for knockout first time access
    }
}
