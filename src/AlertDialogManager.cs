/*
 * Shows a message dialog set up through static fields filled before it is created: Start copies
 * the text onto its label and shows or hides the close button and coin widget. The confirm button
 * raises the static event, then destroys the dialog's whole root object.
 */
using UnityEngine;

public class AlertDialogManager : MonoBehaviour
{
    public delegate void ConfirmButtonClicked();
    public static event ConfirmButtonClicked AlertDialogConfirmButtonClicked;

    // Set by the caller before the dialog is instantiated.
    public static string descriptionText;
    public static bool enableCloseButton;
    public static bool shouldShowCoinWidget;

    public UILabel descriptionLabel;
    public GameObject closeButton;
    public GameObject coinWidget;

    void Start()
    {
        descriptionLabel.text = descriptionText;
        closeButton.SetActive(enableCloseButton);
        coinWidget.SetActive(shouldShowCoinWidget);
    }

    public void confirmButtonClicked()
    {
        // With no subscriber the event is null, so it is checked before being raised.
        if (AlertDialogConfirmButtonClicked != null)
        {
            AlertDialogConfirmButtonClicked();
        }
        Destroy(transform.root.gameObject);
    }

    public void closeButtonClicked()
    {
        Destroy(transform.root.gameObject);
    }
}
