/*
 * Plays the helicopter fire only on the first run, as recorded by the saved Heli flag, and stops
 * its fire and smoke particles 30.5 seconds later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class HelicoptorFire : MonoBehaviour {
	public GameObject Fire;
	public ParticleSystem fire, smoke, fire1, smoke1, smoke2;
	void Start () {
		if(!PlayerPrefs.HasKey("Heli"))
		{
			PlayerPrefs.SetInt ("Heli", 0);
		}
		if(PlayerPrefs.GetInt("Heli") == 0)
		{
			Fire.SetActive (true);
			StartCoroutine (DisableFire ());
		}
	}
	
	IEnumerator DisableFire ()
	{
		// The flag is saved before the wait, so leaving the scene mid-burn still skips the fire
		// next time.
		PlayerPrefs.SetInt ("Heli", 1);
		yield return new WaitForSeconds (30.5f);
		fire.Stop ();
		smoke.Stop ();
		fire1.Stop ();
		smoke1.Stop ();
		smoke2.Stop ();
	}
}
