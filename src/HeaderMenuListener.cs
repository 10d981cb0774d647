/*
 * Shows the saved coin count on the header label at Start, and again each time updateCoins is
 * called.
 */
using UnityEngine;

public class HeaderMenuListener : MonoBehaviour
{
    public UILabel coinsLabel;

    void Start()
    {
        updateCoins();
    }

    public void updateCoins()
    {
        coinsLabel.text = "" + GameConstants.getCoins();
    }
}
