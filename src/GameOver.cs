/*
 * Plays a game-over animation with iTween whenever until.GAMEOVER is set, and reverses it once the
 * flag clears. Update starts the Gameover coroutine every frame. The isload flag lets only one run
 * play the entry sequence per game over, and it is re-armed after the exit sequence.
 * until.nativeLoaded picks which result panel, over or over_n, slides in and receives the score.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class GameOver : MonoBehaviour {
    public GameObject fail;
    public GameObject alice, mask, over, over_n;
    public Text score, score_n;
    /// <summary>
    /// Captured in Start, but the coroutine overwrites each one with fixed targets before it is
    /// used.
    /// </summary>
    float xAlice, xmask, ysucess, xwin;
    bool isload;
    public AudioClip  gamefail;
    // Use this for initialization
    void Start () {
        xAlice = alice.transform.position.x;
        xmask= mask.transform.position.x;
        xwin = over.transform.position.x;
        ysucess = fail.transform.position.y;

        // The object hides itself, so Update and the coroutine only run after other code activates
        // it.
        this.gameObject.SetActive(false);

        isload = true;
    }
	
	void Update () {
        // Most runs end at once. While GAMEOVER is false, though, every frame's run enters the
        // exit branch until the first one deactivates the object.
        StartCoroutine(Gameover());
    }


    IEnumerator Gameover()
    {
        if (until.GAMEOVER && isload)
        {
            // sound
            Singleton<AudioManager>.Instance.Play(gamefail);
            score.text = until.SCORE.ToString();
            // isload is cleared before the first yield, so runs started on later frames skip the
            // entry branch.
            isload = false;
            xAlice = -2.5f; ysucess = 0;
            iTween.MoveTo(alice, new Vector3(xAlice, alice.transform.position.y, alice.transform.position.z), 1f);
            iTween.MoveTo(fail, new Vector3(fail.transform.position.x, ysucess, fail.transform.position.z), 1f);
            // The first step slides alice to x −2.5 and the fail banner to y 0 over 1 s. The
            // second sends them off to x −6.4 and y 7.6.
            yield return new WaitForSeconds(1f);

            xAlice = -6.4f; ysucess = 7.6f; xwin = 0; xmask = -8;

            iTween.MoveTo(alice, new Vector3(xAlice, alice.transform.position.y, alice.transform.position.z), 1f);
            iTween.MoveTo(fail, new Vector3(fail.transform.position.x, ysucess, fail.transform.position.z), 1f);
            yield return new WaitForSeconds(1f);
            // The interstitial is shown once the banner has left. Then the mask slides to x −8 and
            // the chosen panel to x 0.
            VGLib.vgLib.ShowInterstitial();

            iTween.MoveTo(mask, new Vector3(xmask, mask.transform.position.y, mask.transform.position.z), 1f);

            if (!until.nativeLoaded)
            {
                iTween.MoveTo(over, new Vector3(xwin, over.transform.position.y, over.transform.position.z), 1f);
                score.text = until.SCORE.ToString();
            }
            else
            {
                iTween.MoveTo(over_n, new Vector3(xwin, over_n.transform.position.y, over_n.transform.position.z), 1f);
                score_n.text = until.SCORE.ToString();
            }
            
            yield return new WaitForSeconds(0.5f);
        }
        else if(!until.GAMEOVER)
        {
            // The exit slides the mask back to x 0 and the panel out to x 8 over 0.5 s. The 0.6 s
            // wait lets both tweens finish before the object hides and isload is re-armed.
            xwin = 8f; xmask = 0;
            
            iTween.MoveTo(mask, new Vector3(xmask, mask.transform.position.y, mask.transform.position.z), .5f);
            if (!until.nativeLoaded)
            {
                iTween.MoveTo(over, new Vector3(xwin, over.transform.position.y, over.transform.position.z), .5f);
            }
            else
            {
                iTween.MoveTo(over_n, new Vector3(xwin, over_n.transform.position.y, over_n.transform.position.z), .5f);
            }
            yield return new WaitForSeconds(.6f);

            this.gameObject.SetActive(false);
            isload = true;
        }
    }
}
