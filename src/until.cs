/*
 * Holds state shared across scripts as static fields: the score, click count, level, the sound
 * setting and phase flags such as START, PAUSE, YOUWIN and GAMEOVER.
 */
using UnityEngine;

public class until{
	public static bool bom;
	public static bool nhan;
	public static bool thanhgia;
	public static bool roi;
	public static int SCORE;
	public static int click;
	public static bool GAMEOVER;
	public static bool PAUSE;
	public static bool YOUWIN;
	public static bool START;
	public static bool DialogPopUp;
	public static bool sound = true;
	public static bool nativeLoaded;
	public static int LEVEL = 13;
	public static bool FistMoreApp = true;
}
