/*
 * Turns a world object into a typed pickup. PickUpItem picks a handler from _itemType, and that
 * handler either bumps a collection counter or triggers a build step on the shared
 * GameStateManager.ManagerInstance. IsItemPicked then plays a sound and, if removeOnUse is set,
 * frees child decals and arrows before destroying the object. The counters and their UI texts live
 * in the manager, so all pickup instances share them, and each handler checks the totals against
 * its recipe to unlock the next step. The public press and release methods drive press-and-hold
 * building for the hut, fence and raft by showing loading UI and resetting fill amounts.
 */
using UnityEngine;
using System.Collections;

public class InteractPickup : MonoBehaviour
{
    //objects, components, transforms
    private Transform myTransform;
    /// <summary>
    /// Resolved in Start from the main camera's CameraControl.playerObj. Within this class it is
    /// only used to reach the player's capsule collider.
    /// </summary>
    private FPSPlayer FPSPlayerComponent;
    /// <summary>
    /// Static target of OnPressedFence and OnNotPressedFence. It must reference an instance before
    /// those run, or they throw a NullReferenceException.
    /// </summary>
    public static InteractPickup PickUpInstanceForFence;
    //Sounds, reticle
    [Tooltip("Sound to play when picking up this item.")]
    public AudioClip pickupSound;
    /// <summary>
    /// Played by IsItemPicked when the pickup is not used; the item then stays in place.
    /// </summary>
    [Tooltip("Sound to play when health is full and item cannot be used.")]
    public AudioClip fullSound;


    public enum ItemType
    {
        HutPlanks, HutGrass ,hutPointer, FireLeaves, FirePointer, FencePlank, FencePointer, Apple, RaftPlank, Coconut, WaterBollte, RaftCloth, RaftRope, Chicken, RaftPointer, BridgePlank, bridgePointer, fenceDoor
    }
    [Tooltip("If not null, this texture used for the pick up crosshair of this item.")]
    public Sprite pickupReticle;
    /// <summary>
    /// Selects the branch PickUpItem runs; each declared value maps to exactly one handler.
    /// </summary>
    public ItemType _itemType;
    [Tooltip("True if this pickup should disappear when used/activated by player.")]
    public bool removeOnUse = true;

   
    /// <summary>
    /// Requires Camera.main to exist with a CameraControl whose playerObj has an FPSPlayer, and a
    /// Collider on this object, otherwise it throws.
    /// </summary>
    void Start()
    {
        //save transform component ref
        myTransform = transform;
        // Get player component 
        FPSPlayerComponent = Camera.main.transform.GetComponent<CameraControl>().playerObj.GetComponent<FPSPlayer>();
        // Ignore collisions with player
        Physics.IgnoreCollision(myTransform.GetComponent<Collider>(), FPSPlayerComponent.FPSWalkerComponent.capsule, true);
    }
    /// <summary>
    /// Every declared ItemType has a branch that sets wasPicked, so IsItemPicked takes its false
    /// path only if _itemType holds a value outside the enum.
    /// </summary>
    void PickUpItem(GameObject user)
    {
        // plays sound if pick up & disables GameObject if remove on use
        bool wasPicked = false;
        if(_itemType == ItemType.Apple)
        {
            wasPicked = true;
            RaftitemsPickerApple();
        }
        else if(_itemType == ItemType.HutPlanks)
        {
            wasPicked = true;
            HutPlank();
        }
        else if(_itemType == ItemType.HutGrass)
        {
            wasPicked = true;
            HutGrass();
        }
        else if(_itemType == ItemType.hutPointer)
        {
            wasPicked = true;
            // The hand objects are swapped before HutItemsCompleteEnabled runs.
            GameStateManager.ManagerInstance.OldHand.SetActive(false);
            GameStateManager.ManagerInstance.NewHand.SetActive(true);
            HutPointerHutEnabler();
        }
        else if(_itemType == ItemType.FireLeaves)
        {
            wasPicked = true;
            FireItemsNearHut();
        }
        else if(_itemType == ItemType.FirePointer)
        {
            wasPicked = true;
            FirePointerHutEnabler();
        }
        else if(_itemType == ItemType.FencePlank)
        {
            wasPicked = true;
            HutFencePicker();
        }
        else if(_itemType == ItemType.FencePointer)
        {
            wasPicked = true;
            HutFencePointer();
        }
        else if(_itemType == ItemType.Coconut)
        {
            wasPicked = true;
            RaftitemsPickerCoconut();
        }
        else if(_itemType == ItemType.RaftCloth)
        {
            wasPicked = true;
            RaftitemsPickerCloth();
        }
        else if(_itemType == ItemType.RaftPlank)
        {
            wasPicked = true;
            RaftitemsPickerPlank();
        }
        else if(_itemType == ItemType.WaterBollte)
        {
            wasPicked = true;
            RaftitemsPickerWaterBottle();
        }
        else if(_itemType == ItemType.RaftRope)
        {
            wasPicked = true;
            RaftitemsPickerRope();
        }
        else if(_itemType == ItemType.Chicken)
        {
            wasPicked = true;
            RaftitemsPickerChicken();
        }
        else if(_itemType == ItemType.RaftPointer)
        {
            wasPicked = true;
            RaftCreating();
        }
        else if(_itemType == ItemType.BridgePlank)
        {
            wasPicked = true;
            FindBridgeComponents();
        }
        else if(_itemType == ItemType.bridgePointer)
        {
            wasPicked = true;
            PlaceThemBridge();
        }
        else if(_itemType == ItemType.fenceDoor)
        {
            wasPicked = true;
            OpenDoor();
        } 
        // Runs after the handler, so a handler that throws leaves the item in place and silent.
        IsItemPicked(wasPicked);
    }

