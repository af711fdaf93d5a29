// The example: the host's part in a level-1 play-through. It builds the level menu, taps level1,
// builds scene 3 once the game has loaded it, and plays the delivery through. Lines starting with
// "==" are the example's; the others are the game's own log.
using System;
using UnityEngine;

public static class Program {
	public static void Main() {
		Scene.Load(2);
		Scene menu = Scene.LevelMenu();
		Engine.Frame();
		menu.Tap("level1");
		Console.WriteLine("== Level menu: level1 tapped, scene " + Application.loadedLevel + " loaded");

		Scene level = Scene.Delivery();
		Engine.Run(9);
		Console.WriteLine("== Intro over: mission shown " + level["mission"].activeSelf + ", controls shown " + level["controls"].activeSelf);
		GameDialogs dialogs = level["MainCamera"].GetComponent<GameDialogs>();
		dialogs.Btn_Play();
		Engine.Frame();
		Console.WriteLine("== Btn_Play: mission shown " + level["mission"].activeSelf + ", controls shown " + level["controls"].activeSelf);

		level.Enter("Player", "waitingcustomerhurdle");
		Engine.Frame();
		Console.WriteLine("== Customer trigger: waiting customer shown " + level["waitingCustomerSprite"].activeSelf);
		level.Enter("Player", "destination1");
		Engine.Frame();
		Console.WriteLine("== Destination1: points " + level["points"].GetComponent<TextMesh>().text + ", tap to deliver shown " + level["tapToDeliverSprite"].activeSelf);

		dialogs.Btn_TapToSell();
		Engine.Run(2.1f);
		Console.WriteLine("== Btn_TapToSell, 2 s later: success shown " + level["success"].activeSelf + ", time left " +
			level["time"].GetComponent<TextMesh>().text + ", points " + level["points"].GetComponent<TextMesh>().text +
			", LevelOpen " + PlayerPrefs.GetInt("LevelOpen"));
	}
}
