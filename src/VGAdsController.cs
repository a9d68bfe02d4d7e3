/*
 * Manages the home-screen ad overlays. Escape key presses go through BackPress, which acts on
 * State. Showing a more-apps panel saves State into LastState, and hiding it restores that value.
 * Closing the full-screen ad resets State to NOTHING, so the next Escape quits.
 */
using UnityEngine;
using UnityEngine.UI;

public class VGAdsController : MonoBehaviour 
{
    public enum HomeState
    {
        NOTHING = 0,
        FULLSCREEN = 1,
        MOREAPP =2
    }
    public float delayShowFull =10;// 10 seconds
    /// <summary>
    /// Set once the full-screen ad is shown, so ShowFullScreen shows it at most once while this
    /// static stays true.
    /// </summary>
    public static bool isFirstTime = false;
    public GameObject FullScreen;
    public GameObject MoreApp;
    public GameObject SmartMoreApp;
    public HomeState State;
    /// <summary>
    /// Holds only one saved level: ShowSmartMoreApps followed by MoreAppShow leaves LastState at
    /// MOREAPP, so MoreAppHide returns to MOREAPP.
    /// </summary>
    public HomeState LastState;
    private Sprite sprite;
    // method
    void Start()
    {
        if (until.FistMoreApp)
        {
            // Invoke looks the method up by this string, so renaming ShowSmartMoreApps stops it
            // from being called.
            Invoke("ShowSmartMoreApps", delayShowFull);
            until.FistMoreApp = false;
        }
    }

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            BackPress();
        }
    }

    private void BackPress()
    {
        switch (State)
        {
            case HomeState.FULLSCREEN:
                CloseFullScreen();
                break;
            case HomeState.MOREAPP:
                // If the MoreApp panel is active, it is closed first; otherwise the smart panel is
                // hidden.
                if (MoreApp.activeSelf)
                {
                    MoreAppHide();
                }
                else
                {
                    HideSmartMoreApps();
                }
                break;
            case HomeState.NOTHING:
                Application.Quit();
                break;
            default:
                Application.Quit();
                break;
        }
    }

    // full
    public void ShowFullScreen()
    {
        print(VGLib.vgLib.FullSceenImage);
        if (!isFirstTime && VGLib.vgLib.FullSceenImage != null)
        {
            isFirstTime = true;
            State = HomeState.FULLSCREEN;
            sprite = Sprite.Create(VGLib.vgLib.FullSceenImage, new Rect(0, 0, VGLib.vgLib.FullSceenImage.width, VGLib.vgLib.FullSceenImage.height), new Vector2(0.5f,0.5f));
            FullScreen.transform.GetChild(0).GetComponent<Image>().sprite = sprite;
            FullScreen.SetActive(true);
            VGLib.vgLib.SendLogScreen("Home FullScreen");
        }
    }

    public void ClickImageFull()
    {
        Application.OpenURL(VGLib.vgLib.dataInfo.appUrl);
        CloseFullScreen();
        VGLib.vgLib.SendEvent("Click FullScreen", "Advertisment", "Download");
    }

    public void CloseFullScreen()
    {
        // Frees the shared texture and the panel itself, so the full-screen ad cannot be shown
        // again in this scene.
        Destroy(VGLib.vgLib.FullSceenImage);
        Destroy(sprite);
        Destroy(FullScreen);
        State = HomeState.NOTHING;
    }

    // moreapp
    public void MoreAppShow()
    {
        LastState = State;
        State = HomeState.MOREAPP;
        MoreApp.SetActive(true);
        MoreApp.GetComponent<MoreApp>().ShowMoreApp();
    }
    public void MoreAppHide()
    {
        State = LastState;
        MoreApp.GetComponent<MoreApp>().HideMoreApp();
    }

    // exit
    public void ExitOK()
    {
        Application.Quit();
    }

    // SmartMoreApps
    public void ShowSmartMoreApps()
    {
        LastState = State;
        State = HomeState.MOREAPP;
        // State becomes MOREAPP even when the list is empty, so the next Escape calls
        // HideSmartMoreApps and restores LastState.
        if (VGLib.vgLib.smartMoreApps.Count > 0)
        {
            SmartMoreApp.SetActive(true);
        }
    }
    public void HideSmartMoreApps()
    {
        State = LastState;
        SmartMoreApp.SetActive(false);
    }
}
