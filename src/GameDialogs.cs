/*
 * Drives the in-level UI and delivery flow for the truck levels. Each end dialog (success, failed,
 * game over, times up, pause) hides the controls, disables the Player's Rotation and sets
 * Time.timeScale to 0, while Btn_Play and Btn_Resume undo those steps. Btn_TapToSell serves the
 * active delivery stop, opens the next stop for the scene and then either ends the level through
 * Level_success or resumes driving through vanish. The camera and inner-view buttons send SetTar
 * messages up the hierarchy and share the static fields count and is_on, which Start resets.
 */
using UnityEngine;
using System.Collections;
public class GameDialogs : MonoBehaviour {
	int cash;
	public GameObject success;
	public GameObject failed;
	public GameObject timesup;
	public GameObject gameover;
	public GameObject paused;
	public GameObject mission;
	public GameObject waitingSprite;
	public GameObject person;
	public GameObject happyFace;
	public GameObject customer1;
	public GameObject customer2;
	public GameObject customer3;
	public GameObject customer4;
	public GameObject newPlayer;
	public GameObject oldPlayer;
	public GameObject rewindBtn;
	public GameObject newDeliveryPackage;
	public GameObject newDeliveryPackage2;
	public GameObject controls;
	public GameObject innerView;
	public GameObject dashboard;
	public GameObject body;
	public GameObject body2;
	public GameObject tyres;
	public GameObject arrow;
	public GameObject backpart;
	public GameObject character;
	public GameObject btnTapToSellToTheCustomer;
	public GameObject deliveryPackage;
	//level 4
	public GameObject waitingSprite2;
	public GameObject person2;
	public GameObject deliveryPackage2;
	public GameObject happyFace2;
	public GameObject destination1;
	public GameObject destination2;
	public GameObject btnTapToSellToTheCustome2;
	
	//variables for level 4
	public GameObject innerView1;
	public GameObject body1;
	public GameObject tyres1;
	public GameObject arrow1;
	public GameObject backpart1;
	public GameObject character1;
	
	//level 5
	
	public GameObject waitingSprite3;
	public GameObject deliveryPackage3;
	public GameObject destination3;
	public GameObject happyFace3;
	public GameObject sadFace3;
	public GameObject person3;
	
	public GameObject newDeliveryPackage3;
	public GameObject btnTapToSellToTheCustomer3;
	
	//level 6
	
	public GameObject waitingSprite4;
	public GameObject deliveryPackage4;
	public GameObject destination4;
	public GameObject happyFace4;
	public GameObject sadFace4;
	public GameObject person4;
	
	public GameObject newDeliveryPackage4;
	public GameObject btnTapToSellToTheCustomer4;
	public GameObject truckFollow;
	public GameObject newTruckFollow;
	public GameObject[] lives;
	public Texture texture1;
	public Texture texture2;
	public Texture texture3;
	public GameObject btn_Paused;
	/// <summary>
	/// Static, so it would otherwise keep its value across scene loads; it indexes the four-step
	/// camera cycle in Btn_Camera_Angles.
	/// </summary>
	public static int count = 0;
	/// <summary>
	/// True while the inner cab view is shown; Btn_Inner_View flips it on each press.
	/// </summary>
	public static bool is_on = false;
	//______________SOUNDS
	public AudioClip fail;
	public AudioClip crash;
	public AudioClip comp;
	//_________________TEXTS
	public TextMesh points;
	public TextMesh time;
	public TextMesh distance;
	public TextMesh levelTime;
	
	public int index;
	public GameObject loading;
	/// <summary>
	/// A single flag shared by both waiting sprites, recording whether the active one is currently
	/// raised.
	/// </summary>
	private bool is_clicked;
	// Use this for initialization
	
