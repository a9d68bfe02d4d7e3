/*
 * Writes the number of pets to save into the text, slides the load object to y 3.54, holds it two
 * seconds, lifts it to y 10, then raises until.START.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;

public class LoadingGame : MonoBehaviour {
	public GameObject load;
	public GameObject text;
	// Use this for initialization
	void Start () {
		StartCoroutine (startGame ());
	}
	IEnumerator startGame(){
		text.GetComponent<Text> ().text = "Save " + GridBox.rabbitCount.ToString () + " Pets";
		yield return new WaitForSeconds(0.5f);
		iTween.MoveTo (load, new Vector3 (0, 3.54f, 0), 1);
		yield return new WaitForSeconds(2f);
		iTween.MoveTo (load, new Vector3 (0, 10, 0), 1);
		yield return new WaitForSeconds(1f);
		// Set only after both moves and all three waits, about 3.5 seconds after Start.
		until.START = true;
	}
}
