/*
 * Toggles global sound: until.sound holds the state, the sprite mirrors it, and
 * AudioListener.pause mutes or resumes all audio.
 */
using UnityEngine;

public class Btn_sound : MonoBehaviour
{
	public Sprite on, off;
    private bool sound;
	void Start ()
	{
		// Start only picks the sprite; it does not apply until.sound to AudioListener.
		if (until.sound)
		{
			gameObject.GetComponent<SpriteRenderer>().sprite = on;
		} else
		{
			gameObject.GetComponent<SpriteRenderer>().sprite = off;
		}
	}

	void OnMouseDown ()
	{
		if (until.sound)
		{
			until.sound = false;
			gameObject.GetComponent<SpriteRenderer>().sprite = off;
			AudioListener.pause = true;
		} else
		{
			until.sound = true;
			gameObject.GetComponent<SpriteRenderer>().sprite = on;
			AudioListener.pause = false;
		}
		
	}
}