	void Start(){
		MoPubAds.hideBanner ();
		// The saved truck skin picks the body texture: 0 gives texture3, 1 gives texture1 and 2
		// gives texture2; any other value leaves the materials unchanged.
		index = PlayerPrefs.GetInt ("index");
		if(index == 0){
			body.renderer.materials[0].mainTexture = texture3;
			body2.renderer.materials[0].mainTexture = texture3;
		}else if(index == 1){
			body.renderer.materials[0].mainTexture = texture1;
			body2.renderer.materials[0].mainTexture = texture1;
		}else if(index == 2){
			body.renderer.materials[0].mainTexture = texture2;
			body2.renderer.materials[0].mainTexture = texture2;
		}
		Time.timeScale = 1;
		// This lookup by hierarchy path replaces whatever was assigned to btn_Paused in the
		// Inspector.
		btn_Paused = GameObject.Find("excavatorcontrollers/pause");
		is_on = false;
		count = 0;
	}
	void Update(){
		// Reads the saved balance every frame, so a change made anywhere to PlayerPrefs "points"
		// shows up on the next frame.
		points.text = "$" + PlayerPrefs.GetInt("points");
		customer1.animation["Take 001"].speed = 0.5f;
		
		// Scene indexes decide which customers are present: customer2 from scene 4, customer3 from
		// scene 6 and customer4 only in scene 7, which matches the stops that Btn_TapToSell uses.
		if(Application.loadedLevel == 4 || Application.loadedLevel == 5 || Application.loadedLevel == 6 || Application.loadedLevel == 7){
			
			customer2.animation["Take 001"].speed = 0.5f;
		}
		if(Application.loadedLevel == 6 || Application.loadedLevel == 7){
			
			customer3.animation["Take 001"].speed = 0.5f;
		}
		if(Application.loadedLevel == 7){
			
			customer4.animation["Take 001"].speed = 0.5f;
		}
		
		// Back on Android pauses only while the controls are visible, so it does nothing while a
		// dialog is already open.
		if (Input.GetKeyUp(KeyCode.Escape) && Application.platform == RuntimePlatform.Android){
			if(controls.activeSelf){
				Dia_Paused(true);
			}
		}
	}

	public void ShowAdd(){
	}
	public void Dia_Success(){
		MoPubAds.showAd (MoPubAds._interstitialOnGpEndId);
		TimeController.isGamePaused = true;
		controls.SetActive(false);
		//_______________SHOWING SUCCESS LEVEL DIALOG
		time.text = (TimeController.timeToCompleteLevels[Application.loadedLevel] - System.Convert.ToInt32(TimeController.timeToCompleteLevel)).ToString() + " s"  ;
		GameObject.FindWithTag ("Player").GetComponent<Rotation> ().enabled = false;
		//_______________________Points hack if player forget to save
		if(PlayerPrefs.GetInt("points") == 0){
			Debug.Log("Current abount of money: " + PlayerPrefs.GetInt("points"));
			PlayerPrefs.SetInt("points",50);
			Debug.Log("After increment of 50 points, abount of money: " + PlayerPrefs.GetInt("points"));
		}
		Debug.Log("abount of money: " + PlayerPrefs.GetInt("points"));
		//_______________________Open level if success
		if(PlayerPrefs.GetInt("LevelOpen") < Application.loadedLevel - 1){
			//_________________Then we increment level, and save it
			PlayerPrefs.SetInt("LevelOpen",Application.loadedLevel - 1);
			Debug.Log("Level open: " + PlayerPrefs.GetInt("LevelOpen"));
		}
		success.SetActive(true);
		//_________________SOUND
		audio.PlayOneShot(comp);
		// Freezes physics and scaled-time coroutines until a button reloads the scene or sets the
		// time scale back to 1.
		Time.timeScale = 0;
		ShowAdd ();
	}
	
