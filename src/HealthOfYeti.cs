/*
 * Keeps this object facing the Player and fills the yeti health bar from the CharacterDamage hit
 * points, showing the health panel for five seconds after each drop.
 */
using UnityEngine;
using UnityEngine.UI;

public class HealthOfYeti : MonoBehaviour {
	public Transform Player;
	public CharacterDamage Obj;
	float current_health_of_yeti;
	public GameObject HealthPanel;
	public Image YetiHealth;


	void Start () {	
		current_health_of_yeti = Obj.GetComponent <CharacterDamage>().hitPoints;
	}

	void Update () {
		this.transform.LookAt(Player);
		// The bar is scaled against 1000 hit points, so 250 fills a quarter of it.
		YetiHealth.fillAmount = Obj.GetComponent<CharacterDamage>().hitPoints/1000f;
		if (current_health_of_yeti > Obj.GetComponent<CharacterDamage>().hitPoints)
		{
			current_health_of_yeti = Obj.GetComponent<CharacterDamage>().hitPoints;
			EnableYetiHealth ();
		}
	}
	void EnableYetiHealth()
	{
		HealthPanel.SetActive (true);
		// Cancelling first restarts the five-second timer on every new hit.
		CancelInvoke ("DisableYetiHealth");
		Invoke ("DisableYetiHealth", 5f);
	}
	void DisableYetiHealth()
	{
		HealthPanel.SetActive (false);
	}
}
