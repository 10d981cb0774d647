/*
 * Copies the static descriptionText, set before the summary is built, onto its label at Start.
 */
using UnityEngine;

public class KnockoutSummaryManager : MonoBehaviour
{
    public static string descriptionText;

    public UILabel descriptionLabel;

    void Start()
    {
        descriptionLabel.text = descriptionText;
    }
}