	public void Dia_Failed(){
		// Every dialog after this one checks the same guard, and each hides the controls, so only
		// the first dialog reached can open.
		if(controls.activeSelf){
			TimeController.isGamePaused = true;
			controls.SetActive(false);
			GameObject.FindWithTag ("Player").GetComponent<Rotation> ().enabled = false;
			
			failed.SetActive(true);
			//__________SOUND
			audio.PlayOneShot(fail);
			
			Time.timeScale = 0;
			ShowAdd ();
		}
	}
	
	public void Dia_Paused(bool a){
		if(controls.activeSelf){
			MoPubAds.showBanner();
			controls.SetActive(false);
			TimeController.isGamePaused = true;
			Time.timeScale = 0;
			GameObject.FindWithTag ("Player").GetComponent<Rotation> ().enabled = false;
			// Unlike the end dialogs, pause also freezes the truck's rigidbody, so Btn_Resume has
			// to clear isKinematic again.
			GameObject.FindWithTag ("Player").GetComponent<Rigidbody> ().isKinematic = true;
			paused.SetActive(true);
		}
	}
	
	public void Dia_GameOver(){
		if(controls.activeSelf){
			MoPubAds.showAd (MoPubAds._interstitialOnGpEndId);
			TimeController.isGamePaused = true;
			controls.SetActive(false);
			GameObject.FindWithTag ("Player").GetComponent<Rotation> ().enabled = false;
			gameover.SetActive(true);
			//_______________SOUND
			audio.PlayOneShot(fail);
			Time.timeScale = 0;
			ShowAdd ();
		}
	}
	
	public void Dia_TimesUp(){
		if(controls.activeSelf){
			MoPubAds.showAd (MoPubAds._interstitialOnGpEndId);
			// Sets isTimeOver instead of isGamePaused, the one end dialog that reports to
			// TimeController this way.
			TimeController.isTimeOver = true;
			controls.SetActive(false);
			GameObject.FindWithTag ("Player").GetComponent<Rotation> ().enabled = false;
			timesup.SetActive(true);
			//__________SOUND
			audio.PlayOneShot(fail);
			Time.timeScale = 0;
			ShowAdd ();
		}
	}
	
	public void Btn_Main(){
		Application.LoadLevel (0);
		
	}
	
	public void Btn_Restart(){
		MoPubAds.showAd (MoPubAds._interstitialOnGpEndId);
		Application.LoadLevel (Application.loadedLevel);
	}
	
	public void Btn_Next(){
		Application.LoadLevel (Application.loadedLevel + 1);
	}
	public void Btn_Play(){
		// Starts play from the mission screen: it enables TimeController on the camera, gives
		// control back to the Player and resets the time scale that the pause state left at 0.
		mission.GetComponent<Missions> ().isMissionTyping = true;
		mission.SetActive (false);
		GameObject.FindWithTag ("MainCamera").GetComponent<TimeController> ().enabled = true;
		controls.SetActive (true);
		GameObject.FindWithTag ("Player").GetComponent<Rotation> ().enabled = true;
		GameObject.FindWithTag ("Player").GetComponent<Rigidbody> ().isKinematic = false;
		Time.timeScale = 1;
		TimeController.isGamePaused = false;
	}
	
