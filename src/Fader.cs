/*
 * Pauses this object's Animator, waits 3.5 seconds, resumes it, then destroys the object five
 * seconds later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Fader : MonoBehaviour {
	public void FaderFunc()
	{
		gameObject.GetComponent<Animator> ().enabled = false;


		StartCoroutine (Fadein ());
	}
	IEnumerator Fadein()
	{
		Debug.Log ("StartOfAnim");
		yield return new WaitForSeconds (3.5f);
		gameObject.GetComponent<Animator> ().enabled = true;
		Debug.Log ("EndOfAnim");
		// The delayed destroy lets the resumed animation play before removal.
		Destroy (gameObject, 5);
	}
}
