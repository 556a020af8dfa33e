/*
 * While enabled, a coroutine shows the Arrows one by one at ArrowsPerSecond, then hides them all
 * after the last and starts over; disabling shows every arrow again.
 */
using UnityEngine;
using System.Collections;

public class Tank3DAnimator : MonoBehaviour {
	
	public Transform[] Arrows;
	public int ArrowsPerSecond;

	public Tank3DAnimator() {
	}

	void OnEnable() {
		HideArrows();
		StartCoroutine(AnimateArrows());
	}

	void OnDisable() {
		foreach (var arrow in Arrows) {
			if (arrow != null)
				arrow.gameObject.SetActive(true);
		}
	}

	private IEnumerator AnimateArrows() {
		int index = 0;
		while (true) {
			// With ArrowsPerSecond at 4, each arrow appears 0.25 seconds after the previous one.
			yield return new WaitForSeconds((float)1/ArrowsPerSecond);
			Arrows[index++].gameObject.SetActive(true);
			if (index == Arrows.Length) {
				index = 0;
				HideArrows();
			}
		}
	}

	void HideArrows() {
		foreach (var arrow in Arrows)
			arrow.gameObject.SetActive(false);
	}

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}
}
