/*
 * On the menu, fixes the camera aspect at 0.625 and on press plays a sound and loads SelectLevel.
 */
using UnityEngine;

public class Btn_Play : MonoBehaviour
{
	public AudioClip btnplay;
    // Use this for initialization
    void Start ()
    {
        Camera.main.aspect = 0.625F;
    }
    
    void OnMouseDown ()
	{	
		Singleton<AudioManager>.Instance.Play(btnplay);
		Application.LoadLevel ("SelectLevel");
	}
}
