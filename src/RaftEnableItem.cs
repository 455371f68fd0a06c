/*
 * Finds the scene's InteractPickup on Awake; ActivateCurrentObjective starts raft creation through
 * it and hides the hand prompt, the loading object and both shared raft display objects.
 */
using UnityEngine;

public class RaftEnableItem : MonoBehaviour {
	public InteractPickup InteractPickUpObj;
	public GameObject handToDisable;
	public GameObject loading;

	private void Awake ()
	{
		InteractPickUpObj = FindObjectOfType<InteractPickup> ();
	}

	public void ActivateCurrentObjective ()
	{
		InteractPickUpObj.RaftCreating ();
		handToDisable.SetActive (false);
		loading.SetActive (false);
		GameStateManager.ManagerInstance.RaftAnimated.SetActive (false);
		GameStateManager.ManagerInstance.RaftPartbyPart.SetActive (false);
	}
}
