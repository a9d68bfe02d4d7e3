/*
 * Acts as a level-select button whose GameObject name is its level number. On start it shows the
 * stars earned and turns on the unlocked background when the previous level is marked Finish in
 * PlayerPrefs. On click, for an unlocked level with no popup open, it fills and animates the
 * shared level dialog, records the chosen level in until.LEVEL and shows that level's stored
 * stars.
 */
using UnityEngine;
using UnityEngine.UI;

public class ButtonClickLevel : MonoBehaviour
{
    public GameObject star1;
    public GameObject star2;
    public GameObject star3;
    public GameObject bgLevelAn;
    public AudioClip button;
    public GameObject Pstar1;
    public GameObject Pstar2;
    public GameObject Pstar3;
    public GameObject dialog;
    public GameObject Indialog;
    public GameObject pet;
    public Text petShow;
    public Text levelShow;
 
    public Transform mCamera;

    // Use this for initialization
    void Start ()
	{

        // Marking Level0 as finished always unlocks level 1, because unlocking checks the key
        // "Level" + (n - 1).
        PlayerPrefs.SetString ("Level" + 0, "Finish");
        star1.SetActive(false);
        star2.SetActive(false);
        star3.SetActive(false);
        bgLevelAn.SetActive(false);
        // The name must parse as an int or int.Parse throws; a button named "5" checks the key
        // "Level4".
        if (PlayerPrefs.GetString ("Level" + (int.Parse (name.ToString()) - 1).ToString()).Equals ("Finish"))
        {
            bgLevelAn.SetActive(true);
        }
        if (PlayerPrefs.GetString ("Level" + name.ToString ()).Equals ("Finish"))
        {
			// Stars come from the stored fraction "valuestar" + name: at least 1 gives three, at
			// least 0.75 two, at least 0.6 one, below that none; for example, 0.8 lights star1 and
			// star2. A missing key reads as 0, which gives no stars.
			if(PlayerPrefs.GetFloat("valuestar"+name.ToString()) >= 1)
            {
            star1.SetActive(true);
            star2.SetActive(true);
            star3.SetActive(true);
			}else if(PlayerPrefs.GetFloat("valuestar"+name.ToString()) >= 0.75f)
				{
					star1.SetActive(true);
					star2.SetActive(true);
				}else if(PlayerPrefs.GetFloat("valuestar"+name.ToString()) >= 0.6f)
				{
					star1.SetActive(true);
					}
        }
    }
    void OnMouseUp ()
	{
        if (PlayerPrefs.GetString ("Level" + (int.Parse (name.ToString()) - 1).ToString()).Equals ("Finish"))
        {
            // Both flags stop a second dialog from opening, or one from opening over a level ad
            // popup.
            if (until.DialogPopUp == false && LevelAdsController.isPopupLevelAds == false)
            {
                // Indialog grows to scale 1 with a bounce; MoveCamera.Exit shrinks it back to 0.
                iTween.ScaleTo(Indialog, iTween.Hash("scale", new Vector3(1f, 1f, 1f),
                 "time", 1, "easetype", iTween.EaseType.easeOutBounce));
              
                Singleton<AudioManager>.Instance.Play(button);
                petShow.text = pet.GetComponent<TextMesh>().text;
                // Pads one-digit levels, so 7 shows as "07" while 12 stays "12".
                if (int.Parse(name.ToString()) < 10)
                {
                    levelShow.text = "0" + name.ToString();
                }
                else
                {
                    levelShow.text = name.ToString();
                }

               
                // This flag is cleared only by MoveCamera.SETACTIVE after the dialog closes; until
                // then other level buttons and camera dragging ignore input.
                until.DialogPopUp = true;
                until.LEVEL = int.Parse(name.ToString());
                dialog.SetActive(true);

                // Only the earned stars are switched on here; the others stay hidden because
                // MoveCamera.Start and MoveCamera.SETACTIVE turn all three off.
                if (PlayerPrefs.GetString("Level" + name.ToString()).Equals("Finish"))
                {
                    if (PlayerPrefs.GetFloat("valuestar" + name.ToString()) >= 1)
                    {
                        Pstar1.SetActive(true);
                        Pstar2.SetActive(true);
                        Pstar3.SetActive(true);
                    }
                    else if (PlayerPrefs.GetFloat("valuestar" + name.ToString()) >= 0.75f)
                    {
                        Pstar1.SetActive(true);
                        Pstar2.SetActive(true);
                    }
                    else if (PlayerPrefs.GetFloat("valuestar" + name.ToString()) >= 0.6f)
                    {
                        Pstar1.SetActive(true);
                    }
                }
                else
                {
                    Pstar1.SetActive(false);
                    Pstar2.SetActive(false);
                    Pstar3.SetActive(false);
                }
            }
		}

	}

}
