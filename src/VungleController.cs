/*
 * Holds a video ad controller's callbacks and a coin display counter. The ad-start and ad-finish
 * callbacks send analytics events through the VGLib singleton. The other ad and coin methods have
 * empty bodies.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class VungleController : MonoBehaviour {
	public string androidAppID;
	public string iosAppID;
	public Text [] CoinText;

	public VungleController(){
		
	}
	
	public void InitVungle() 	{
	}

	public void StartVideo() {
	}
	
	public void adStarted() {
		VGLib.vgLib.SendEvent("Free Coins View Video Vungle","View Video","View");
	}
	
	public void adFinished() {
		VGLib.vgLib.SendEvent("Free Coins View Video Vungle OK","View Video","View");
	}

	public void videoViewed (double timeWatched, double totalDuration)	{
		// Both durations are rounded to whole seconds before they are compared.
		int time = Mathf.RoundToInt ((float)timeWatched);
		int total = Mathf.RoundToInt ((float)totalDuration);
		if (time + 2 >= total) {
		}
		
	}
	
	public void onCachedAdAvailable() 	{
	}
	
	public void AddCoin(int coin)
	{
	}
	
	public void MinusCoin(int coin)
	{
	}
	
	/// <summary>
	/// After 0.5 seconds, this counts up one coin every 0.1 seconds and shows each value in the
	/// first three CoinText labels, so CoinText needs at least three entries. For example, coins =
	/// 3 and start = 10 show 11, 12, then 13.
	/// </summary>
	IEnumerator IEIncCoins(int coins,int start) {
		yield return new WaitForSeconds(0.5f);
		for (int i = 0; i < coins; i++) {
			start++;
			CoinText[0].text = start.ToString();
			CoinText[1].text = start.ToString();
			CoinText[2].text = start.ToString();
			yield return new WaitForSeconds(0.1f);
		}
	}
	
}
