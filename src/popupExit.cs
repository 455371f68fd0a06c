/*
 * Exit confirmation popup: on enable it may show a random entry from descritions, Yes plays the
 * click and quits the application, and No restores ManuPanel and hides the popup. It relies on
 * MainMenuButton's static instance being set.
 */
using UnityEngine;
using UnityEngine.UI;

public class popupExit : MonoBehaviour
{

    [SerializeField, Separator("Random Description")]
    private string[] descritions;
    [SerializeField, Separator("Allow Random Description")]
    private bool showRandomDescriptions;
    [SerializeField]
    private Text descriptionText;

    private void OnEnable()
    {
        if (showRandomDescriptions)
        {
            int number = Random.Range(0, descritions.Length);
            descriptionText.text = descritions[number];
        }
    }

    public void btnYes()
    {
        MainMenuButton.mainManuBtnInstance.clickenabler.PlayOneShot(MainMenuButton.mainManuBtnInstance.Click);
        // Application.Quit has no effect when running in the editor.
        Application.Quit();

    }

    public void btnNo()
    {
        MainMenuButton.mainManuBtnInstance.clickenabler.PlayOneShot(MainMenuButton.mainManuBtnInstance.Click);
        MainMenuButton.mainManuBtnInstance.ManuPanel.SetActive(true);
        this.gameObject.SetActive(false);
    }

}
