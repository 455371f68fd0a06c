/*
 * Keeps the splash object active only while a Player-tagged collider stays inside this trigger.
 */
using UnityEngine;

public class WaterSplashScript : MonoBehaviour {
	public GameObject splash;

	private void OnTriggerEnter (Collider other)
	{
		if (other.gameObject.tag == "Player") {
			splash.SetActive (true);
		}
	}
	private void OnTriggerExit (Collider other)
	{
		if (other.gameObject.tag == "Player") {
			splash.SetActive (false);
		}
	}
}
