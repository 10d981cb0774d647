// Stand-in for the ad service: a plain stand-in. No ad is shown; the ad state is printed.
using UnityEngine;

public static class AdConstants
{
    public enum States
    {
        OnBecomeActive,
        OnMainMenu,
        OnGameOver,
        OnPlaying
    }

    public static States currentState;
    // Placeholders, like the channel address in MainMenuListener.
    public static string packageName = "com.example.boxing";
    public static string developerAccountLink = "https://play.google.com/store/apps/developer?id=EXAMPLE_DEVELOPER";
}

public class AdManager : MonoBehaviour
{
    public void ChangeState ()
    {
        Debug.Log("Ad state: " + AdConstants.currentState);
    }
}
