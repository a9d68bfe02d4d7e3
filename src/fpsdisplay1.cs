/*
 * Smooths frame time with a running average that moves 10% toward each new frame delta, and twice
 * a second writes it as milliseconds and frames per second.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class fpsdisplay1 : MonoBehaviour {

	public Text textui;
	private float deltaTime = 0.0f;
	private float fps;
	private float msec;
	// Use this for initialization
	IEnumerator Start () {
		deltaTime += (Time.deltaTime - deltaTime) * 0.1f ;
		while (true) {
			msec = deltaTime * 1000.0f;
			// For example, a smoothed 0.02 s gives "20.0 ms (50 fps)".
			fps = 1.0f / deltaTime;
			textui.text = string.Format ("{0:0.0} ms ({1:0.} fps)", msec, fps);
			yield return new WaitForSeconds(0.5f);
		}
	}
	void Update () {
		deltaTime += (Time.deltaTime - deltaTime) * 0.1f ;
	}
}
