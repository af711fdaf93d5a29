/*
 * Checks the small standalone behaviours one at a time. Each test builds only the objects that
 * behaviour looks up by name, then runs frames or timed spans and compares position, facing,
 * rotation, material colours, play counts or visibility. Rates are shown by one timed run, such as
 * 5 units in 1 s or 90° in 5 s.
 */
using UnityEngine;
using Xunit;

public class SmallBehaviourTests : HostTest {
	[Fact]
	public void MapDotKeepsItsHeightOverTheTarget() {
		Scene s = new Scene();
		s.Add<mapDotFollow>("dot").transform.position = new Vector3(0, 50, 0);
		s["target"].transform.position = new Vector3(3, 1, 4);
		s["target"].transform.Rotate(0, 30, 0);
		Engine.Frame();
		// The dot takes the target's x and z and keeps its own height of 50.
		Assert.Equal(new Vector3(3, 50, 4), s["dot"].transform.position);
		Assert.Equal(s["target"].transform.rotation, s["dot"].transform.rotation);
	}

	[Fact]
	public void MovemwntHeadsForItsTargetAtFiveUnitsASecond() {
		Scene s = new Scene();
		s.Add<movemwnt>("mover");
		s["Target"].transform.position = new Vector3(10, 0, 0);
		Engine.Run(1);
		// At 5 units a second it is halfway to the target at x 10 after 1 s, facing +x.
		AssertNear(new Vector3(5, 0, 0), s["mover"].transform.position);
		AssertNear(new Vector3(1, 0, 0), Forward(s["mover"]));
	}

	[Fact]
	public void ExcavatorTurnsEighteenDegreesASecond() {
		GameObject excavator = new GameObject("excavator");
		excavator.AddComponent<rotationexcavator>();
		Engine.Run(5);
		// 18° a second for 5 s is 90°, which turns forward from +z to +x.
		AssertNear(new Vector3(1, 0, 0), Forward(excavator));
	}

	[Fact]
	public void TyresTurnEachFrameExceptWhileTheBrakeIsHeld() {
		new GameObject("car").AddComponent<CarController>();
		GameObject tyre = new GameObject("tyre");
		tyre.AddComponent<tyrerotate>();
		Input.HoldKey(KeyCode.Space, true);
		Engine.Run(1);
		// Holding Space sets CarController.apply_brakes, and the tyre does not turn at all.
		Assert.True(CarController.apply_brakes);
		Assert.Equal(Quaternion.identity, tyre.transform.rotation);
		Input.HoldKey(KeyCode.Space, false);
		Engine.Run(0.9f);
		// After the brake is released, 0.9 s of turning leaves the tyre's forward pointing along
		// -z.
		AssertNear(new Vector3(0, 0, -1), Forward(tyre));
	}

	[Fact]
	public void SStartsItsSoundOnceAndKeepsItPlaying() {
		GameObject speaker = new GameObject("speaker");
		speaker.AddComponent<AudioSource>();
		speaker.AddComponent<s>();
		Engine.Run(0.1f);
		// Over several frames Play is called only once.
		Assert.Equal(1, speaker.GetComponent<AudioSource>().plays);
	}

	[Theory]
	[InlineData(false)]
	[InlineData(true)]
	public void ShiftCachesTheMaterialsAndTintsTheFifthBySelection(bool selected) {
		excavatorselectionscript.selection = selected;
		Scene s = new Scene();
		shift script = s.Add<shift>("excavator");
		Renderer body = s["t"].AddComponent<Renderer>();
		body.materials = new Material[12];
		for (int i = 0; i < 12; i++) body.materials[i] = new Material();
		Engine.Frame();
		// The first eleven materials, indices 0 to 10, are cached out of the twelve.
		Assert.Equal(body.materials[..11], script.materials);
		// The fifth material, index 4, is red when selection is set and blue otherwise.
		Assert.Equal(selected ? Color.red : Color.blue, body.materials[4].color);
	}

	[Fact]
	public void SpriteRendererShowsTheQuadHidesItThenShowsItAgain() {
		new GameObject("Quad");
		new GameObject("sprites").AddComponent<spriteRenderer>();
		// The Quad is looked up after the first frame, while it is still active.
		Engine.Frame();
		GameObject quad = GameObject.Find("Quad");
		Engine.Run(3.1f);
		// By 3.1 s the Quad is hidden.
		Assert.False(quad.activeSelf);
		Engine.Run(3);
		// Three seconds later it is shown again.
		Assert.True(quad.activeSelf);
	}
}
