/*
 * Runs the example program from start to end and checks that it finishes scene 3 in success, with
 * $100 and LevelOpen 2.
 */
using UnityEngine;
using Xunit;

public class DeliveryTests : HostTest {
	[Fact]
	public void TheExamplePlaysLevelOneThroughToSuccess() {
		Program.Main();
		Assert.Equal(3, Application.loadedLevel);
		Assert.True(GameObject.Find("success").activeSelf);
		Assert.Equal("$100", GameObject.Find("points").GetComponent<TextMesh>().text);
		Assert.Equal(2, PlayerPrefs.GetInt("LevelOpen"));
	}
}
