/*
 * Shows the fence hand prompt while the Player is inside; entry also stores the parent's
 * InteractPickup in the static PickUpInstanceForFence, which stays set after exit.
 */
using UnityEngine;

public class newHandActieFence : MonoBehaviour {

	private void OnTriggerEnter (Collider other)
	{
		if (other.gameObject.tag == "Player") {
			GameStateManager.ManagerInstance.NewHandFence.SetActive (true);
			InteractPickup.PickUpInstanceForFence = transform.parent.GetComponent<InteractPickup> ();
		}
	}

	private void OnTriggerExit (Collider other)
	{
		if (other.gameObject.tag == "Player") {
			GameStateManager.ManagerInstance.NewHandFence.SetActive (false);
		}
	}
}
