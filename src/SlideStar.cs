/*
 * Each frame, copies the shared static value into the slide image's fill and turns on one, two or
 * three stars at 0.6, 0.75 and 1.
 */
using UnityEngine;
using UnityEngine.UI;

public class SlideStar : MonoBehaviour {

	public GameObject slide;
	public static float value;
	public GameObject star1, star2, star3;
	void Start () {
		value = 0;
		star1.SetActive (false);
		star2.SetActive (false);
		star3.SetActive (false);
	
	}
	
	// Update is called once per frame
	void Update () {
		slide.GetComponent<Image> ().fillAmount = value;
		// Values above 1 are clamped back to 1; stars are switched off only in Start.
		if (value >= 1) {
			value = 1;
			star1.SetActive (true);
			star2.SetActive (true);
			star3.SetActive (true);
		} else if (value >= 0.75f) {
			star1.SetActive (true);
			star2.SetActive (true);
		} else if (value >= 0.6f) {
			star1.SetActive (true);
		}
	}

}
