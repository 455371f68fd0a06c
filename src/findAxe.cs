/*
 * Shows the axefind panel once per scene load when the Player enters, because Start resets the
 * saved FindAxe flag to 0 each time.
 */
using UnityEngine;
using UnityEngine.UI;

public class findAxe : MonoBehaviour {
	public GameObject axefind;
	void Start () {
	PlayerPrefs.SetInt ("FindAxe", 0);
	}

	private void OnTriggerEnter (Collider other)
	{
		if (other.gameObject.tag == "Player" && PlayerPrefs.GetInt("FindAxe") == 0) {
			PlayerPrefs.SetInt ("FindAxe", 1);
			axefind.SetActive (true);
		}
	}
	public void OkAndCloaseWindow()
	{
		axefind.SetActive (false);
	}
}