    /// <summary>
    /// Must run before Destroy, because destroying the object also destroys its children. Moving
    /// them out first keeps pooled decals and stuck arrows alive.
    /// </summary>
    void FreePooledObjects()
    {
        //Pool objects and pool arrows
        foreach(FadeOutDecals childs in gameObject.GetComponentsInChildren<FadeOutDecals>(true))
        {
            // Each decal goes back under the pool's transform and is deactivated so the pool can
            // hand it out again.
            childs.parentObjTransform.parent = AzuObjectPool.instance.transform;
            childs.parentObj.SetActive(false);
        }
        foreach(ArrowObject item in gameObject.GetComponentsInChildren<ArrowObject>(true))
        {
            // Each arrow is unparented, made non-kinematic with a solid collider, retagged Usable
            // and marked falling, so it drops free of the vanished item.
            item.transform.parent = null;
            item.myRigidbody.isKinematic = false;
            item.myBoxCol.isTrigger = false;
            item.gameObject.tag = "Usable";
            item.falling = true;
        }
    }

    //Hut Planks:

    public void HutPlank()
    {
        GameStateManager.ManagerInstance._currentPlanks ++;
        // Shows the raw count over 3; extra pickups display past the target, for example 4/3.
        GameStateManager.ManagerInstance.CurrentPlanks.text = GameStateManager.ManagerInstance._currentPlanks + "/3";
       
        // The hut needs 3 planks and 3 grass, and both handlers test both counts. Whichever pickup
        // completes the pair calls HutItemsComplete: with planks at 3, grass going from 2 to 3
        // triggers it in HutGrass. Because the test uses >=, every later pickup of either kind
        // calls it again.
        if (GameStateManager.ManagerInstance._currentPlanks >= 3 && GameStateManager.ManagerInstance._currentGrass >= 3) 
        {
            GameStateManager.ManagerInstance.HutItemsComplete();
        }
    }

    //Hut Grass:

    public void HutGrass()
    {
        GameStateManager.ManagerInstance._currentGrass ++;
        GameStateManager.ManagerInstance.CurrentGrass.text = GameStateManager.ManagerInstance._currentGrass + "/3";
        if(GameStateManager.ManagerInstance._currentPlanks >= 3 && GameStateManager.ManagerInstance._currentGrass >= 3)
        {
            GameStateManager.ManagerInstance.HutItemsComplete();
        }
    }

    //Pointer Enabler:

    public void HutPointerHutEnabler()
    {
        // Has no threshold of its own and runs on every use of a hut pointer.
        GameStateManager.ManagerInstance.HutItemsCompleteEnabled();
    }

    //Fire Items:
    public void FireItemsNearHut()
    {
        GameStateManager.ManagerInstance._currentFireGrass ++;
        GameStateManager.ManagerInstance.CurrentFireGrass.text = GameStateManager.ManagerInstance._currentFireGrass + "/2";
        // Two fire leaves complete the fire set; a third and any later leaf also call
        // FireItemsComplete because of >=.
        if(GameStateManager.ManagerInstance._currentFireGrass >= 2)
        {
            GameStateManager.ManagerInstance.FireItemsComplete();
        }
    }

