/*
 * Enables the door Animator to play an open or close motion, then the magic coroutine switches it
 * off after 0.95 seconds, freezing the door in its pose. StartAnimBool holds the requested
 * direction until magic inverts it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class DoorOfFence : MonoBehaviour
{
    public GameObject DoorAnim;
    public static DoorOfFence DoorFenceInstance;
    public bool StartAnimBool = false;
    void Awake()
    {
        // Static handle to the first DoorOfFence found in the scene, for callers without a
        // reference.
        DoorFenceInstance = FindObjectOfType<DoorOfFence>();
        StartAnimBool = false;
    }
    public void OpenDoor()
    {
        DoorAnim.GetComponent<Animator>().enabled = true;
        StartAnimBool = true;
        StartCoroutine(magic());
    }
    public void CloseDoor()
    {
        DoorAnim.GetComponent<Animator>().enabled = true;
        StartAnimBool = false;
        StartCoroutine(magic());
    }
    public void AgainOpenDoor()
    {

    }
    IEnumerator magic()
    {
        yield return new WaitForSeconds(0.95f);
        // Both branches disable the Animator and differ only in the flag: an open ends with false,
        // a close ends with true.
        if (StartAnimBool)
        {
            DoorAnim.GetComponent<Animator>().enabled = false;
            StartAnimBool = false;
        }
        else
        {
            DoorAnim.GetComponent<Animator>().enabled = false;
            StartAnimBool = true;
        }
    }
}
