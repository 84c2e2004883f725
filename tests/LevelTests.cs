using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LevelTests : Play {
	[Fact]
	public void CrashWithoutCheckpointShowsTheFailPageAtOnce () {
		Level (2);
		string printed = Printed (() => Enter ("FallZone"));
		Assert.True (Shown ("failpage"));
		Assert.False (Shown ("instantpage"));
		Assert.Contains ("sound: fail", printed);
		Click ("Fail", "OnReplayClick");
		Assert.Equal ("Menu", Scene);
		Assert.True (Shown ("LevelSelection"));
	}

	[Fact]
	public void CrashAfterCheckpointCountsDownAndResumesThere () {
		Level (2);
		Enter ("CheckPoint1");
		Enter ("FallZone");
		Assert.True (Shown ("instantpage"));
		Assert.Contains ("Ad: interstitial shown", Printed (() => Wait (1)));
		Assert.Equal ("04", Get ("closetimer").GetComponent<Text> ().text);
		Wait (4);
		Assert.Equal ("00", Get ("closetimer").GetComponent<Text> ().text);
		Assert.True (Shown ("failpage"));

		Click ("Fail", "ResumeOnVidFailClick");
		Assert.Equal ("Level 2", Scene);
		Assert.False (Shown ("Fail"));
		Assert.Equal (Get ("CheckPoint1").transform.position, Get ("Car_25").transform.position);
		Enter ("FallZone");
		Assert.True (Shown ("instantpage"));
		Click ("Fail", "OnCloseIns");
		Assert.True (Shown ("failpage"));
		Click ("Fail", "OnHomeClick");
		Assert.True (Shown ("Menu"));
	}

	[Fact]
	public void FinishPaysUnlocksTheNextLevelAndStopsAtTheLast () {
		Level (2);
		Enter ("Finish");
		Assert.True (Shown ("Complete"));
		Assert.Equal (110, GameManager.SavedCoins);
		Assert.Equal ("1010000000000000000000000", PlayerPrefs.GetString ("BMXRACERLEVELLOCKS"));
		Assert.Contains ("Ad: interstitial shown", Printed (() => Wait (1)));
		Enter ("FallZone");
		Assert.False (Shown ("Fail"));
		Click ("Complete", "OnReplayClick");
		Assert.Equal ("Level 2", Scene);
		Enter ("Finish");
		Click ("Complete", "OnNextClick");
		Assert.True (Shown ("LevelSelection"));

		Level (25);
		Enter ("Finish");
		Assert.False (Shown ("nxt"));
		Assert.Equal (25, GameManager.selectedlevel);
		Click ("Complete", "OnHomeClick");
		Assert.True (Shown ("Menu"));
	}
}
