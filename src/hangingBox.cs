/*
 * Subtracts damage from Health on each TakeDamage call; at zero or below it releases hangedbox to
 * physics and destroys itself.
 */
using UnityEngine;

public class hangingBox : MonoBehaviour
{
    public GameObject hangedbox;
    public float Health = 50f;

    public void TakeDamage(float amount)
    {
        Health -= amount;
        if (Health <= 0f)
        {
            Die();
        }
    }

    void Die()
    {

        if (hangedbox != null)
            hangedbox.GetComponent<Rigidbody>().isKinematic = false;

        Destroy(gameObject);
    }
}
