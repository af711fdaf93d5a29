/*
 * Runs the level select screen. Awake normalizes the saved LevelOpen count, and Update unlocks
 * that many level buttons every frame and then raycasts from the mouse. A click on a level loads
 * the scene two indexes above its number; the back button loads the previous scene and the play
 * button loads a scene by its saved name.
 */
using UnityEngine;
using System.Collections;

public class LevelSelection : MonoBehaviour {
	public bool check;
	public GameObject backBtn;
	public GameObject loading;
	public GameObject secpart1;
	public GameObject secpart2;
	public GameObject lev;
	public GameObject playB;
	private RaycastHit hit;
	public GameObject[] levels;
	public GameObject miss_statement;
	public int levelOpen;
	public AudioClip bsound;
	public static bool counter = false;
	//for exit app from android confirmation
	private AndroidJavaClass exitClass;
	private AndroidJavaObject exitClassObject;
	public AudioClip button;
	public AudioSource audio_source;
	void Awake(){
		MoPubAds.loadAd (MoPubAds._interstitialOnSelectionId);
		Debug.Log (PlayerPrefs.GetInt ("LevelOpen"));
		// A first run has no saved value and reads 0, so it is raised to 1 to unlock the first
		// level; a saved 6 is lowered to 5.
		if(PlayerPrefs.GetInt("LevelOpen") == 0){
			PlayerPrefs.SetInt ("LevelOpen",1);
		}
		if(PlayerPrefs.GetInt("LevelOpen") == 6){
			PlayerPrefs.SetInt("LevelOpen",5);
		}
		levelOpen = PlayerPrefs.GetInt ("LevelOpen");
	}
	void Start () {
		MoPubAds.showAd (MoPubAds._interstitialOnSelectionId);
		if(Application.platform == RuntimePlatform.Android){
			exitClass = new AndroidJavaClass("com.unity.exitdialog.MainActivity");
			exitClassObject = exitClass.CallStatic<AndroidJavaObject>("instance");
			exitClassObject.Call("CreateExitDialog");
		}
	}
	void Update(){
		if(Input.GetKeyUp(KeyCode.Escape) && Application.platform == RuntimePlatform.Android){
			Application.LoadLevel (Application.loadedLevel - 1);
		}
		// Limits the loop below to five buttons, for example levels[0] through levels[4], so the
		// array is only indexed that far.
		if(levelOpen >= 6){
			levelOpen = 5;
		}
		// An unlocked button gets its collider enabled and its sprite renderer hidden; buttons at
		// or above levelOpen keep whatever state the scene gave them.
		for(int a = 0; a < levelOpen; a++){
			levels [a].GetComponent<BoxCollider>().enabled = true;
			levels[a].GetComponent<SpriteRenderer>().enabled = false;
		}
		
		// The ray is cast every frame, but a hit is acted on only on the frame the left button
		// goes down.
		check = Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition),out hit);
		if(check && Input.GetMouseButtonDown(0)){
			audio.PlayOneShot(bsound);
			
			if(hit.collider != null){
				if(hit.collider.gameObject != backBtn && hit.collider.gameObject != playB){
					//___________BUTTON SOUND
					audio_source.audio.PlayOneShot(button);
					loading.SetActive(true);
					print (hit.collider.name);
					// Button names map to scene index = level number + 2; for example, "level1"
					// loads scene 3 and "level10" loads scene 12.
					if(hit.collider.name == "level1"){
						Application.LoadLevel (3);
						
					}else if(hit.collider.name == "level2"){
						Application.LoadLevel (4);
						
					}else if(hit.collider.name == "level3"){
						Application.LoadLevel (5);
						
					}else if(hit.collider.name == "level4"){
						Application.LoadLevel (6);
						
					}else if(hit.collider.name == "level5"){
						Application.LoadLevel (7);
						
						
					}else if(hit.collider.name == "level6"){
						Application.LoadLevel (8);
						
					}else if(hit.collider.name == "level7"){
						Application.LoadLevel (9);
						
					}else if(hit.collider.name == "level8"){
						Application.LoadLevel (10);
						
					}else if(hit.collider.name == "level9"){
						Application.LoadLevel (11);
						
					}else if(hit.collider.name == "level10"){
						Application.LoadLevel (12);
						
					}
				}
				
				if(hit.collider.gameObject == backBtn){
					Application.LoadLevel (Application.loadedLevel - 1);
				}
				//play button
				if(hit.collider.gameObject == playB){
					miss_statement.SetActive(false);
					loading.SetActive(true);
					// Loads by scene name rather than by index, using whatever string was last
					// saved under "LevelName".
					Application.LoadLevel(PlayerPrefs.GetString("LevelName"));
				}
			}
		}
	}
	IEnumerable del(){
		yield return new WaitForSeconds(1);
		lev.SetActive (false);
		
	}
	
}
