/*
 * Each ActivateCurrentObjective call advances the fence objective: it signals InteractPickup,
 * hides the prompt UI, hides the next fence pointer and destroys the spawned fence animation.
 */
using UnityEngine;

public class FenceEnableITem : MonoBehaviour {

	public InteractPickup InteractPickUpObj;
	public GameObject handToDisable;
	public GameObject loading;
	int activatednumber;
	void Start () {
		activatednumber = 0;
	}

	private void Awake()
	{
		InteractPickUpObj = FindObjectOfType<InteractPickup> ();
	}

	public void ActivateCurrentObjective()
	{
		InteractPickUpObj.HutFencePointer ();
		handToDisable.SetActive (false);
		loading.SetActive (false);
		// activatednumber walks AllPartsOfFencePointer in order, so the first call hides element 0
		// and the second element 1; a call past the array's end throws.
		GameStateManager.ManagerInstance.AllPartsOfFencePointer [activatednumber].SetActive (false);
		activatednumber ++;
		Destroy (GameStateManager.ManagerInstance.FenceAnimationInstantiatedGameObject);

	}
}
