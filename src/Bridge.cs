/*
 * Shows the CantCrossBridge panel whenever a Player-tagged collider enters this trigger, and
 * OkAndCloaseWindow hides it again.
 */
using UnityEngine;
using UnityEngine.UI;

public class Bridge : MonoBehaviour {
	public GameObject CantCrossBridge;
	private void OnTriggerEnter (Collider other)
	{
		if (other.gameObject.tag == "Player") {
			CantCrossBridge.SetActive (true);
		}
	}
	public void OkAndCloaseWindow()
	{
		CantCrossBridge.SetActive (false);
	}
}
