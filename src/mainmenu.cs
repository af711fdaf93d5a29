/*
 * Runs the main menu. On load it prepares a banner and three interstitial ads, and it shows the
 * game-end interstitial when the player returns from gameplay. Each frame it handles Escape, and
 * handles clicks by casting a ray from the main camera and acting on the name or object of the
 * collider hit. Clicks switch between the menu buttons and an exit dialog by toggling which
 * objects are active; they can also load the next scene, open external pages or quit. The static
 * isBackToMainMenu flag, set on Play, is what makes a later return to this scene show the game-end
 * ad.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class mainmenu : MonoBehaviour {
   
	public static bool ads=false;

	Ray ray;
	RaycastHit hit;

	public GameObject  dialogexit, fb, exit, play, moreapps, yes,no,PrivacyPolicy;

	AndroidJavaClass exitClass;
	AndroidJavaObject exitClassObject;

	/// <summary>
	/// Static, so it keeps its value through the scene load that Play triggers, and Start reads it
	/// when this scene is loaded again.
	/// </summary>
	public static bool isBackToMainMenu;

	void Awake()
	{
		//Banner
		MoPubAds.initBanner(MoPubAds._bannerAdUnitId,MoPubAdPosition.BottomCenter);
		//InterstitialAd on Game End
		MoPubAds.loadAd(MoPubAds._interstitialOnGpEndId);
		//InterstitialAd on Selection Screens
		MoPubAds.loadAd(MoPubAds._interstitialOnSelectionId);
		//InterstitialAd on Game Exit
		MoPubAds.loadAd(MoPubAds._interstitialOnGpExitId);
	}

	
	void Start () {
		if(isBackToMainMenu){
			MoPubAds.showAd(MoPubAds._interstitialOnGpEndId);

		}
		MoPubAds.showBanner();
	}
	

	void Update () {

			if(Input.GetKeyUp(KeyCode.Escape))
			{
		
			MoPubAds.showAd(MoPubAds._interstitialOnGpExitId);
		
				
				if(Application.platform==RuntimePlatform.Android)
				{
						dialogexit.SetActive(true);
						fb.SetActive(false);
						play.SetActive(false);
						moreapps.SetActive(false);
				}
			}
		
		ray = Camera.main.ScreenPointToRay(Input.mousePosition);

		// The ray is cast every frame, but the click checks below run only on a frame where the
		// left button went down and the ray hit a collider.
		if (Physics.Raycast(ray, out hit) && Input.GetMouseButtonDown(0))
		{
			Debug.Log(hit.collider.name);
			if(hit.collider.name=="play")
			{
				isBackToMainMenu = true;
				// Loads the scene whose build index is one above the current one.
				Application.LoadLevel(Application.loadedLevel + 1);
				
			}			

			if(hit.collider.name=="moreapps"||hit.collider.gameObject==moreapps)
			{
				Application.OpenURL("https://play.google.com/store/apps/developer?id=Sample%20Developer&hl=en");
			}


			if(hit.collider.name=="PrivacyPolicy"||hit.collider.gameObject==PrivacyPolicy)
			{
				Application.OpenURL("http://privacy-policy.example/");
			}



			if(hit.collider.name=="feedback")
			{
				AGameUtils.SendFeedbackMail();
			}

			if(hit.collider. name=="exit")
			{
				MoPubAds.showAd(MoPubAds._interstitialOnGpExitId);

				if(exitClassObject!=null)
					exitClassObject.Call ("ShowExitDialog");
				dialogexit.SetActive(true);
				fb.SetActive(false);
				exit.SetActive(false);
				play.SetActive(false);
				moreapps.SetActive(false);
			}

			if(hit.collider.gameObject==yes)
			{
				Application.Quit();
			}
			
			if(hit.collider.gameObject==no)
            {
				Debug.Log("quit");
				dialogexit.SetActive(false);
				fb.SetActive(true);
				exit.SetActive(true);
				play.SetActive(true);
				moreapps.SetActive(true);
			}
		}	 

	}

				IEnumerator changecolor (GameObject gob)
				{
					yield return new WaitForSeconds(0.2f);
					gob.GetComponent<SpriteRenderer>().color=Color.white;

				}

}
