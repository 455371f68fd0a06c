/*
 * On Start, sets the ambient sound and sea material from saved objective flags: FireObjectives
 * selects night sound and material, and BoundryObjectives selects day.
 */
using UnityEngine;

public class soundManager : MonoBehaviour {
	public GameObject DaySound;
	public GameObject NightSound;
	public Material dayMaterial;
	public Material NighMaterial;
	public GameObject Sea;
	public static soundManager SoundInstance;

	private void Awake()
	{
		SoundInstance = FindObjectOfType<soundManager>();
	}

	public void Start () {
		if (PlayerPrefs.GetInt ("FireObjectives") == 1) {
			DaySound.SetActive (false);
			NightSound.SetActive (true);
			Sea.GetComponent<MeshRenderer> ().material = NighMaterial;
		}
		// This is checked second, so with both flags set the day setup wins; with neither set
		// nothing changes.
		if(PlayerPrefs.GetInt("BoundryObjectives") == 1)
		{
			DaySound.SetActive (true);
			NightSound.SetActive (false);
			Sea.GetComponent<MeshRenderer> ().material = dayMaterial;
		}
	}
}
