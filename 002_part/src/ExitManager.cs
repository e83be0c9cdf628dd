/*
 * Registers a static instance and offers two exits: ForceClose sets
 * GameManagerMenu.forceCloseAfterAd and requests a Quit interstitial without quitting itself,
 * while ForceCloseWithoutAds quits immediately.
 */
using UnityEngine;

public class ExitManager : MonoBehaviour 
{
	public static ExitManager instance;
	
	public GameObject optionalForceClose;

	private void Awake()
	{	
		instance = this;
	}

	public void ShowOptionalForceClose()
	{
		optionalForceClose.SetActive(true);
	}
	
	public void ForceClose()
	{
		GameManagerMenu.forceCloseAfterAd = true;
		ChartboostSDK.Chartboost.showInterstitial(ChartboostSDK.CBLocation.Quit);
	}
	
	public void ForceCloseWithoutAds()
	{	
		Application.Quit();
	}
}