	public void Btn_Resume(){
		MoPubAds.hideBanner ();
		paused.SetActive(false);
		GameObject.FindWithTag ("MainCamera").GetComponent<TimeController> ().enabled = true;
		controls.SetActive (true);
		GameObject.FindWithTag ("Player").GetComponent<Rotation> ().enabled = true;
		GameObject.FindWithTag ("Player").GetComponent<Rigidbody> ().isKinematic = false;
		Time.timeScale = 1;
		TimeController.isGamePaused = false;
	}
	
	
	/// <summary>
	/// The stops form a chain: destination1 leads to destination2 in scenes 4–7, destination2 to
	/// destination3 in scenes 6–7, and destination3 to destination4 in scene 7. The final stop ends
	/// the level in each scene: stop 1 in scene 3, stop 2 in scenes 4–5, stop 3 in scene 6 and stop
	/// 4 in scene 7.
	/// </summary>
	public void Btn_TapToSell(){
		if(Application.loadedLevel == 3 || Application.loadedLevel == 4 || Application.loadedLevel == 5 || Application.loadedLevel == 6 || Application.loadedLevel == 7){
			if(destination1.activeSelf){
				destination1.SetActive(false);
				if(Application.loadedLevel == 4 || Application.loadedLevel == 5 || Application.loadedLevel == 6 || Application.loadedLevel == 7){
					destination2.SetActive(true);
				}
				character.SetActive(false);
				person.SetActive(true);
				
				// Only the package of whichever truck is currently active is removed from view.
				if(oldPlayer.activeSelf){
					deliveryPackage.SetActive(false);
				}else if(newPlayer.activeSelf){
					newDeliveryPackage.SetActive(false);
				}
				waitingSprite.SetActive(false);
				happyFace.SetActive(true);
				btnTapToSellToTheCustomer.SetActive(false);
				if(Application.loadedLevel == 3){
					controls.SetActive(false);
					StartCoroutine("Level_success");
				}else if(Application.loadedLevel == 4 || Application.loadedLevel == 5 || Application.loadedLevel == 6 || Application.loadedLevel == 7){
					StartCoroutine(vanish());
				}
				// Returning here is needed because the next destination has just been activated;
				// without it the next block would serve that stop on the same tap.
				return;
			}
		}
		
		if(Application.loadedLevel == 4 || Application.loadedLevel == 5 || Application.loadedLevel == 6 || Application.loadedLevel == 7){
			if(destination2.activeSelf){
				destination2.SetActive(false);
				if(Application.loadedLevel == 6 || Application.loadedLevel == 7){
					destination3.SetActive(true);
				}
				character.SetActive(false);
				person2.SetActive(true);
				
				if(oldPlayer.activeSelf){
					deliveryPackage2.SetActive(false);
				}else if(newPlayer.activeSelf){
					newDeliveryPackage2.SetActive(false);
				}
				waitingSprite2.SetActive(false);
				happyFace2.SetActive(true);
				btnTapToSellToTheCustome2.SetActive(false);
				// Scenes 4 and 5 have no third stop, so serving stop 2 there ends the level.
				if(Application.loadedLevel == 4 || Application.loadedLevel == 5){
					controls.SetActive(false);
					StartCoroutine("Level_success");
				}else if(Application.loadedLevel == 6 || Application.loadedLevel == 7){
					//___________________ARROW MISSION
					StartCoroutine(vanish());
				}
				return;
			}
		}
		if(Application.loadedLevel == 6 || Application.loadedLevel == 7){
			if(destination3.activeSelf){
				destination3.SetActive(false);
				if(Application.loadedLevel == 7){
					destination4.SetActive(true);
				}
				character.SetActive(false);
				person3.SetActive(true);
				
				if(oldPlayer.activeSelf){
					deliveryPackage3.SetActive(false);
				}else if(newPlayer.activeSelf){
					newDeliveryPackage3.SetActive(false);
				}
				waitingSprite3.SetActive(false);
				happyFace3.SetActive(true);
				btnTapToSellToTheCustomer3.SetActive(false);
				if(Application.loadedLevel == 6){
					controls.SetActive(false);
					StartCoroutine("Level_success");
				}else if(Application.loadedLevel == 7){
					//___________________ARROW MISSION
					
					StartCoroutine(vanish());
				}
				return;
			}
		}
		if(Application.loadedLevel == 7){
			if(destination4.activeSelf){
				destination4.SetActive(false);
				character.SetActive(false);
				person4.SetActive(true);
				
				if(oldPlayer.activeSelf){
					deliveryPackage4.SetActive(false);
				}else if(newPlayer.activeSelf){
					newDeliveryPackage4.SetActive(false);
				}
				waitingSprite4.SetActive(false);
				happyFace4.SetActive(true);
				btnTapToSellToTheCustomer4.SetActive(false);
				controls.SetActive(false);
				StartCoroutine("Level_success");
			}
			
		}
	}
	
