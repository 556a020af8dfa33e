/*
 * Turns the child cannon on while a PlayerTank-tagged object is inside this trigger, and off when
 * it leaves.
 */
using UnityEngine;

public class Tank3DSAMController : MonoBehaviour
{
    public Tank3DSAMController()
    {
    }

    void Start()
    {
    }

    void Update()
    {
    }

    void OnTriggerExit(Collider other)
    {
        if (other.CompareTag("PlayerTank"))
        {
            // Searches this object and its children on each call and takes the first cannon found.
            Tank3DSAMCannon cannon = GetComponentInChildren<Tank3DSAMCannon>();
            cannon.enabled = false;
        }
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("PlayerTank"))
        {
            Tank3DSAMCannon cannon = GetComponentInChildren<Tank3DSAMCannon>();
            cannon.enabled = true;
        }
    }
}
