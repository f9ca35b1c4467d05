/*
 * Shows and hides the in-level panels, freezes or resumes game time, and rotates interstitial ads
 * across three ad networks whenever the player leaves a level. pause and resume flip
 * Time.timeScale between 0 and 1, and complete also freezes time and records progress. restart,
 * pause_home and next each step the shared adsCounter from 0 to 1 to 2 and back to 0 before
 * loading a scene, so each exit uses the next network in turn.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using ChartboostSDK;

public class GameStat : MonoBehaviour {

	/// <summary>
	/// Static, so the ad rotation carries over between scene loads; only the values 0, 1 and 2 pick
	/// a network.
	/// </summary>
	public static int adsCounter = 0;

	public GameObject failed_panel;

	public GameObject complete_panel;

	public GameObject pause_panel;

	public GameObject timer;

	public GameObject playerScore;




	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {



	
	}

	public void pause()
	{
		pause_panel.SetActive (true);
		timer.SetActive (false);
		Time.timeScale = 0;
		playerScore.SetActive (false);
	}

	public void resume()
	{
		pause_panel.SetActive (false);
		timer.SetActive (true);
		Time.timeScale = 1;
		playerScore.SetActive (true);
	}

	public void restart()
	{
		if(adsCounter==0)
		{
			adsCounter=1;
			// The counter has already advanced, so if Unity Ads is not ready this turn shows
			// nothing.
			if (Advertisement.IsReady()) {
					Advertisement.Show();
			}
		}
		else if(adsCounter==1)
		{
			adsCounter=2;
			GameObject.FindGameObjectWithTag("Admob").GetComponent<AdmobAds>().ShowInterstitial();
		}
		else if(adsCounter==2)
		{
			adsCounter=0;
			// With nothing cached, an ad is requested for a later Chartboost turn while the
			// counter still wraps to 0.
			if (Chartboost.hasInterstitial(CBLocation.Default))
				Chartboost.showInterstitial(CBLocation.Default);
			else
				Chartboost.cacheInterstitial (CBLocation.Default);
		}
		// timeScale persists across scenes, and a paused level left it at 0.
		Time.timeScale = 1;
		Application.LoadLevel ("Level Selection");
	}

	public void pause_home()
	{
		if(adsCounter==0)
		{
			adsCounter=1;

			if (Advertisement.IsReady()) {
     				 Advertisement.Show();
     				 }
		}
		else if(adsCounter==1)
		{
			adsCounter=2;
			GameObject.FindGameObjectWithTag("Admob").GetComponent<AdmobAds>().ShowInterstitial();
		}
		else if(adsCounter==2)
		{
			adsCounter=0;
			if (Chartboost.hasInterstitial(CBLocation.Default))
				Chartboost.showInterstitial(CBLocation.Default);
			else
				Chartboost.cacheInterstitial (CBLocation.Default);
		}
		Application.LoadLevel ("Main menu");
	}

	public void complete()
	{
		complete_panel.SetActive (true);
		timer.SetActive (false);
		playerScore.SetActive (false);
		Time.timeScale = 0;
		// Saves the highest finished build index: finishing index 4 while Levelslocked is 3 stores
		// 4, and an unset key reads as 0.
		if(Application.loadedLevelName!="Level10" && PlayerPrefs.GetInt("Levelslocked")<Application.loadedLevel)
		{
			PlayerPrefs.SetInt("Levelslocked",Application.loadedLevel);
		}
	}

	public void failed()
	{
		failed_panel.SetActive (true);
		timer.SetActive (false);
		playerScore.SetActive (false);
	}

	public void next()
	{
		if(adsCounter==0)
		{
			adsCounter=1;
			
			if (Advertisement.IsReady()) {
				Advertisement.Show();
			}
		}
		else if(adsCounter==1)
		{
			adsCounter=2;
			GameObject.FindGameObjectWithTag("Admob").GetComponent<AdmobAds>().ShowInterstitial();
		}
		else if(adsCounter==2)
		{
			adsCounter=0;
			if (Chartboost.hasInterstitial(CBLocation.Default))
				Chartboost.showInterstitial(CBLocation.Default);
			else
				Chartboost.cacheInterstitial (CBLocation.Default);
		}
		Application.LoadLevel ("Level Selection");
	}










}
