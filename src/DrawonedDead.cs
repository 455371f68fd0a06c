/*
 * Activates the death animation object when a Player-tagged collider enters this trigger.
 */
using UnityEngine;

public class DrawonedDead : MonoBehaviour {
	public GameObject DeathAnimObj;

	private void OnTriggerEnter (Collider other)
	{
		if (other.gameObject.tag == "Player") {
			DeathAnimObj.SetActive (true);
		}
	}
}
