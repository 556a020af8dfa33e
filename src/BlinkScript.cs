/*
 * Sets the object to a shared height at start, then, whenever it is enabled, flips its renderer on
 * and off every BlinkTime seconds.
 */
using System.Collections.Generic;
using UnityEngine;

public class BlinkScript : MonoBehaviour
{
    public static float WarningDiscHeight = -0.1f;
    public float BlinkTime;

    // Use this for initialization
    void Start()
    {
        transform.position = new Vector3(transform.position.x, WarningDiscHeight, transform.position.z);
    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnEnable()
    {
        StartCoroutine("StartBlinking");
    }

    void OnDisable()
    {

    }

    System.Collections.IEnumerator StartBlinking()
    {
        while (true)
        {
            // Each pass waits before toggling, so with BlinkTime 0.5 the first flip comes half a
            // second after enabling.
            yield return new WaitForSeconds(BlinkTime);
            GetComponent<Renderer>().enabled = !GetComponent<Renderer>().enabled;
        }
    }
}
