/*
 * Drives the level-complete screen from until.YOUWIN. When a win begins, it plays the success
 * sound, fills in the scores and slides alice and sucess1 in and back out. It then brings in the
 * mask and either the win or win_n panel, depending on until.nativeLoaded, and reveals stars from
 * SlideStar.value. When YOUWIN is cleared, it hides the stars, slides the panels away and
 * deactivates itself. isload limits the win sequence to one run per win.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class YouWin : MonoBehaviour {
	public GameObject sucess1;
	public GameObject alice;
	public GameObject mask;
	public GameObject win, win_n;
	public GameObject star1;
	public GameObject star2;
	public GameObject star3;
	public GameObject star1_n;
	public GameObject star2_n;
	public GameObject star3_n;
	public GameObject star_effect;
	public Text score, score_n;
	public Text bestscore;
	/// <summary>
	/// Targets for the iTween moves; Start records scene positions, but Win assigns each one before
	/// using it.
	/// </summary>
	float xAlice;
	float xmask;
	float ysucess;
	float xwin;
	/// <summary>
	/// True while a win sequence may start; cleared when one starts and set again only once YOUWIN
	/// is false.
	/// </summary>
	bool isload;
	public AudioClip star;
	public AudioClip levelsucces;
	// Use this for initialization
	void Start () {
		xAlice = alice.transform.position.x;
		xmask = mask.transform.position.x;
		xwin = win.transform.position.x;
		ysucess = sucess1.transform.position.y;
		gameObject.SetActive (false);
		isload = true;
		star1.SetActive (false);
		star2.SetActive (false);
		star3.SetActive (false);
		star1_n.SetActive (false);
		star2_n.SetActive (false);
		star3_n.SetActive (false);	
	}
	
	// Update is called once per frame
	void Update () {
	 // A new Win coroutine starts every active frame; isload, not this call, stops the win
	 // sequence from repeating.
	 StartCoroutine(Win());
	}
	IEnumerator Win(){
		if (until.YOUWIN && isload) {
			AudioManager.Instance.Play (levelsucces);
			getScore ();
			// Cleared before the first yield, so coroutines started on later frames fail the check
			// above.
			isload = false;
			// First leg: over one second, alice goes to x -2.5 and sucess1 to y 0.
			xAlice = -2.5f;
			ysucess = 0;
			iTween.MoveTo (alice, new Vector3 (xAlice, alice.transform.position.y, alice.transform.position.z), 1);
			iTween.MoveTo (sucess1, new Vector3 (sucess1.transform.position.x, ysucess, sucess1.transform.position.z), 1);
			yield return new WaitForSeconds (1f);
			// Second leg, after the first finishes: alice leaves to x -6.4 and sucess1 rises to
			// 7.6, while xwin and xmask take the panel targets used next.
			xAlice = -6.4f;
			ysucess = 7.6f;
			xwin = 0;
			xmask = -8;
			iTween.MoveTo (alice, new Vector3 (xAlice, alice.transform.position.y, alice.transform.position.z), 1);
			iTween.MoveTo (sucess1, new Vector3 (sucess1.transform.position.x, ysucess, sucess1.transform.position.z), 1);
			yield return new WaitForSeconds (1f);

			// The interstitial is requested at the same moment the mask starts sliding to x -8.
			VGLib.vgLib.ShowInterstitial ();
			iTween.MoveTo (mask, new Vector3 (xmask, mask.transform.position.y, mask.transform.position.z), 1.0f);
			// nativeLoaded selects the panel, star set and score text; both branches use the same
			// timing.
			if (!until.nativeLoaded) {
				iTween.MoveTo (win, new Vector3 (xwin, win.transform.position.y, win.transform.position.z), 1);

				yield return new WaitForSeconds (0.5f);
				// Uses the same thresholds as SlideStar. For example, value 0.8 takes the second
				// branch: star1, then star2 0.6 s later, each with a 0.5 s effect and the star
				// sound.
				if (SlideStar.value >= 1) {
					GameObject g1 = Instantiate (star_effect, star1.transform.position, Quaternion.identity) as GameObject;
					Destroy (g1, 0.5f);
					AudioManager.Instance.Play (star);
					star1.SetActive (true);
					yield return new WaitForSeconds (0.6f);
					GameObject g2 = Instantiate (star_effect, star2.transform.position, Quaternion.identity) as GameObject;
					Destroy (g2, 0.5f);
					AudioManager.Instance.Play (star);
					star2.SetActive (true);
					yield return new WaitForSeconds (0.6f);
					GameObject g3 = Instantiate (star_effect, star3.transform.position, Quaternion.identity) as GameObject;
					Destroy (g3, 0.5f);
					AudioManager.Instance.Play (star);
					star3.SetActive (true);
				} else if (SlideStar.value >= 0.75f) {
					GameObject g1 = Instantiate (star_effect, star1.transform.position, Quaternion.identity) as GameObject;
					Destroy (g1, 0.5f);
					AudioManager.Instance.Play (star);
					star1.SetActive (true);
					yield return new WaitForSeconds (0.6f);
					GameObject g2 = Instantiate (star_effect, star2.transform.position, Quaternion.identity) as GameObject;
					Destroy (g2, 0.5f);
					AudioManager.Instance.Play (star);
					star2.SetActive (true);
				
				} else if (SlideStar.value >= 0.6f) {
					GameObject g1 = Instantiate (star_effect, star1.transform.position, Quaternion.identity) as GameObject;
					Destroy (g1, 0.5f);
					AudioManager.Instance.Play (star);
					star1.SetActive (true);
				
				}
			} else {
				iTween.MoveTo (win_n, new Vector3 (xwin, win_n.transform.position.y, win_n.transform.position.z), 1);
				yield return new WaitForSeconds (0.5f);
				if (SlideStar.value >= 1) {
					GameObject g1 = Instantiate (star_effect, star1_n.transform.position, Quaternion.identity) as GameObject;
					Destroy (g1, 0.5f);
					AudioManager.Instance.Play (star);
					star1_n.SetActive (true);
					yield return new WaitForSeconds (0.6f);
					GameObject g2 = Instantiate (star_effect, star2_n.transform.position, Quaternion.identity) as GameObject;
					Destroy (g2, 0.5f);
					AudioManager.Instance.Play (star);
					star2_n.SetActive (true);
					yield return new WaitForSeconds (0.6f);
					GameObject g3 = Instantiate (star_effect, star3_n.transform.position, Quaternion.identity) as GameObject;
					Destroy (g3, 0.5f);
					AudioManager.Instance.Play (star);
					star3_n.SetActive (true);
				} else if (SlideStar.value >= 0.75f) {
					GameObject g1 = Instantiate (star_effect, star1_n.transform.position, Quaternion.identity) as GameObject;
					Destroy (g1, 0.5f);
					AudioManager.Instance.Play (star);
					star1_n.SetActive (true);
					yield return new WaitForSeconds (0.6f);
					GameObject g2 = Instantiate (star_effect, star2_n.transform.position, Quaternion.identity) as GameObject;
					Destroy (g2, 0.5f);
					AudioManager.Instance.Play (star);
					star2_n.SetActive (true);

				} else if (SlideStar.value >= 0.6f) {
					GameObject g1 = Instantiate (star_effect, star1_n.transform.position, Quaternion.identity) as GameObject;
					Destroy (g1, 0.5f);
					AudioManager.Instance.Play (star);
					star1_n.SetActive (true);

				}
			}

		} else if (until.YOUWIN == false) {
			// Reset path: re-arms the sequence, hides both star sets, and over half a second
			// returns the mask to x 0 and both panels to x 8.
			isload = true;
			star1.SetActive (false);
			star2.SetActive (false);
			star3.SetActive (false);
			star1_n.SetActive (false);
			star2_n.SetActive (false);
			star3_n.SetActive (false);
			xwin = 8;
			xmask = 0;
			iTween.MoveTo (mask, new Vector3 (xmask, mask.transform.position.y, mask.transform.position.z), 0.5f);
			iTween.MoveTo (win, new Vector3 (xwin, win.transform.position.y, win.transform.position.z), 0.5f);
			iTween.MoveTo (win_n, new Vector3 (xwin, win_n.transform.position.y, win_n.transform.position.z), 0.5f);
			// The 0.6 s wait outlasts the 0.5 s moves, so the panels are offscreen before the
			// object, and with it this coroutine, is deactivated.
			yield return new WaitForSeconds (0.6f);
			gameObject.SetActive (false);
		}
	}
	void getScore(){
		// The saved best reads as 0 until one is stored, so a tie or higher score becomes the new
		// best; for example, SCORE 120 against 100 stores and shows 120.
		if (until.SCORE >= PlayerPrefs.GetInt ("bestscore")) {
			PlayerPrefs.SetInt ("bestscore", until.SCORE);
			if (!until.nativeLoaded) {
				bestscore.text = until.SCORE.ToString ();
				score.text = until.SCORE.ToString ();
			} else {
				bestscore.text = until.SCORE.ToString ();
				score_n.text = until.SCORE.ToString ();
			}
		} else {
			// Below the best, the current score is shown, and the win layout also shows the stored
			// best.
			if (!until.nativeLoaded) {
				score.text = until.SCORE.ToString ();
				bestscore.text = PlayerPrefs.GetInt ("bestscore").ToString ();
			
			} else {
				score_n.text = until.SCORE.ToString ();
			}

		}
	}

}
