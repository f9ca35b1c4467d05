/*
 * Main-menu buttons for play, quit, mute, store links and the remove-ads purchase panel. The
 * ShowAds preference decides whether the no-ads button appears. It shows at 0, which is also the
 * value when the key is unset. A successful purchase stores 1 and hides it through
 * SuccessPurchases.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class menuscript : MonoBehaviour {

		public GameObject adsPanel;
		public GameObject adsSuccessful;
		public GameObject adsFail;
		public GameObject noAdsButton;

		// Use this for initialization
		void Start () {
				CheckForAdButton ();
		}
	
		// Update is called once per frame
		void Update () {

				if (Input.GetKeyDown (KeyCode.Escape)) {
						Application.Quit ();
				}


	
		}


		public void play ()
		{

				
				Application.LoadLevel ("vehicle selection");
				Time.timeScale = 1;


		}

		public void menu_exit ()
		{
				
			Application.Quit();
			
				
		}
		
		public void mute_button ()
		{
				// AudioListener.volume is global, so muting here carries into every scene until
				// volume_button sets it back to 1.
				AudioListener.volume = 0;
			
		}

		public void volume_button ()
		{
			AudioListener.volume = 1;
				
		}
		public void More()
		{

				
				
			Application.OpenURL("https://play.google.com/store/apps/developer?id=Example%20Studio&hl=en");


		}

		public void RateUs()
		{
				// The store page is built from this app's own bundle identifier, so the link
				// follows whatever identifier the build uses.
				Application.OpenURL ("https://play.google.com/store/apps/details?id=" + Application.bundleIdentifier);
		}


		/// <summary>
		/// The fail and success panels are shown one at a time, and ShowAdsRemover and NoRemoveAds
		/// clear both when the main panel opens or closes.
		/// </summary>
		public void FailPurchases()
		{
			adsFail.SetActive (true);
			adsSuccessful.SetActive (false);
		}

		public void SuccessPurchases()
		{
			adsSuccessful.SetActive (true);
			adsFail.SetActive (false);
			CheckForAdButton ();
		}

		public void ShowAdsRemover()
		{
			adsSuccessful.SetActive (false);
			adsFail.SetActive (false);
			adsPanel.SetActive (true);
		}

		public void YesRemoveAds()
		{
			// Asks the store to buy the removal of ads; only a paid purchase saves the flag.
			if (Store.Buy ("remove_ads"))
			{
				PlayerPrefs.SetInt ("ShowAds", 1);
				SuccessPurchases ();
			}
			else
			{
				FailPurchases ();
			}
		}

		public void NoRemoveAds()
		{
			adsSuccessful.SetActive (false);
			adsFail.SetActive (false);
			adsPanel.SetActive (false);
		}

		void CheckForAdButton()
		{
			if (PlayerPrefs.GetInt ("ShowAds") == 0) 
			{
				noAdsButton.SetActive (true);
			}
			else 
			{
				noAdsButton.SetActive (false);
			}
		}
}
