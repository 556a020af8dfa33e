/*
 * HUD component holding the button sound and the dialog controller that getHud reaches.
 */
using UnityEngine;

public class UTB_Hud : MonoBehaviour
{
	public AudioSource ButtonSound;
	public UTB_DialogController DialogController;

	public void OnButtonPressedSound()
	{
		ButtonSound.Play();
	}
}
