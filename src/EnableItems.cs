/*
 * Finds the scene's InteractPickup on Awake; ActivateCurrentObjective enables the hut pointer
 * through it and hides the hand prompt, the loading object and the shared hut animation.
 */
using UnityEngine;

public class EnableItems : MonoBehaviour {
	public InteractPickup InteractPickUpObj;
	public GameObject handToDisable;
	public GameObject loading;

	private void Awake ()
	{
	InteractPickUpObj = FindObjectOfType<InteractPickup> ();
	}
	public void ActivateCurrentObjective()
	{
		InteractPickUpObj.HutPointerHutEnabler ();
		handToDisable.SetActive (false);
		loading.SetActive (false);
		GameStateManager.ManagerInstance.HutAnimation.SetActive (false);
	}
}
