/*
 * Plays Level 2, and once Level 25, through its crash, checkpoint, pause, finish and set-piece
 * paths, feeding trigger entries and clicks as the host would and advancing the virtual clock with
 * Wait. Each test checks the visible pages, the active scene, saved prefs and coins, object
 * positions and the printed sounds and ad notices.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LevelTests : Play {
	[Fact]
	public void CrashWithoutCheckpointShowsTheFailPageAtOnce () {
		Level (2);
		// Without a checkpoint the crash skips the countdown page and goes straight to the fail
		// page with its sound.
		string printed = Printed (() => Enter ("FallZone"));
		Assert.True (Shown ("failpage"));
		Assert.False (Shown ("instantpage"));
		Assert.Contains ("sound: fail", printed);
		Click ("Fail", "OnReplayClick");
		// Replay from the fail page leaves the level for the Menu scene, opened on level
		// selection.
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
		// The countdown shows two digits: 04 one second in and 00 five seconds in, when the fail
		// page takes over.
		Assert.Equal ("04", Get ("closetimer").GetComponent<Text> ().text);
		Wait (4);
		Assert.Equal ("00", Get ("closetimer").GetComponent<Text> ().text);
		Assert.True (Shown ("failpage"));

		Click ("Fail", "ResumeOnVidFailClick");
		Assert.Equal ("Level 2", Scene);
		Assert.False (Shown ("Fail"));
		// Resuming keeps the scene and puts the bike back on the last checkpoint.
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
		// Finishing level 2 sets the third character, the one for level 3; the second character
		// stays 0.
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

	[Fact]
	public void RideRaisesTheCheckpointEffectBreaksTheCraneAndFliesThePlane () {
		Level (2);
		var glow = Get ("Effect0/Glow");
		float y = glow.transform.position.y;
		Enter ("CheckPoint0");
		Assert.Equal (0, CheckPointController.obj.TriggeredIndex ());
		Wait (1.5f);
		// The glow has risen 5 units 1.5 s after the entry, and the effect is gone by 3.5 s.
		Assert.Equal (y + 5, glow.transform.position.y, 3);
		Wait (2);
		Assert.False (Shown ("Effect0"));

		Enter ("BreakZone");
		Assert.False (Shown ("Rope"));
		Assert.NotNull (Get ("Piece1").GetComponent<Rigidbody> ());
		Wait (7);
		Assert.Null (Get ("Piece1"));
		Assert.Null (Get ("Piece2"));

		var plane = Get ("Plane").transform;
		Enter ("PlaneZone");
		Wait (2);
		Assert.NotEqual (Get ("Point0").transform.position, plane.position);
		Wait (4);
		Assert.Equal (Get ("Point2").transform.position, plane.position);
	}

	[Fact]
	public void PauseStopsTimeUntilContinueAndReplayForgetsTheCheckpoint () {
		Level (2);
		Enter ("CheckPoint1");
		Click ("UIManager", "OnPauseBtnClick");
		Assert.Equal (0, Time.timeScale);
		Assert.True (Shown ("Pause"));
		// With timeScale 0 the scaled clock stands still, so four paused seconds leave the effect
		// shown; it goes only after play resumes.
		Wait (4);
		Assert.True (Shown ("Effect1"));
		Assert.Contains ("sound: music", Printed (() => Click ("Pause", "OnContinueClick")));
		Assert.False (Shown ("Pause"));
		Wait (3);
		Assert.False (Shown ("Effect1"));
		Click ("UIManager", "OnPauseBtnClick");
		Click ("Pause", "OnReplayClick");
		Assert.Equal ("Level 2", Scene);
		Assert.Equal (1, Time.timeScale);
		// Replay resets the time scale and forgets the checkpoint: TriggeredIndex is -1 again.
		Assert.Equal (-1, CheckPointController.obj.TriggeredIndex ());
		Click ("UIManager", "OnPauseBtnClick");
		Click ("Pause", "OnHomeClick");
		Assert.True (Shown ("Menu"));
	}

	[Fact]
	public void OnlyTheFirstEntryOfACheckpointCountsAndAReloadStandsThere () {
		Level (2);
		Enter ("CheckPoint2");
		Enter ("CheckPoint1");
		Enter ("CheckPoint2");
		// Entries go 2, 1, 2: the second entry of CheckPoint2 is ignored, so the index stays 1.
		Assert.Equal (1, CheckPointController.obj.TriggeredIndex ());
		Level (2);
		// Loading the level again, without replay, starts the bike at CheckPoint1's position and
		// angles.
		Assert.Equal (Get ("CheckPoint1").transform.position, Get ("Car_25").transform.position);
		Assert.Equal (Get ("CheckPoint1").transform.eulerAngles, Get ("Car_25").transform.eulerAngles);
	}

	[Fact]
	public void PauseIsRefusedOnTheFailPageAndALoadRequestIsUsedOnce () {
		Level (2);
		Enter ("FallZone");
		Click ("UIManager", "OnPauseBtnClick");
		Assert.Equal (1, Time.timeScale);
		Assert.False (Shown ("Pause"));
		Click ("Fail", "OnReplayClick");
		Assert.True (Shown ("LevelSelection"));
		Load ("Menu");
		Assert.True (Shown ("Menu"));
		// The level selection request from the fail page is used by one Menu load; the next load
		// opens the plain menu.
		Assert.False (Shown ("LevelSelection"));
	}

	[Fact]
	public void SetUnlockLevelSetsOnlyItsOwnCharacter () {
		Level (2);
		var complete = Get ("Complete").GetComponent<Complete> ();
		complete.SetUnlockLevel (5);
		Assert.Equal ("1000100000000000000000000", PlayerPrefs.GetString ("BMXRACERLEVELLOCKS"));
		complete.SetUnlockLevel (26);
		// Level 26 is past the 25-character string, so nothing changes.
		Assert.Equal ("1000100000000000000000000", PlayerPrefs.GetString ("BMXRACERLEVELLOCKS"));
	}

	[Fact]
	public void CraneArmSwingsBothWaysAndBreaksOnce () {
		Level (2);
		var arm = Get ("Arm").transform;
		float low = 0, high = 0;
		for (int i = 0; i < 100; i++) {
			Wait (Host.Step);
			low = System.Math.Min (low, arm.localEulerAngles.z);
			high = System.Math.Max (high, arm.localEulerAngles.z);
		}
		Assert.Equal (-5, low, 1);
		Assert.Equal (5, high, 1);
		Enter ("BreakZone");
		Wait (4);
		Enter ("BreakZone");
		Wait (3.1f);
		// Piece1 is gone 7.1 s after the first entry, so the second entry does not keep it alive
		// any longer.
		Assert.Null (Get ("Piece1"));
	}
}
