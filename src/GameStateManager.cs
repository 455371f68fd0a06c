/*
 * Drives a survival game's four-stage story (build hut, light fire, build fence, gather raft
 * items) by toggling scene objects, objective panels, pointers, off-screen indicators and
 * lighting. Progress between sessions is kept only as PlayerPrefs milestone flags plus "NowLevel";
 * Awake replays those flags to rebuild the scene, and Start resets every material counter to zero
 * and picks lighting for the furthest stage reached. Other scripts reach the single instance
 * through ManagerInstance and call the stage methods, usually an "items complete" call that shows
 * a pointer, then a completion call that stores the flag. Update rewrites the task tip every frame
 * from NowLevel.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class GameStateManager : MonoBehaviour
{
	/// <summary>
	/// Start overwrites entries 0–3 through PrintAllmessage, so any text set in the Inspector for
	/// those slots is replaced; slots past index 3 keep their Inspector values.
	/// </summary>
	public string[] AllMessages;
	public Text message;

	public GameObject RealHut;
	public GameObject RealFenceAroundHut;
	public GameObject Raft;
	public GameObject bridgeComplete;
	public GameObject faderobject;
	public GameObject HutObjectives;
	public GameObject FireObjectives;
	public GameObject BoundryObjectives;
	public GameObject Raftobjectives;
	public GameObject BridgeObjectives;
	public GameObject Axe;

	public GameObject shotgun;
	public GameObject Protines;
	public GameObject ShotGun;
	public GameObject uioffOn;
	/// <summary>
	/// Assigned in Awake with FindObjectOfType, so it refers to whichever GameStateManager the
	/// scene search returns first.
	/// </summary>
	public static GameStateManager ManagerInstance;
	public GameObject BigFoot;
	public GameObject PopUpPanel;
	[Separator("HutItems")]
	public Text CurrentPlanks;
	public Text CurrentGrass;
	[Separator("AnimationCamera")]
	public GameObject StartCam;
	public GameObject EndCam;
	public GameObject MainCam;
	bool counterAnim;
	public GameObject switchbtn;
	public GameObject othersbtn;
	/// <summary>
	/// Read by enableBtn: 1 shows only the others button, 2 shows both buttons, and any other value
	/// hides both.
	/// </summary>
	public int weaponCounter;
	[Separator("FireGrass")]
	public Text CurrentFireGrass;
	[Separator("FenceAroundHut")]
	public Text CurrentPlanksForFence;
	public GameObject FenceAnimated;
	[Separator("RaftItems")]
	public Text CurrentPlanksForRaft;
	public Text CurrentClothForRaft;
	public Text CurrentRopeForRaft;
	public Text CurrentAppleForRaft;
	public Text CurrentCoconutForRaft;
	public Text CurrentBottleForRaft;
	public Text CurrentChickenForRaft;

	public Text CauseOfDeath;
	public Text PickUpGunText;

	/// <summary>
	/// The counters below are never written to PlayerPrefs, so they restart at zero every time
	/// Start runs; only the stage flags survive a reload.
	/// </summary>
	[HideInInspector]
	public int _currentPlanks;
	[HideInInspector]
	public int _currentGrass;

	[HideInInspector]
	public int _currentFireGrass;

	[HideInInspector]
	public int _currentFencePlanks;
	[HideInInspector]
	public int _currentPlanksForRaft;
	[HideInInspector]
	public int _currentClothForRaft;
	[HideInInspector]
	public int _currentRopeForRaft;
	[HideInInspector]
	public int _currentAppleForRaft;
	[HideInInspector]
	public int _currentCoconutForRaft;
	[HideInInspector]
	public int _currentBottleForRaft;
	[HideInInspector]
	public int _currentChickenForRaft;
	[HideInInspector]
	public int _bridgeComponents;



	[Separator("AllPointers")]
	public GameObject HutPointer;


	[Separator("AllPointers")]
	public GameObject FireGrassPointer;


	[Separator("AllPointers")]
	public GameObject FencePointer;


	[Separator("AllPointers")]
	public GameObject _RaftPointer;


	[Separator("AllPointers")]
	public GameObject bridgePointer;
	/// <summary>
	/// Index k marks fence piece k+1 in build order; PartOfFence turns on one entry per step, from
	/// 0 to 18.
	/// </summary>
	public GameObject[] AllPartsOfFencePointer;

	/// <summary>
	/// Objective panel indices as used here: 4 is the intro panel, 0 hut, 1 fire, 2 fence, 3 the
	/// stage after the fence.
	/// </summary>
	[Separator("ObjectivesPanel")]
	public GameObject[] AllObjectives;

	/// <summary>
	/// Counts down from 19 to 0, one step per built fence piece; PartOfFence and CreateFence both
	/// pick their branch from its exact value.
	/// </summary>
	public int CurrentComepletedFence = 19;
	/// <summary>
	/// 1 hut, 2 fire, 3 fence, 4 raft items; Update and both material methods branch on it, and
	/// Awake loads it from PlayerPrefs with 1 as the default.
	/// </summary>
	public int NowLevel = 1;
	[Separator("Misilinious")]
	public GameObject FireNearHut;
	public GameObject DisableBridgeHurdle;

	[Separator("HutLoadingFillingObjective")]
	public GameObject Loading;
	public Image Filler;
	public GameObject HutAnimation;



	public GameObject LoadingFence;
	public Image FillerFence;



	public GameObject LoadingRaft;
	public Image FillerRaft;
	public GameObject RaftAnimated;
	public GameObject RaftPartbyPart;



	[Separator("Hands")]
	public GameObject OldHand;
	public GameObject NewHand;
	public GameObject NewHandFence;
	public GameObject NewHandRaft;

	/// <summary>
	/// Indicator slots as used here: 0 hut, 1 fire, 2–20 the nineteen fence pieces in build order,
	/// 21 raft, 22 gun.
	/// </summary>
	[Separator("Indicators")]
	public Transform[] Indicators;
	public Greyman.OffScreenIndicator offScreenArrow;

	[Separator("FencePartByPart")]
	public GameObject[] FenceParts;
	/// <summary>
	/// Holds the FenceParts index that CreateFence will activate next: 17 for the first piece, then
	/// 0 through 16, then 18.
	/// </summary>
	[HideInInspector]
	public int spawnPosition;
	public bool fenceCounterBool;
	[Separator("FenceANimation")]
	public GameObject FenceAnimationInstantiatedGameObject;

	/// <summary>
	/// Awake rebuilds the scene from saved flags before Start lays counters and lighting on top, so
	/// the two must run in that order.
	/// </summary>
	private void Awake()
	{
		ManagerInstance = FindObjectOfType<GameStateManager>();
		// A missing "HutObjectives" key means a first run: all flags are written as 0 and the
		// intro camera plays; counterAnim stays false, so Start holds back the UI until
		// PlayStartAgain runs.
		if(!PlayerPrefs.HasKey("HutObjectives"))
		{
			PlayerPrefs.SetInt("HutObjectives", 0);
			PlayerPrefs.SetInt("FireObjectives", 0);
			PlayerPrefs.SetInt("BoundryObjectives", 0);
			PlayerPrefs.SetInt("RaftObjectives", 0);
			PlayerPrefs.SetInt("Bridge", 0);
			PlayerPrefs.SetInt("Shotgun", 0);
			PlayerPrefs.SetInt("Axe", 0);
			PlayerPrefs.SetInt("CheckGun", 0);

			counterAnim = false;
			StartCam.SetActive(true);
			weaponCounter = 0;

		}
		else
		{
			counterAnim = true;
			MainCam.SetActive(true);
		}

		// The stage blocks below are not exclusive; each later flag undoes the panels of the one
		// before. Example: Hut=1 and Fire=1 first shows AllObjectives[1], then the fire block
		// hides it again and shows [2].
		if(PlayerPrefs.GetInt("Bridge") == 1)
		{
			bridgeComplete.SetActive(true);
		}
		if(PlayerPrefs.GetInt("HutObjectives") == 0)
		{
			AllObjectives[4].SetActive(true);
		}
		if(PlayerPrefs.GetInt("HutObjectives") == 1)
		{
			RealHut.SetActive(true);
			HutObjectives.SetActive(false);
			FireObjectives.SetActive(true);
			AllObjectives[0].SetActive(false);
			AllObjectives[1].SetActive(true);

		}

		if(PlayerPrefs.GetInt("FireObjectives") == 1)
		{
			FireObjectives.SetActive(false);
			FireNearHut.SetActive(true);
			BoundryObjectives.SetActive(true);
			AllObjectives[1].SetActive(false);
			AllObjectives[2].SetActive(true);
			BigFoot.SetActive(true);
		}


		if(PlayerPrefs.GetInt("BoundryObjectives") == 1)
		{
			BoundryObjectives.SetActive(false);
			RealFenceAroundHut.SetActive(true);
			Raftobjectives.SetActive(true);
			BridgeObjectives.SetActive(true);
			Axe.SetActive(true);
			Protines.SetActive(true);
			AllObjectives[2].SetActive(false);
			AllObjectives[3].SetActive(true);
			BigFoot.SetActive(false);
		}
		// Read last so the level matches the saved stage even when the flag blocks above changed
		// nothing.
		NowLevel=PlayerPrefs.GetInt("NowLevel",1);
	}
	/// <summary>
	/// Also called again from PlayStartAgain, which zeroes the counters a second time and starts
	/// the delayed UI coroutines.
	/// </summary>
	public void Start()
	{
		PrintAllmessage();

		_currentPlanks = 0;
		_currentGrass = 0;

		_currentFireGrass = 0;

		_currentFencePlanks = 0;
		_currentPlanksForRaft = 0;
		_currentClothForRaft = 0;
		_currentRopeForRaft = 0;
		_currentAppleForRaft = 0;
		_currentCoconutForRaft = 0;
		_currentBottleForRaft = 0;
		_currentChickenForRaft = 0;




		CurrentComepletedFence = 19;
		// The denominators are the targets shown to the player; AddLineMaterial and
		// AddLineMoreMaterial rewrite every label with the same format.
		CurrentGrass.text = _currentGrass.ToString() + "/3";
		CurrentPlanks.text = _currentPlanks.ToString() + "/3";
		CurrentFireGrass.text = _currentFireGrass.ToString() + "/2";
		CurrentPlanksForFence.text = _currentFencePlanks.ToString() + "/19";
		CurrentPlanksForRaft.text = _currentPlanksForRaft.ToString() + " /3";
		CurrentClothForRaft.text = _currentClothForRaft.ToString() + " /4";
		CurrentRopeForRaft.text = _currentRopeForRaft.ToString() + " /4";
		CurrentAppleForRaft.text = _currentAppleForRaft.ToString() + " /5";
		CurrentCoconutForRaft.text = _currentCoconutForRaft.ToString() + " /3";
		CurrentBottleForRaft.text = _currentBottleForRaft.ToString() + " /2";
		CurrentChickenForRaft.text = _currentChickenForRaft.ToString() + " /3";


		_bridgeComponents = 0;

		// The else-if chain picks lighting for the furthest stage only: fence done, then fire
		// done, then hut done, then nothing done.
		if(PlayerPrefs.GetInt("BoundryObjectives") == 1)
		{
			// Writing 0 here means the Axe check below leaves the axe active whenever the fence
			// stage is finished.
			PlayerPrefs.SetInt("Axe", 0);
			DisableBridgeHurdle.SetActive(false);
			DayTime();
			Debug.Log("day");

			// Shows all fence pieces at once because a reload does not replay the piece-by-piece
			// build.
			foreach (var item in FenceParts)
			{
				item.SetActive(true);
			}


		}


		else if(PlayerPrefs.GetInt("FireObjectives") == 1)

		{
			RealFenceAroundHut.SetActive(true);
			Debug.Log("night");
			LightsPerLevel.instanceOfLight.changelightYolo(LightsPerLevel.instanceOfLight._colors[0]);
		}
		else if(PlayerPrefs.GetInt("HutObjectives") == 1)
		{
			Debug.Log("eve");
			RealHutCompleteEveningmode();
		}
		else if(PlayerPrefs.GetInt("HutObjectives") == 0)
		{
			Debug.Log("Start");
			LightsPerLevel.instanceOfLight.changelight(LightsPerLevel.instanceOfLight._colors[2]);
		}







		if(PlayerPrefs.GetInt("Axe") == 1)
		{
			Axe.SetActive(false);
		}
		if(PlayerPrefs.GetInt("Shotgun") == 1)
		{
			shotgun.SetActive(false);
		}

		// True when the saved key already existed or after PlayStartAgain; on a first run the UI
		// waits for the intro camera.
		if(counterAnim)
		{
			StartCoroutine(UIMainEnabler());
			StartCoroutine(PopUps());
		}




	}
	/// <summary>
	/// Hut materials gathered: shows the hut pointer and indicator 0 and flashes message 0, which
	/// RemoveMessage hides after 2 seconds.
	/// </summary>
	public void HutItemsComplete()// HUT
	{
		HutPointer.SetActive(true);
		offScreenArrow.AddIndicator(Indicators[0], 0);
		message.text = AllMessages[0];
		message.gameObject.SetActive(true);

		Invoke("RemoveMessage", 2);
	}
	/// <summary>
	/// Finishes the hut stage: stores HutObjectives=1 and NowLevel=2, moves the objective panel
	/// from 0 to 1, clears the hut pointer and indicator, sets evening light and queues the pop-up
	/// after 5.5 seconds.
	/// </summary>
	public void HutItemsCompleteEnabled()
	{
		RealHut.SetActive(true);
		PlayerPrefs.SetInt("NowLevel", 2);
		NowLevel = 2;
		PlayerPrefs.SetInt("HutObjectives", 1);
		FireObjectives.SetActive(true);
		AllObjectives[0].SetActive(false);
		AllObjectives[1].SetActive(true);

		HutPointer.SetActive(false);
		HutObjectives.SetActive(false);

		offScreenArrow.RemoveIndicator(Indicators[0]);
		RealHutCompleteEveningmode();

		StartCoroutine(PopUps());
	}
	/// <summary>
	/// Finishes the fire stage: stores the flag and level 3, switches ambient sound and the sea
	/// material to night, moves the panel from 1 to 2 and activates BigFoot.
	/// </summary>
	public void FireGrassItemsComplete()// FIRE GRASS
	{
		PlayerPrefs.SetInt("FireObjectives", 1);
		PlayerPrefs.SetInt("NowLevel", 3);
		 NowLevel = 3;
		soundManager.SoundInstance.DaySound.SetActive(false);
		soundManager.SoundInstance.NightSound.SetActive(true);
		soundManager.SoundInstance.Sea.GetComponent<MeshRenderer>().material = soundManager.SoundInstance.NighMaterial;

		FireObjectives.SetActive(false);
		FireNearHut.SetActive(true);
		BoundryObjectives.SetActive(true);
		AllObjectives[1].SetActive(false);
		AllObjectives[2].SetActive(true);
		NightTime();
		BigFoot.SetActive(true);
		offScreenArrow.RemoveIndicator(Indicators[1]);
		StartCoroutine(PopUps());

	}

	/// <summary>
	/// Fire materials gathered: shows message 1 for 2 seconds, the fire pointer and indicator 1,
	/// and moves lighting toward night ahead of FireGrassItemsComplete.
	/// </summary>
	public void FireItemsComplete()
	{


		message.text = AllMessages[1];
		message.gameObject.SetActive(true);
		Invoke("RemoveMessage", 2);


		FireGrassPointer.SetActive(true);
		offScreenArrow.AddIndicator(Indicators[1], 0);
		RealFenceAroundHut.SetActive(true);

		AlmostNightTime();

		soundManager.SoundInstance.Start();
	}

	/// <summary>
	/// Points at the next fence piece to build. Planks are never subtracted; the running total is
	/// compared with the pieces built so far plus one. Example: after two pieces
	/// CurrentComepletedFence is 17, so the branch needs at least 3 planks and lights Indicators[4]
	/// and AllPartsOfFencePointer[2]. With too few planks no branch matches and only FencePointer
	/// shows.
	/// </summary>
	public void PartOfFence()
	{
		FencePointer.SetActive(true);

		if(_currentFencePlanks >= 1 && CurrentComepletedFence == 19)
		{
			offScreenArrow.AddIndicator(Indicators[2], 0);
			AllPartsOfFencePointer[0].SetActive(true);
			spawnPosition = 17;
		}

		else if(_currentFencePlanks >= 2 && CurrentComepletedFence == 18)
		{
			offScreenArrow.AddIndicator(Indicators[3], 0);
			AllPartsOfFencePointer[1].SetActive(true);
			spawnPosition = 0;
		}
		else if(_currentFencePlanks >= 3 && CurrentComepletedFence == 17)
		{
			offScreenArrow.AddIndicator(Indicators[4], 0);
			AllPartsOfFencePointer[2].SetActive(true);
			spawnPosition = 1;
		}
		else if(_currentFencePlanks >= 4 && CurrentComepletedFence == 16)
		{
			offScreenArrow.AddIndicator(Indicators[5], 0);
			AllPartsOfFencePointer[3].SetActive(true);
			spawnPosition = 2;
		}
		else if(_currentFencePlanks >= 5 && CurrentComepletedFence == 15)
		{
			offScreenArrow.AddIndicator(Indicators[6], 0);
			AllPartsOfFencePointer[4].SetActive(true);
			spawnPosition = 3;
		}
		else if(_currentFencePlanks >= 6 && CurrentComepletedFence == 14)
		{
			offScreenArrow.AddIndicator(Indicators[7], 0);
			AllPartsOfFencePointer[5].SetActive(true);
			spawnPosition = 4;
		}
		else if(_currentFencePlanks >= 7 && CurrentComepletedFence == 13)
		{
			offScreenArrow.AddIndicator(Indicators[8], 0);
			AllPartsOfFencePointer[6].SetActive(true);
			spawnPosition = 5;
		}
		else if(_currentFencePlanks >= 8 && CurrentComepletedFence == 12)
		{
			offScreenArrow.AddIndicator(Indicators[9], 0);
			AllPartsOfFencePointer[7].SetActive(true);
			spawnPosition = 6;
		}
		else if(_currentFencePlanks >= 9 && CurrentComepletedFence == 11)
		{
			offScreenArrow.AddIndicator(Indicators[10], 0);
			AllPartsOfFencePointer[8].SetActive(true);
			spawnPosition = 7;
		}
		else if(_currentFencePlanks >= 10 && CurrentComepletedFence == 10)
		{
			offScreenArrow.AddIndicator(Indicators[11], 0);
			AllPartsOfFencePointer[9].SetActive(true);
			spawnPosition = 8;
		}
		else if(_currentFencePlanks >= 11 && CurrentComepletedFence == 9)
		{
			offScreenArrow.AddIndicator(Indicators[12], 0);
			AllPartsOfFencePointer[10].SetActive(true);
			spawnPosition = 9;
		}
		else if(_currentFencePlanks >= 12 && CurrentComepletedFence == 8)
		{
			offScreenArrow.AddIndicator(Indicators[13], 0);
			AllPartsOfFencePointer[11].SetActive(true);
			spawnPosition = 10;
		}
		else if(_currentFencePlanks >= 13 && CurrentComepletedFence == 7)
		{
			offScreenArrow.AddIndicator(Indicators[14], 0);
			AllPartsOfFencePointer[12].SetActive(true);
			spawnPosition = 11;
		}
		else if(_currentFencePlanks >= 14 && CurrentComepletedFence == 6)
		{
			offScreenArrow.AddIndicator(Indicators[15], 0);
			AllPartsOfFencePointer[13].SetActive(true);
			spawnPosition = 12;
		}
		else if(_currentFencePlanks >= 15 && CurrentComepletedFence == 5)
		{
			offScreenArrow.AddIndicator(Indicators[16], 0);
			AllPartsOfFencePointer[14].SetActive(true);
			spawnPosition = 13;
		}
		else if(_currentFencePlanks >= 16 && CurrentComepletedFence == 4)
		{
			offScreenArrow.AddIndicator(Indicators[17], 0);
			AllPartsOfFencePointer[15].SetActive(true);
			spawnPosition = 14;
		}
		else if(_currentFencePlanks >= 17 && CurrentComepletedFence == 3)
		{
			offScreenArrow.AddIndicator(Indicators[18], 0);
			AllPartsOfFencePointer[16].SetActive(true);
			spawnPosition = 15;
		}
		else if(_currentFencePlanks >= 18 && CurrentComepletedFence == 2)
		{
			offScreenArrow.AddIndicator(Indicators[19], 0);
			AllPartsOfFencePointer[17].SetActive(true);
			spawnPosition = 16;
		}
		else if(_currentFencePlanks >= 19 && CurrentComepletedFence == 1)
		{
			offScreenArrow.AddIndicator(Indicators[20], 0);
			AllPartsOfFencePointer[18].SetActive(true);
			spawnPosition = 18;
		}

	}




	/// <summary>
	/// Sets message 2 without activating the message object, then delegates to PartOfFence.
	/// </summary>
	public void FencePlankpointer()
	{
		message.text = AllMessages[2];
		FencePointer.SetActive(true);
		PartOfFence();
	}



	/// <summary>
	/// Builds one fence piece per call under the same plank and countdown tests as PartOfFence, so
	/// with enough planks repeated calls build successive pieces. Example: 6 planks let calls build
	/// pieces while the counter is 19 to 14, then a seventh call finds no match.
	/// </summary>
	public void CreateFence()
	{
		if(_currentFencePlanks >= 1 && CurrentComepletedFence == 19)
		{
			FenceParts[17].SetActive(true);
			CurrentComepletedFence--;
			offScreenArrow.RemoveIndicator(Indicators[2]);
		}
		else if(_currentFencePlanks >= 2 && CurrentComepletedFence == 18)
		{
			FenceParts[0].SetActive(true);
			CurrentComepletedFence--;
			offScreenArrow.RemoveIndicator(Indicators[3]);
		}
		else if(_currentFencePlanks >= 3 && CurrentComepletedFence == 17)
		{
			FenceParts[1].SetActive(true);
			CurrentComepletedFence--;
			offScreenArrow.RemoveIndicator(Indicators[4]);
		}
		else if(_currentFencePlanks >= 4 && CurrentComepletedFence == 16)
		{
			FenceParts[2].SetActive(true);
			CurrentComepletedFence--;
			offScreenArrow.RemoveIndicator(Indicators[5]);
		}
		else if(_currentFencePlanks >= 5 && CurrentComepletedFence == 15)
		{
			FenceParts[3].SetActive(true);
			CurrentComepletedFence--;
			offScreenArrow.RemoveIndicator(Indicators[6]);
		}


		else if(_currentFencePlanks >= 6 && CurrentComepletedFence == 14)
		{
			FenceParts[4].SetActive(true);
			CurrentComepletedFence--;
			offScreenArrow.RemoveIndicator(Indicators[7]);
		}
		else if(_currentFencePlanks >= 7 && CurrentComepletedFence == 13)
		{
			FenceParts[5].SetActive(true);
			CurrentComepletedFence--;
			offScreenArrow.RemoveIndicator(Indicators[8]);
		}
		else if(_currentFencePlanks >= 8 && CurrentComepletedFence == 12)
		{
			FenceParts[6].SetActive(true);
			CurrentComepletedFence--;
			offScreenArrow.RemoveIndicator(Indicators[9]);
		}


		else if(_currentFencePlanks >= 9 && CurrentComepletedFence == 11)
		{
			FenceParts[7].SetActive(true);
			CurrentComepletedFence--;
			offScreenArrow.RemoveIndicator(Indicators[10]);
		}
		else if(_currentFencePlanks >= 10 && CurrentComepletedFence == 10)
		{
			FenceParts[8].SetActive(true);
			CurrentComepletedFence--;
			offScreenArrow.RemoveIndicator(Indicators[11]);
		}
		else if(_currentFencePlanks >= 11 && CurrentComepletedFence == 9)
		{
			FenceParts[9].SetActive(true);
			CurrentComepletedFence--;
			offScreenArrow.RemoveIndicator(Indicators[12]);
		}


		else if(_currentFencePlanks >= 12 && CurrentComepletedFence == 8)
		{
			FenceParts[10].SetActive(true);
			CurrentComepletedFence--;
			offScreenArrow.RemoveIndicator(Indicators[13]);
		}
		else if(_currentFencePlanks >= 13 && CurrentComepletedFence == 7)
		{
			FenceParts[11].SetActive(true);
			CurrentComepletedFence--;
			offScreenArrow.RemoveIndicator(Indicators[14]);
		}
		else if(_currentFencePlanks >= 14 && CurrentComepletedFence == 6)
		{
			FenceParts[12].SetActive(true);
			CurrentComepletedFence--;
			offScreenArrow.RemoveIndicator(Indicators[15]);
		}


		else if(_currentFencePlanks >= 15 && CurrentComepletedFence == 5)
		{
			FenceParts[13].SetActive(true);
			CurrentComepletedFence--;
			offScreenArrow.RemoveIndicator(Indicators[16]);
		}
		else if(_currentFencePlanks >= 16 && CurrentComepletedFence == 4)
		{
			FenceParts[14].SetActive(true);
			CurrentComepletedFence--;
			offScreenArrow.RemoveIndicator(Indicators[17]);
		}
		else if(_currentFencePlanks >= 17 && CurrentComepletedFence == 3)
		{
			FenceParts[15].SetActive(true);
			CurrentComepletedFence--;
			offScreenArrow.RemoveIndicator(Indicators[18]);
		}


		else if(_currentFencePlanks >= 18 && CurrentComepletedFence == 2)
		{
			FenceParts[16].SetActive(true);
			CurrentComepletedFence--;
			offScreenArrow.RemoveIndicator(Indicators[19]);
		}
		else if(_currentFencePlanks >= 19 && CurrentComepletedFence == 1)
		{
			// The nineteenth piece completes the stage: it stores BoundryObjectives=1 and level 4,
			// unlocks the raft, bridge, axe and food objects, and starts the night-to-day fade
			// sequence.
			FenceParts[18].SetActive(true);

			CurrentComepletedFence--;


			PlayerPrefs.SetInt("BoundryObjectives", 1);

			PlayerPrefs.SetInt("NowLevel", 4);
			NowLevel = 4;
			RealFenceAroundHut.SetActive(true);

			Raftobjectives.SetActive(true);
			BridgeObjectives.SetActive(true);
			Axe.SetActive(true);
			Protines.SetActive(true);

			DisableBridgeHurdle.SetActive(false);
			AllObjectives[2].SetActive(false);
			AllObjectives[3].SetActive(true);
			faderobject.SetActive(true);
			soundManager.SoundInstance.DaySound.SetActive(false);
			soundManager.SoundInstance.NightSound.SetActive(true);
			soundManager.SoundInstance.Sea.GetComponent<MeshRenderer>().material = soundManager.SoundInstance.dayMaterial;
			// Day returns 15.5 seconds after this call: 10.5 seconds in EndNightFader, then 5 more
			// in StartDayFader.
			StartCoroutine(EndNightFader());
			StartCoroutine(PopUps());
			soundManager.SoundInstance.Start();

			offScreenArrow.RemoveIndicator(Indicators[20]);


		}


		// Runs after every attempt so the next piece's pointer appears at once; once the counter
		// reaches 0 no branch in PartOfFence matches.
		PartOfFence();
	}

	/// <summary>
	/// Indicator 21 is added here and removed again by CreateRaft.
	/// </summary>
	public void RaftPointer()
	{
		offScreenArrow.AddIndicator(Indicators[21], 0);
		_RaftPointer.SetActive(true);

	}
	public void CreateRaft()
	{
		offScreenArrow.RemoveIndicator(Indicators[21]);
		Raft.SetActive(true);
	}
	public void BridgePointer()
	{
		bridgePointer.SetActive(true);
	}
	/// <summary>
	/// Stores the bridge flag, which Awake reads on later loads to show the finished bridge.
	/// </summary>
	public void Bridgecomplete()
	{
		PlayerPrefs.SetInt("Bridge", 1);
		bridgeComplete.SetActive(true);
	}


	/// <summary>
	/// Each lighting helper selects one fixed slot of LightsPerLevel._colors: 3 evening, 4 almost
	/// night, 0 night, 1 day.
	/// </summary>
	void RealHutCompleteEveningmode()
	{
		LightsPerLevel.instanceOfLight.changelight(LightsPerLevel.instanceOfLight._colors[3]);
	}
	void AlmostNightTime()
	{
		LightsPerLevel.instanceOfLight.changelight(LightsPerLevel.instanceOfLight._colors[4]);
	}
	void NightTime()
	{

		LightsPerLevel.instanceOfLight.ResetBrightness(3);
		LightsPerLevel.instanceOfLight.changelight(LightsPerLevel.instanceOfLight._colors[0]);
	}

	void DayTime()
	{
		LightsPerLevel.instanceOfLight.changelight(LightsPerLevel.instanceOfLight._colors[1]);
		LightsPerLevel.instanceOfLight.ResetBrightness(1);
	}

	/// <summary>
	/// Hides BigFoot only when the wait ends, then chains StartDayFader.
	/// </summary>
	IEnumerator EndNightFader()
	{
		yield return new WaitForSeconds(10.5f);
		BigFoot.SetActive(false);
		StartCoroutine(StartDayFader());
	}
	IEnumerator StartDayFader()
	{
		yield return new WaitForSeconds(5);
		DayTime();
	}

	/// <summary>
	/// Shows the pop-up panel 5.5 seconds after a stage change or after the UI appears.
	/// </summary>
	IEnumerator PopUps()
	{
		yield return new WaitForSeconds(5.5f);
		PopUpPanel.SetActive(true);
	}


	/// <summary>
	/// Intro sequence: 2.5 seconds after OK the intro panel gives way to the hut panel, and NextPop
	/// reopens the pop-up 5 seconds later through Invoke.
	/// </summary>
	IEnumerator nextPop()
	{
		yield return new WaitForSeconds(2.5f);
		PopUpPanel.SetActive(false);
		AllObjectives[4].SetActive(false);
		AllObjectives[0].SetActive(true);
		Invoke("NextPop", 5f);
	}
	/// <summary>
	/// Acts only before the hut is built; in later stages pressing OK does nothing in this method.
	/// </summary>
	public void onOk()
	{
		if(PlayerPrefs.GetInt("HutObjectives") == 0)
		{
			PopUpPanel.SetActive(false);
			StartCoroutine(nextPop());
		}
	}
	void NextPop()
	{
		PopUpPanel.SetActive(true);
	}

	/// <summary>
	/// Waits 3.5 seconds before showing the main UI.
	/// </summary>
	IEnumerator UIMainEnabler() // After Camera Animation Complete
	{
		yield return new WaitForSeconds(3.5f);
		uioffOn.SetActive(true);

	}

	/// <summary>
	/// Ends the intro camera: sets counterAnim so the rerun Start launches the UI and pop-up
	/// coroutines.
	/// </summary>
	public void PlayStartAgain()
	{
		counterAnim = true;
		StartCam.SetActive(false);
		MainCam.SetActive(true);
		Start();
	}

	public void enableBtn()
	{
		if(weaponCounter == 1)
		{
			othersbtn.SetActive(true);
		}
		else if(weaponCounter == 2)
		{
			othersbtn.SetActive(true);
			switchbtn.SetActive(true);
		}

		else
		{
			othersbtn.SetActive(false);
			switchbtn.SetActive(false);
		}
	}
	public void RemoveMessage()
	{
		message.gameObject.SetActive(false);
	}

	/// <summary>
	/// Shows the gun indicator, slot 22, and removes the pickup text component 5 seconds later.
	/// </summary>
	public void removePickUpText()
	{
		offScreenArrow.AddIndicator(Indicators[22], 0);
		Destroy(PickUpGunText, 5);
	}

	public void RemoveIndicatorOfGun()
	{
		offScreenArrow.RemoveIndicator(Indicators[22]);
	}

	/// <summary>
	/// Fills only indices that exist, so an array shorter than four entries gets fewer messages and
	/// longer ones keep their extra entries.
	/// </summary>
	public void PrintAllmessage()
	{
		for (int i= 0; i < AllMessages.Length; i++)
		{
			if (i == 0)
			{
				AllMessages[i] = "开始建造小屋";
			}
			else if(i == 1)
			{
				AllMessages[i] = "开始生火";
			}
			else if(i == 2)
			{
				AllMessages[i] = "开始建造栅栏";
			}
			else if (i == 3)
			{
				AllMessages[i] = "开始造筏";
			}
		}	
	}
	/// <summary>
	/// Rewrites the task tip every frame; NowLevel 4 and any value outside 1–3 get the raft-items
	/// text.
	/// </summary>
	private void Update()
	{
		if (NowLevel == 1)
		{
			UIController.Instence.ShowTaskTip("任务提示：" + "收集3块木板3捆稻草建造小屋");
		}
		else if (NowLevel == 2)
		{
			UIController.Instence.ShowTaskTip("任务提示：" + "收集2捆稻草烧火");
		}
		else if (NowLevel == 3)
		{
			UIController.Instence.ShowTaskTip("任务提示：" + "收集19块木板建造栅栏");
		}
		else
		{
			UIController.Instence.ShowTaskTip("任务提示：" + "收集造筏所需的物品");
		}
	}

	/// <summary>
	/// 主线获取材料的方法
	/// </summary>
	public void AddLineMaterial()
	{
		Debug.Log("AddLineMaterial-------------" + NowLevel);
		if (NowLevel == 1)
		{
			_currentGrass += 3;
			_currentPlanks += 3;
			
		}
		else if (NowLevel == 2)
		{
			_currentFireGrass += 2;
		}
		else if (NowLevel == 3)
		{
			_currentFencePlanks += 6;
			
		}
		else
		{
			_currentPlanksForRaft += 2;
			_currentClothForRaft += 2;
			_currentRopeForRaft += 2;
			_currentAppleForRaft += 2;
			_currentCoconutForRaft += 2;
			_currentBottleForRaft += 2;
			_currentChickenForRaft += 2;
		}

		// All labels are rewritten, not just the current stage's, so every counter display stays
		// current.
		CurrentGrass.text = _currentGrass.ToString() + "/3";
		CurrentPlanks.text = _currentPlanks.ToString() + "/3";
		CurrentFireGrass.text = _currentFireGrass.ToString() + "/2";
		CurrentPlanksForFence.text = _currentFencePlanks.ToString() + "/19";
		CurrentPlanksForRaft.text = _currentPlanksForRaft.ToString() + " /3";
		CurrentClothForRaft.text = _currentClothForRaft.ToString() + " /4";
		CurrentRopeForRaft.text = _currentRopeForRaft.ToString() + " /4";
		CurrentAppleForRaft.text = _currentAppleForRaft.ToString() + " /5";
		CurrentCoconutForRaft.text = _currentCoconutForRaft.ToString() + " /3";
		CurrentBottleForRaft.text = _currentBottleForRaft.ToString() + " /2";
		CurrentChickenForRaft.text = _currentChickenForRaft.ToString() + " /3";

	}

	/// <summary>
	/// 支线获取材料的方法
	/// </summary>
	public void AddLineMoreMaterial()
	{
		Debug.Log("AddLineMoreMaterial-------------" + NowLevel);
		_currentGrass += 3;
		_currentPlanks += 3;
		if(NowLevel == 1)
		{
			_currentGrass += 3;
			_currentPlanks += 3;
		}
		if (NowLevel == 2)
		{
			_currentFireGrass += 2;
		}
		if (NowLevel == 3)
		{
			_currentFencePlanks += 6;
		}
		if (NowLevel == 4)
		{
			_currentPlanksForRaft += 2;
			_currentClothForRaft += 2;
			_currentRopeForRaft += 2;
			_currentAppleForRaft += 2;
			_currentCoconutForRaft += 2;
			_currentBottleForRaft += 2;
			_currentChickenForRaft += 2;
		}

		CurrentGrass.text = _currentGrass.ToString() + "/3";
		CurrentPlanks.text = _currentPlanks.ToString() + "/3";
		CurrentFireGrass.text = _currentFireGrass.ToString() + "/2";
		CurrentPlanksForFence.text = _currentFencePlanks.ToString() + "/19";
		CurrentPlanksForRaft.text = _currentPlanksForRaft.ToString() + " /3";
		CurrentClothForRaft.text = _currentClothForRaft.ToString() + " /4";
		CurrentRopeForRaft.text = _currentRopeForRaft.ToString() + " /4";
		CurrentAppleForRaft.text = _currentAppleForRaft.ToString() + " /5";
		CurrentCoconutForRaft.text = _currentCoconutForRaft.ToString() + " /3";
		CurrentBottleForRaft.text = _currentBottleForRaft.ToString() + " /2";
		CurrentChickenForRaft.text = _currentChickenForRaft.ToString() + " /3";

	}



}
