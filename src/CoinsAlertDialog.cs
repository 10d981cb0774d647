using UnityEngine;

public class CoinsAlertDialog : MonoBehaviour
{
    // Set by the caller just after Instantiate, before Start.
    public static int requiredCoins;

    public UILabel requiredCoinsLabel;

    void Start()
    {
        requiredCoinsLabel.text = "" + requiredCoins;
    }
}