	/// <summary>
	/// Waits 2 seconds of scaled time, which does not pass while a dialog holds timeScale at 0. It
	/// then moves both arrows to the next TargetPod.
	/// </summary>
	IEnumerator vanish(){
		yield return new WaitForSeconds(2);
		GameObject.FindWithTag ("Player").GetComponent<Rigidbody>().isKinematic = false;
		arrow.SetActive (true);
		// The arrows of both trucks move to the next target by turning off the current TargetPod
		// and turning on the next one; the active person shows which stop was just served.
		if((Application.loadedLevel == 4 || Application.loadedLevel == 5 || Application.loadedLevel == 6 || Application.loadedLevel == 7) && person.activeSelf){
			arrow.GetComponent<TargetPod> ().enabled = false;
			arrow.GetComponent<TargetPod1> ().enabled = true;
			arrow1.GetComponent<TargetPod> ().enabled = false;
			arrow1.GetComponent<TargetPod1> ().enabled = true;
			person.SetActive(false);
		}
		else if((Application.loadedLevel == 6 || Application.loadedLevel == 7) && person2.activeSelf){
			arrow.GetComponent<TargetPod1> ().enabled = false;
			arrow.GetComponent<TargetPod2> ().enabled = true;
			arrow1.GetComponent<TargetPod1> ().enabled = false;
			arrow1.GetComponent<TargetPod2> ().enabled = true;
			person2.SetActive(false);
		}
		else if(Application.loadedLevel == 7 && person3.activeSelf){
			arrow.GetComponent<TargetPod2> ().enabled = false;
			arrow.GetComponent<TargetPod3> ().enabled = true;
			arrow1.GetComponent<TargetPod2> ().enabled = false;
			arrow1.GetComponent<TargetPod3> ().enabled = true;
			person3.SetActive(false);
		}
		
		
		
			// Controls come back only after the arrows have been retargeted, which ends the
			// hand-off started by Btn_TapToSell.
			controls.SetActive(true);
		
	}
	
	
	/// <summary>
	/// Toggles between the cab view and the outside view for whichever truck is active. The old
	/// truck uses SetTar2 and SetTar1, the new one uses SetTar11 and SetTar6, and the null checks
	/// allow scenes that have no second package.
	/// </summary>
	public void Btn_Inner_View(){
		if(oldPlayer.activeSelf){
			if(!is_on){
				
				
				SendMessageUpwards ("SetTar2");
				dashboard.SetActive(true);
				innerView.SetActive(true);
				character.SetActive(false);
				//DOOR WILL BE NOT VISIBLE
				body.SetActive(false);
				tyres.SetActive(false);
				arrow.SetActive(false);
				//backpart door
				backpart.SetActive(false);
				deliveryPackage.SetActive(false);
				if(deliveryPackage2 != null){
					deliveryPackage2.SetActive(false);
				}
				is_on = true;
				
				
				
				
			}else{
				SendMessageUpwards ("SetTar1");
				dashboard.SetActive(false);
				innerView.SetActive(false);
				body.SetActive(true);
				tyres.SetActive(true);
				arrow.SetActive(true);
				backpart.SetActive(true);
				character.SetActive(true);
				// A package comes back only while its stop is still to be served: stop 1 until
				// destination1 closes, stop 2 until destination2, opened after it, closes too.
				deliveryPackage.SetActive(destination1.activeSelf);
				if(deliveryPackage2 != null){
					deliveryPackage2.SetActive(destination1.activeSelf || destination2.activeSelf);
				}
				is_on = false;
				
				
			}
		}else if(newPlayer.activeSelf){
			if(!is_on){
				SendMessageUpwards ("SetTar11");
				
				dashboard.SetActive(true);
				innerView1.SetActive(true);
				character1.SetActive(false);
				//DOOR WILL BE NOT VISIBLE
				body1.SetActive(false);
				tyres1.SetActive(false);
				arrow1.SetActive(false);
				//backpart door
				backpart1.SetActive(false);
				newDeliveryPackage.SetActive(false);
				if(newDeliveryPackage2 != null){
					newDeliveryPackage2.SetActive(false);
				}
				
				is_on = true;
				
				
			}else{
				SendMessageUpwards ("SetTar6");
				
				dashboard.SetActive(false);
				innerView1.SetActive(false);
				body1.SetActive(true);
				tyres1.SetActive(true);
				arrow1.SetActive(true);
				backpart1.SetActive(true);
				character1.SetActive(true);
				newDeliveryPackage.SetActive(destination1.activeSelf);
				if(newDeliveryPackage2 != null){
					newDeliveryPackage2.SetActive(destination1.activeSelf || destination2.activeSelf);
				}
				is_on = false;
				
				
			}
		}
	}
	