    //FireMakingPointer
    public void FirePointerHutEnabler()
    {
        // Runs on every fire pointer use with no count check.
        GameStateManager.ManagerInstance.FireGrassItemsComplete();
    }
    public void HutFencePicker()
    {
        // Progress is shown out of 19, but no threshold is tested here; PartOfFence is called on
        // every plank.
        GameStateManager.ManagerInstance._currentFencePlanks ++;
       GameStateManager.ManagerInstance.CurrentPlanksForFence.text = GameStateManager.ManagerInstance._currentFencePlanks + "/19";
       GameStateManager.ManagerInstance.PartOfFence();

    }
    public void HutFencePointer()
    {
        // CreateFence is called on every fence pointer use.
        GameStateManager.ManagerInstance.CreateFence();
    }
    public void RaftitemsPickerPlank()
    {
        GameStateManager.ManagerInstance._currentPlanksForRaft ++;
        GameStateManager.ManagerInstance.CurrentPlanksForRaft.text = GameStateManager.ManagerInstance._currentPlanksForRaft + "/3";
        // All seven raft handlers share one test: 3 chickens, 5 apples, 3 coconuts, 2 bottles, 4
        // ropes, 4 cloths and 3 planks. Whichever pickup fills the last requirement calls
        // RaftPointer, so collection order doesn't matter. Because of >=, any further raft pickup
        // calls it again. A threshold change must be made in all seven copies.
        if(GameStateManager.ManagerInstance._currentChickenForRaft >= 3 && GameStateManager.ManagerInstance._currentAppleForRaft >= 5 && GameStateManager.ManagerInstance._currentCoconutForRaft >= 3 && GameStateManager.ManagerInstance._currentBottleForRaft >= 2 && GameStateManager.ManagerInstance._currentRopeForRaft >= 4 && GameStateManager.ManagerInstance._currentClothForRaft >= 4 && GameStateManager.ManagerInstance._currentPlanksForRaft >= 3)
        {
            GameStateManager.ManagerInstance.RaftPointer();
        }
    }
    public void RaftitemsPickerCloth()
    {
        GameStateManager.ManagerInstance._currentClothForRaft ++;
        GameStateManager.ManagerInstance.CurrentClothForRaft.text = GameStateManager.ManagerInstance._currentClothForRaft + "/4";
        if(GameStateManager.ManagerInstance._currentChickenForRaft >= 3 && GameStateManager.ManagerInstance._currentAppleForRaft >= 5 && GameStateManager.ManagerInstance._currentCoconutForRaft >= 3 && GameStateManager.ManagerInstance._currentBottleForRaft >= 2 && GameStateManager.ManagerInstance._currentRopeForRaft >= 4 && GameStateManager.ManagerInstance._currentClothForRaft >= 4 && GameStateManager.ManagerInstance._currentPlanksForRaft >= 3)
        {
            GameStateManager.ManagerInstance.RaftPointer();
        }
    }
    public void RaftitemsPickerRope()
    {
        GameStateManager.ManagerInstance._currentRopeForRaft ++;
        GameStateManager.ManagerInstance.CurrentRopeForRaft.text = GameStateManager.ManagerInstance._currentRopeForRaft + "/4";
        if(GameStateManager.ManagerInstance._currentChickenForRaft >= 3 && GameStateManager.ManagerInstance._currentAppleForRaft >= 5 && GameStateManager.ManagerInstance._currentCoconutForRaft >= 3 && GameStateManager.ManagerInstance._currentBottleForRaft >= 2 && GameStateManager.ManagerInstance._currentRopeForRaft >= 4 && GameStateManager.ManagerInstance._currentClothForRaft >= 4 && GameStateManager.ManagerInstance._currentPlanksForRaft >= 3)
        {
            GameStateManager.ManagerInstance.RaftPointer();
        }
    }
    public void RaftitemsPickerWaterBottle()
    {
        GameStateManager.ManagerInstance._currentBottleForRaft ++;
        GameStateManager.ManagerInstance.CurrentBottleForRaft.text = GameStateManager.ManagerInstance._currentBottleForRaft + "/2";
        if(GameStateManager.ManagerInstance._currentChickenForRaft >= 3 && GameStateManager.ManagerInstance._currentAppleForRaft >= 5 && GameStateManager.ManagerInstance._currentCoconutForRaft >= 3 && GameStateManager.ManagerInstance._currentBottleForRaft >= 2 && GameStateManager.ManagerInstance._currentRopeForRaft >= 4 && GameStateManager.ManagerInstance._currentClothForRaft >= 4 && GameStateManager.ManagerInstance._currentPlanksForRaft >= 3)
        {
            GameStateManager.ManagerInstance.RaftPointer();
        }
    }
    public void RaftitemsPickerCoconut()
    {
        GameStateManager.ManagerInstance._currentCoconutForRaft ++;
        GameStateManager.ManagerInstance.CurrentCoconutForRaft.text = GameStateManager.ManagerInstance._currentCoconutForRaft + "/3";
        if(GameStateManager.ManagerInstance._currentChickenForRaft >= 3 && GameStateManager.ManagerInstance._currentAppleForRaft >= 5 && GameStateManager.ManagerInstance._currentCoconutForRaft >= 3 && GameStateManager.ManagerInstance._currentBottleForRaft >= 2 && GameStateManager.ManagerInstance._currentRopeForRaft >= 4 && GameStateManager.ManagerInstance._currentClothForRaft >= 4 && GameStateManager.ManagerInstance._currentPlanksForRaft >= 3)
        {
            GameStateManager.ManagerInstance.RaftPointer();
        }
    }
    public void RaftitemsPickerApple()
    {
        GameStateManager.ManagerInstance._currentAppleForRaft ++;
        GameStateManager.ManagerInstance.CurrentAppleForRaft.text = GameStateManager.ManagerInstance._currentAppleForRaft + "/5";
        if(GameStateManager.ManagerInstance._currentChickenForRaft >= 3 && GameStateManager.ManagerInstance._currentAppleForRaft >= 5 && GameStateManager.ManagerInstance._currentCoconutForRaft >= 3 && GameStateManager.ManagerInstance._currentBottleForRaft >= 2 && GameStateManager.ManagerInstance._currentRopeForRaft >= 4 && GameStateManager.ManagerInstance._currentClothForRaft >= 4 && GameStateManager.ManagerInstance._currentPlanksForRaft >= 3)
        {
            GameStateManager.ManagerInstance.RaftPointer();
        }
    }
    public void RaftitemsPickerChicken()
    {
        GameStateManager.ManagerInstance._currentChickenForRaft ++;
        GameStateManager.ManagerInstance.CurrentChickenForRaft.text = GameStateManager.ManagerInstance._currentChickenForRaft + "/3";
        if(GameStateManager.ManagerInstance._currentChickenForRaft >= 3 && GameStateManager.ManagerInstance._currentAppleForRaft >= 5 && GameStateManager.ManagerInstance._currentCoconutForRaft >= 3 && GameStateManager.ManagerInstance._currentBottleForRaft >= 2 && GameStateManager.ManagerInstance._currentRopeForRaft >= 4 && GameStateManager.ManagerInstance._currentClothForRaft >= 4 && GameStateManager.ManagerInstance._currentPlanksForRaft >= 3)
        {
            GameStateManager.ManagerInstance.RaftPointer();
        }
    }
    public void RaftCreating()
    {
        // CreateRaft is called on every raft pointer use.
        GameStateManager.ManagerInstance.CreateRaft();
    }
    public void FindBridgeComponents()
    {
        GameStateManager.ManagerInstance._bridgeComponents ++;
        // Uses ==, so BridgePointer fires once, when the fifth bridge piece is taken; a sixth
        // piece does not call it.
        if(GameStateManager.ManagerInstance._bridgeComponents == 5)
        {
            GameStateManager.ManagerInstance.BridgePointer();
        }
    }
    public void PlaceThemBridge()
    {
        // Bridgecomplete is called on every bridge pointer use.
        GameStateManager.ManagerInstance.Bridgecomplete();
    }
    public void OpenDoor()
    {
        // Toggles the shared fence door: it opens while StartAnimBool is false and closes
        // otherwise.
        if(DoorOfFence.DoorFenceInstance.StartAnimBool == false)
        {
             DoorOfFence.DoorFenceInstance.OpenDoor();
        }
        else
        {
            DoorOfFence.DoorFenceInstance.CloseDoor();
        }
       
    }

