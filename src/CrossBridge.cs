/*
 * Shows the findPlanks panel only the first time a Player-tagged collider enters, using the saved
 * FindPlanks flag.
 */
using UnityEngine;
using UnityEngine.UI;

public class CrossBridge : MonoBehaviour {
	public GameObject findPlanks;
	void Start () {
		// The flag is seeded only when absent, so a saved 1 survives scene reloads.
		if(!PlayerPrefs.HasKey("FindPlanks"))
		{
			PlayerPrefs.SetInt ("FindPlanks", 0);
		}
	}
	private void OnTriggerEnter (Collider other)
	{
		if (other.gameObject.tag == "Player" && PlayerPrefs.GetInt("FindPlanks") == 0 ) {
			PlayerPrefs.SetInt("FindPlanks",1);
			findPlanks.SetActive (true);
		}
	}
	public void OkAndCloaseWindow()
	{
		findPlanks.SetActive (false);
	}
	}