	/// <summary>
	/// Each press alternately raises and lowers the visible waiting sprite by 25 × Time.deltaTime
	/// units; at 60 fps that is about 0.42 units, and at timeScale 0 it is nothing.
	/// </summary>
	public void Btn_WaitingCustomer(){
		if(!is_clicked && waitingSprite.activeSelf){
			waitingSprite.transform.Translate(0f,25 * Time.deltaTime,0f);
			is_clicked = true;
		}else if(is_clicked && waitingSprite.activeSelf){
			waitingSprite.transform.Translate(0f,-25 * Time.deltaTime,0f);
			is_clicked = false;
		}else if(!is_clicked && waitingSprite2.activeSelf){
			waitingSprite2.transform.Translate(0f,25 * Time.deltaTime,0f);
			is_clicked = true;
		}else if(is_clicked && waitingSprite2.activeSelf){
			waitingSprite2.transform.Translate(0f,-25 * Time.deltaTime,0f);
			is_clicked = false;
		}
	}
	
	/// <summary>
	/// count steps through 0, 1, 2, 3 and back to 0; for the old truck, four presses send SetTar3,
	/// SetTar4, SetTar5 and then SetTar1, which returns to the default view.
	/// </summary>
	public void Btn_Camera_Angles(){
		if(oldPlayer.activeSelf){
			if(count == 0){
				SendMessageUpwards ("SetTar3");
				count++;
			}else if(count == 1){
				SendMessageUpwards ("SetTar4");
				count++;
			}else if(count == 2){
				SendMessageUpwards ("SetTar5");
				count++;
			}else if(count == 3){
				SendMessageUpwards ("SetTar1");
				count = 0;
			}
		}else if(newPlayer.activeSelf){
			if(count == 0){
				SendMessageUpwards ("SetTar8");
				count++;
			}else if(count == 1){
				SendMessageUpwards ("SetTar9");
				count++;
			}else if(count == 2){
				SendMessageUpwards ("SetTar10");
				count++;
			}else if(count == 3){
				SendMessageUpwards ("SetTar6");
				count = 0;
			}
			
		}
		
		
	}
	
	/// <summary>
	/// Swaps in the new truck and its follow object for good; hiding rewindBtn keeps the swap from
	/// running twice.
	/// </summary>
	public void Btn_Rewind(){
		
		SendMessageUpwards ("SetTar6");
		newPlayer.SetActive(true);
		newTruckFollow.SetActive(true);
		oldPlayer.SetActive(false);
		truckFollow.SetActive(false);
		rewindBtn.SetActive(false);
	}
	
	/// <summary>
	/// Started by name from Btn_TapToSell after the controls are hidden; the 2 second delay lets
	/// the happy face show before the success dialog stops time.
	/// </summary>
	IEnumerator Level_success(){
		yield return new WaitForSeconds (2);
		Dia_Success ();
	}
	
}
