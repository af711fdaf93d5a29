using UnityEngine;

/// <summary>
/// Counts the seconds spent in a level and opens the time's up dialog once the scene's limit is
/// passed.
/// </summary>
public class TimeController : MonoBehaviour {
	public static bool isGamePaused;
	public static bool isTimeOver;
	// Seconds allowed for each scene index: the menus 0 to 2 have none, then 120 for scene 3 and
	// 30 more for each scene after it.
	public static int[] timeToCompleteLevels = {0,0,0,120,150,180,210,240,270,300,330,360,390};
	public static float timeToCompleteLevel;

	void Start () {
		timeToCompleteLevel = 0;
		isTimeOver = false;
	}

	void Update () {
		if(!isGamePaused && !isTimeOver){
			timeToCompleteLevel += Time.deltaTime;
			if(timeToCompleteLevel > timeToCompleteLevels[Application.loadedLevel]){
				GetComponent<GameDialogs>().Dia_TimesUp();
			}
		}
	}
}
