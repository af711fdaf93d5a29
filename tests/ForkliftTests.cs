/*
 * Builds the forklift level by hand over scene 9 and drives its five box trips with trigger
 * entries and timed runs. Forklift() wires the components and hides everything that only appears
 * later. It then runs one frame so the behaviours start on that layout. Each trip enters parking1
 * to pick up a box, waits 1.6 s, enters parking2 to load it onto the truck, and waits again. The
 * fifth load hands over to the tractor stage.
 */
using UnityEngine;
using Xunit;

public class ForkliftTests : HostTest {
	/// <summary>The forklift level: five boxes in the yard, the truck to load, the tractor waiting.</summary>
	static Scene Forklift() {
		Scene.Load(9);
		Scene s = new Scene();
		s.MainCamera();
		// The follow camera's tar1 sits at (5,5,5), so the final assert can tell that the tractor
		// stage moved the camera there.
		s.Add<CameraFollow>("MainCamera").tar1.position = new Vector3(5, 5, 5);
		s["forklifter"].AddComponent<Rigidbody>();
		s.Add<ForkLifterTargetDetection>("forklifter");
		s["tractor"].AddComponent<Rigidbody>().isKinematic = true;
		s["parkingRef1"].transform.position = new Vector3(10, 0, 3);
		s["prakingRef2"].transform.position = new Vector3(-10, 0, 7);
		s["arrow"].AddComponent<TargetPod>().target = s["parking1"].transform;
		s["arrow"].AddComponent<TargetPod1>().target = s["parking2"].transform;
		s["arrow"].GetComponent<TargetPod1>().enabled = false;
		// These are all inactive before the first frame, so every later assert that finds one
		// active shows that the level's own code turned it on.
		string hidden = "childBox parking2 prakingRef2 truckBox1 truckBox2 truckBox3 truckBox4 truckBox5 tractor parking3 btn1 btn2 lives";
		foreach (string name in hidden.Split(' ')) s[name].SetActive(false);
		Engine.Frame();
		return s;
	}

	[Fact]
	public void FiveTripsLoadTheTruckThenTheTractorStageStarts() {
		Scene s = Forklift();
		Transform forklift = s["forklifter"].transform;
		for (int trip = 1; trip <= 5; trip++) {
			s.Enter("forklifter", "parking1");
			// Entering parking1 snaps the forklift onto parkingRef1, which was placed at (10,0,3)
			// above.
			Assert.Equal(10, forklift.position.x);
			Assert.Equal(3, forklift.position.z);
			Assert.True(s["forklifter"].GetComponent<Rigidbody>().isKinematic);
			Assert.False(s["arrow"].activeSelf || s["parking1"].activeSelf);
			// 1.6 s passes the pick-up delay, after which the carried box, the drop zone and the
			// arrow appear.
			Engine.Run(1.6f);
			Assert.True(s["childBox"].activeSelf && s["parking2"].activeSelf && s["arrow"].activeSelf);
			Assert.False(s["box" + trip].activeSelf);
			if (trip < 5) Assert.True(s["box" + (trip + 1)].activeSelf);
			Assert.True(s["arrow"].GetComponent<TargetPod1>().enabled);
			Assert.False(s["forklifter"].GetComponent<Rigidbody>().isKinematic);

			s.Enter("forklifter", "parking2");
			Assert.Equal(-10, forklift.position.x);
			Assert.False(s["arrow"].GetComponent<TargetPod1>().enabled);
			Engine.Run(1.6f);
			Assert.False(s["childBox"].activeSelf);
			Assert.True(s["truckBox" + trip].activeSelf);
			Assert.True(s["parking1"].activeSelf && s["arrow"].GetComponent<TargetPod>().enabled);
			// Only the fifth load brings out the tractor, so the trip count must reach 5.
			Assert.Equal(trip == 5, s["tractor"].activeSelf);
		}
		Assert.False(s["tractor"].GetComponent<Rigidbody>().isKinematic);
		Assert.True(s["parking3"].activeSelf && s["btn1"].activeSelf && s["btn2"].activeSelf && s["lives"].activeSelf);
		Assert.False(s["forklifter"].activeSelf || s["dummy"].activeSelf);
		Assert.Equal(new Vector3(5, 5, 5), s["MainCamera"].transform.position);

		// A new build starts again from box1, so the trip count does not carry over from the
		// finished run.
		s = Forklift();
		s.Enter("forklifter", "parking1");
		Engine.Run(1.6f);
		Assert.False(s["box1"].activeSelf);
	}
}
