using UnityEngine;
/// <summary>
/// Button handlers for the main menu.
/// </summary>
public class MainButtons : MonoBehaviour {
	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
	}
	//________________PLAY BUTTON
	public void Btn_Play(){
		
	}
}
