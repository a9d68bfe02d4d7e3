/*
 * Plays a click sound, then calls VGLib's Rate on mouse release.
 */
using UnityEngine;

public class Btn_Rate : MonoBehaviour
{

	public AudioClip btn;

	void OnMouseUp ()
	{
		Singleton<AudioManager>.Instance.Play(btn);
		VGLib.vgLib.Rate ();
	}

}
