/*
 * Holds the shared coin constants, the four item keys and their costs, and exposes the most
 * recently awakened instance through the static action field.
 */
using UnityEngine;

public  class CoinManager : MonoBehaviour {
    public const string KEY_INSTALL = "installed-";
    public const string GETFREECOIN_CATELORY = "get-free-coin-event";
    public const string SHOP_CATELORY = "shop-event";
    public const int FREECOIN_RATING = 5;
    public const string KEY_COIN = "coin";
    public static CoinManager action;
    public const float POPUP_DELAY_TIME = 1f;
    public static string KEY_RATE;
    public const string POPUP_HIDE_ANIMATION = "HideCoinPopup";
    public const string POPUP_SHOW_ANIMATION = "OpenCoinPopup";
    /// <summary>
    /// Four item keys, each matched by a COST_ constant below, all set to 50.
    /// </summary>
    public static string[] KEYITEM = new string[4] { "rainbow", "superaim", "superswap", "dragonegg" };
    public const int COST_RAINBOW = 50; 
    public const int COST_SUPERAIM = 50;
    public const int COST_SUPERSWAP = 50;
    public const int COST_DRAGONEGG = 50;
    public static int FREECOIN_INSTALL_APP = 5; 
    public static int FREECOIN_WATCH_VIDEO = 5;
    void Awake()
    {
        // Each Awake overwrites action, so the last instance to wake wins; until one wakes it
        // stays null.
        action = this;
    }
}
