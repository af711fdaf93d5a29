using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class DeliveryTests {
	[Fact]
	public void TheExamplePlaysLevelOneThroughToSuccess() {
		PlayerPrefs.DeleteAll();
		Program.Main();
		Assert.Equal(3, Application.loadedLevel);
		Assert.True(GameObject.Find("success").activeSelf);
		Assert.Equal("$100", GameObject.Find("points").GetComponent<TextMesh>().text);
		Assert.Equal(100, PlayerPrefs.GetInt("points"));
		Assert.Equal(2, PlayerPrefs.GetInt("LevelOpen"));
	}
}
