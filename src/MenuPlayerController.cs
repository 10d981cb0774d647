/*
 * Keeps a static reference to the menu's boxer controller and, every frame, shows the model for
 * GameConstants.CurrentPlayer; PlayerMenuActiveFalse hides them all.
 */
using UnityEngine;

public class MenuPlayerController : MonoBehaviour
{
    public static MenuPlayerController Share;

    // The menu's boxer models, one for each boxer 16 to 18.
    public GameObject[] players;

    void Awake()
    {
        Share = this;
    }

    public void PlayerMenuActiveFalse()
    {
        for (int i = 0; i < players.Length; i++)
        {
            players[i].SetActive(false);
        }
    }

    void Update()
    {
        // This only activates, so switching boxers needs PlayerMenuActiveFalse first, or the old
        // model stays shown.
        players[GameConstants.CurrentPlayer - 16].SetActive(true);
    }
}
