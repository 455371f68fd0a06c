/*
 * Popup that, when its flag is set, shows a random entry from descritions each time it is enabled;
 * both buttons play the menu click, show ManuPanel again and hide this popup.
 */
using UnityEngine;
using UnityEngine.UI;

public class PrivacyPolicy : MonoBehaviour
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
            // Integer Random.Range excludes the upper bound, so the index stays valid, given at
            // least one entry.
            int number = Random.Range(0, descritions.Length);
            descriptionText.text = descritions[number];
        }
    }

    public void btnYes()
    {
        MainMenuButton.mainManuBtnInstance.clickenabler.PlayOneShot(MainMenuButton.mainManuBtnInstance.Click);
        MainMenuButton.mainManuBtnInstance.ManuPanel.SetActive(true);
        this.gameObject.SetActive(false);

    }

    public void btnNo()
    {
        MainMenuButton.mainManuBtnInstance.clickenabler.PlayOneShot(MainMenuButton.mainManuBtnInstance.Click);
        MainMenuButton.mainManuBtnInstance.ManuPanel.SetActive(true);
        this.gameObject.SetActive(false);
    }
}
