/*
 * Shows the shared raft hand prompt while a Player-tagged collider is inside this trigger and
 * hides it on exit.
 */
using UnityEngine;

public class NewHandActieRaft : MonoBehaviour {

	private void OnTriggerEnter (Collider other)
	{
		if (other.gameObject.tag == "Player") {
			GameStateManager.ManagerInstance.NewHandRaft.SetActive (true);
		}
	}

	private void OnTriggerExit (Collider other)
	{
		if (other.gameObject.tag == "Player") {
			GameStateManager.ManagerInstance.NewHandRaft.SetActive (false);
		}
	}
}