    //Plays Sound and Destroys item
    void IsItemPicked(bool Status)
    {
            // The pickup sound is started at the item's position before the object is destroyed.
            if(Status == true)
            {
                // play sound
                if(pickupSound)
                {
                    PlayAudioAtPos.PlayClipAt(pickupSound, myTransform.position, 0.75f, 1.0f, 1.0f, 1.0f, 500.0f);
                }
                //hide item or delete
                if(removeOnUse == true)
                {
                    // With removeOnUse false the object stays, and each further use runs its
                    // handler again, so a single apple could be counted repeatedly.
                    FreePooledObjects();
                    Destroy (gameObject);
                }
            }
            else // if status is off
            {
                // Play sound when unable to use activate??
                if(fullSound)
                {
                    PlayAudioAtPos.PlayClipAt(fullSound, myTransform.position, 0.75f, 1.0f, 1.0f, 1.0f, 500.0f);
                }
            }
    }

    /// <summary>
    /// Only waits 0.2 seconds and ends; it changes no state.
    /// </summary>
    IEnumerator flamer()
    {
       yield return new WaitForSeconds(0.2f);
    }

    /// <summary>
    /// Only waits 1.2 seconds and ends; it changes no state.
    /// </summary>
    IEnumerator DisableWarning()
    {
       yield return new WaitForSeconds(1.2f);
    }
    public void OnPressed()
    {
        // Pressing for the hut shows the loading UI and the hut animation; OnNotPressed undoes
        // both.
        GameStateManager.ManagerInstance.Loading.SetActive(true);
        GameStateManager.ManagerInstance.HutAnimation.SetActive(true);
    }
    
