using UnityEngine;
using UnityEngine.UI;

public class Score : MonoBehaviour {

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		// Rewritten every frame so any change to until.SCORE shows without a call.
		gameObject.GetComponent<Text> ().text = until.SCORE.ToString ();
	}
}
