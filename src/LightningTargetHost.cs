using UnityEngine;

public class LightningTargetHost : MonoBehaviour {

    /// <summary>
    /// Public so Unity serializes both; nothing in this class assigns them.
    /// </summary>
    public GameObject Host, Target;

    // Use this for initialization
    void Start () {

    }
	
    // Update is called once per frame
    void Update() {

    }

}
