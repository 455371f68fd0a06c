/*
 * Drives a three-popup dialog: enabling it always starts at the confirmation popup, the ad button
 * swaps that for the not-available popup, and closing deactivates the whole object, so the next
 * enable resets the sequence.
 */
using UnityEngine;
using UnityEngine.UI; 

public class FreeCash : MonoBehaviour {

    [SerializeField]
    private int reward;
    [SerializeField]
    private GameObject popupGetReward;
    [SerializeField]
    private GameObject popupRewardNotAvailble;
    [SerializeField]
    private GameObject popupViewAddsConfirmation;
    [SerializeField]
    private Text cash;

    private void OnEnable()
    {
        popupViewAddsConfirmation.SetActive(true);
        popupRewardNotAvailble.SetActive(false);
        popupGetReward.SetActive(false);
    }

    public void btnViewAdd()
    {
        popupRewardNotAvailble.SetActive(true);
        popupViewAddsConfirmation.SetActive(false);
    }

    public void btnClosePopup()
    {
        this.gameObject.SetActive(false);
    }

}