    public void OnNotPressed()
    {
        // Zeroing the Filler image restarts the hold progress, so a released hold begins again
        // from empty.
        GameStateManager.ManagerInstance.Filler.GetComponent<UnityEngine.UI.Image>().fillAmount = 0f;
        GameStateManager.ManagerInstance.Loading.SetActive(false);
        GameStateManager.ManagerInstance.HutAnimation.SetActive(false);
    }
    public void OnPressedFence()
    {
        // Whichever InteractPickup receives the UI event, the press is handled by the instance in
        // PickUpInstanceForFence.
        PickUpInstanceForFence.OnPressDownFence();
    }
    
    public void OnNotPressedFence()
    {
        PickUpInstanceForFence.OnPressUpFence();
    }
    void OnPressDownFence()
    {
        GameStateManager.ManagerInstance.LoadingFence.SetActive(true);
        // Spawns the animated fence at the position and rotation of FenceParts[spawnPosition], so
        // spawnPosition must be a valid index into FenceParts. The clone is stored on the manager
        // so that OnPressUpFence can destroy it.
        GameStateManager.ManagerInstance.FenceAnimationInstantiatedGameObject = Instantiate(GameStateManager.ManagerInstance.FenceAnimated, GameStateManager.ManagerInstance.FenceParts[GameStateManager.ManagerInstance.spawnPosition].transform.position, GameStateManager.ManagerInstance.FenceParts[GameStateManager.ManagerInstance.spawnPosition].transform.rotation);
        Debug.Log (GameStateManager.ManagerInstance.FenceParts[GameStateManager.ManagerInstance.spawnPosition].name);
    }
    
    void OnPressUpFence()
    {
        // Release clears the fence hold progress, hides the loading UI and destroys the clone
        // spawned on press.
        GameStateManager.ManagerInstance.FillerFence.GetComponent<UnityEngine.UI.Image>().fillAmount = 0f;
        GameStateManager.ManagerInstance.LoadingFence.SetActive(false);
        Destroy(GameStateManager.ManagerInstance.FenceAnimationInstantiatedGameObject);
    }
     public void OnPressedDownRaft()
    {
        // Pressing for the raft shows three objects; OnPressedUpRaft hides the same three and
        // zeroes FillerRaft.
        GameStateManager.ManagerInstance.LoadingRaft.SetActive(true);
        GameStateManager.ManagerInstance.RaftAnimated.SetActive(true);
        GameStateManager.ManagerInstance.RaftPartbyPart.SetActive(true);
    }
    
    public void OnPressedUpRaft()
    {
        GameStateManager.ManagerInstance.FillerRaft.GetComponent<UnityEngine.UI.Image>().fillAmount = 0f;
        GameStateManager.ManagerInstance.LoadingRaft.SetActive(false);
        GameStateManager.ManagerInstance.RaftAnimated.SetActive(false);
        GameStateManager.ManagerInstance.RaftPartbyPart.SetActive(false);
    }
}
