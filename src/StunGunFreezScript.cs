using UnityEngine;

public class StunGunFreezScript : MonoBehaviour {

    /// <summary>
    /// Passed unchanged to each tank entering the trigger.
    /// </summary>
    public float freezTime;

    // Use this for initialization
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void OnTriggerEnter(Collider other)
    {
        if(other.gameObject.CompareTag("PlayerTank"))
        {
            // Every PlayerTank-tagged collider must carry UTB_TankController, or this call throws.
            other.GetComponent<UTB_TankController>().FreezingUnFreezing(freezTime);
        }
    }
}
