/*
 * Shows the shared hut hand prompt while a Player-tagged collider is inside this trigger and hides
 * it on exit.
 */
using UnityEngine;

public class newHandActieHut : MonoBehaviour {
	private void OnTriggerEnter (Collider other)
	{
		if (other.gameObject.tag == "Player") {
			GameStateManager.ManagerInstance.NewHand.SetActive (true);
		}
	}

	private void OnTriggerExit (Collider other)
	{
		if (other.gameObject.tag == "Player") {
			GameStateManager.ManagerInstance.NewHand.SetActive (false);
		}
	}
}
