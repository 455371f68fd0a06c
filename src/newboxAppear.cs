/*
 * When a collider tagged HangingBox enters this trigger, activates NewBox and destroys the
 * entering object.
 */
using UnityEngine;

public class newboxAppear : MonoBehaviour
{
    public GameObject NewBox;

    void OnTriggerEnter(Collider other)
    {
        if(other.gameObject.tag == "HangingBox")
        {
            NewBox.SetActive(true);
            Destroy(other.gameObject);
        }
    }
}
