/*
 * The component has no behaviour, since both Start and Update are empty.
 */
using UnityEngine;

public class HandReplacer : MonoBehaviour {

	void Start () {
		
	}

	void Update () {
		
	}
}
