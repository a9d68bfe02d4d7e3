using UnityEngine;
using System.Collections;

public class LoadGame : MonoBehaviour
{
	// Use this for initialization
	void Start ()
	{
        Camera.main.aspect = 0.625F;
        StartCoroutine (LoadingGame ());
	}

	IEnumerator LoadingGame ()
	{
		// The splash stays for one second before the menu loads.
		yield return new WaitForSeconds (1);
		Application.LoadLevel ("Menu");
	}
}
