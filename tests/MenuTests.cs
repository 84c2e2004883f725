using UnityEngine;
using UnityEngine.UI;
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

	[Fact]
	public void SettingsPageMutesLikeTheMenuAndGoesBack () {
		Load ("Menu");
		Click ("Menu", "OnSettingClick");
		Assert.True (Shown ("Setting"));
		Assert.False (Shown ("Menu"));
		Click ("Setting", "On_Click");
		Assert.Equal (0, AudioListener.volume);
		Assert.True (Shown ("Setting/OffBtn"));
		Assert.False (Shown ("Setting/OnBtn"));
		Click ("Setting", "Off_Click");
		Assert.Equal (1, AudioListener.volume);
		Assert.True (Shown ("Setting/OnBtn"));
		Click ("Setting", "OnBackClick");
		Assert.True (Shown ("Menu"));
		Assert.False (Shown ("Setting"));
	}

	[Fact]
	public void LevelListShowsCoinsAndPlaysTheClick () {
		PlayerPrefs.SetString ("BMXRACERLEVELLOCKS", "1111111111111111111111111");
		Load ("Menu");
		string printed = Printed (() => { Click ("Menu", "OnPlayClick"); Wait (1); });
		Assert.True (Shown ("LevelSelection"));
		Assert.Contains ("sound: click", printed);
		Assert.Equal ("10", Get ("LevelSelection/coins").GetComponent<Text> ().text);
		Assert.False (Get ("unlockbtn").GetComponent<Button> ().interactable);
		Click ("LevelSelection", "OnBackClick");
		Assert.True (Shown ("Menu"));
	}

	[Fact]
	public void FirstLevelPickPassesThroughHelpAndLaterOnesDoNot () {
		Level (1);
		Enter ("CheckPoint1");
		Load ("Menu");
		Click ("Menu", "OnPlayClick");
		Wait (1);
		Click ("LevelSelection", "OnIconClick", 3);
		Assert.True (Shown ("Loading"));
		Wait (1.5f);
		Assert.Equal ("Help", Scene);
		var img = Get ("HelpImage").GetComponent<Image> ();
		Assert.True (img.color.a > 0.3f);
		Wait (0.45f);
		float risen = img.color.a;
		Assert.True (risen > 0.85f);
		Wait (0.5f);
		Assert.True (img.color.a < risen - 0.2f);
		Wait (1);
		Assert.Equal ("Level 3", Scene);
		Assert.Equal (-1, CheckPointController.obj.TriggeredIndex ());

		Load ("Menu");
		Click ("Menu", "OnPlayClick");
		Wait (1);
		Click ("LevelSelection", "OnIconClick", 4);
		Wait (1);
		Assert.Equal ("Level 4", Scene);
	}
}
