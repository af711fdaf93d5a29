/*
 * Gives the test classes a common base and shared helpers. The engine, prefs and ad recorders are
 * static, so the assembly runs tests one at a time and the constructor restores each of them
 * before every test.
 */
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts on an empty scene with the engine's and the services' state reset.</summary>
public abstract class HostTest {
	protected HostTest() {
		Scene.Load(0);
		PlayerPrefs.DeleteAll();
		Time.timeScale = 1;
		Application.platform = RuntimePlatform.WindowsPlayer;
		Application.openedURLs.Clear();
		Application.quitAsked = false;
		AndroidJavaObject.calls.Clear();
		Input.SetAxis("Horizontal", 0);
		MoPubAds.loaded.Clear();
		MoPubAds.shown.Clear();
		MoPubAds.bannerShown = false;
		mainmenu.isBackToMainMenu = false;
	}

	protected static Vector3 Forward(GameObject go) { return go.transform.rotation * new Vector3(0, 0, 1); }

	/// <summary>
	/// Compares each axis to two decimal places, so an expected 0.866 matches a computed cos 30°.
	/// </summary>
	protected static void AssertNear(Vector3 expected, Vector3 actual) {
		Assert.Equal(expected.x, actual.x, 2);
		Assert.Equal(expected.y, actual.y, 2);
		Assert.Equal(expected.z, actual.z, 2);
	}
}
