using UnityEngine;
using Xunit;

public class MenuTests : Play {
	[Fact]
	public void StartShowsTheMenuWithMusicAndGrowsAnOldSave () {
		PlayerPrefs.SetString ("BMXRACERLEVELLOCKS", "11100000000000000000");
		string printed = Printed (() => Load ("Menu"));
		Assert.True (UIManager.Instance.Menu.activeSelf);
		Assert.Contains ("sound: music", printed);
		Assert.Equal (10, GameManager.SavedCoins);
		Assert.Equal ("1110000000000000000000000", PlayerPrefs.GetString ("BMXRACERLEVELLOCKS"));
	}
}
