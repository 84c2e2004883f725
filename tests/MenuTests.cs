/*
 * Loads the Menu scene and drives its pages, shop, settings, level list and save migration through
 * clicks, key presses and frames of the virtual clock. Saved state goes in through PlayerPrefs
 * before a load and is read back after it, while printed output shows sounds and ad notices.
 */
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
		// An old 20-level lock string is padded with 0 to 25 levels, and the purchase flag, absent
		// before, is written as false.
		Assert.Equal ("1110000000000000000000000", PlayerPrefs.GetString ("BMXRACERLEVELLOCKS"));
		Assert.Equal ("false", PlayerPrefs.GetString (StoreManager.freeResumesPurchased));
	}

	[Fact]
	public void SaveMigrationRunsOnceAndKeepsWhatIsThere () {
		PlayerPrefs.SetString ("VideosUnlocks", "bcdefghijklmnopqrstu");
		PlayerPrefs.SetString ("BMXRACERLEVELLOCKS", "11000000000000000000");
		PlayerPrefs.SetString (StoreManager.freeResumesPurchased, "true");
		Load ("Menu");
		// The video counters are padded with v to 25, while a purchase flag already set stays
		// true.
		Assert.Equal ("bcdefghijklmnopqrstuvvvvv", PlayerPrefs.GetString ("VideosUnlocks"));
		Assert.Equal ("true", PlayerPrefs.GetString (StoreManager.freeResumesPurchased));
		PlayerPrefs.SetString ("BMXRACERLEVELLOCKS", "11000000000000000000");
		Load ("Menu");
		// The second load leaves a 20-character lock string as it is, so the padding happens only
		// once until prefs are wiped.
		Assert.Equal ("11000000000000000000", PlayerPrefs.GetString ("BMXRACERLEVELLOCKS"));

		PlayerPrefs.DeleteAll ();
		PlayerPrefs.SetString ("BMXRACERLEVELLOCKS", "1100000000000000000000001");
		Load ("Menu");
		// After DeleteAll, a string that already has 25 characters, with its last level set, comes
		// through unchanged.
		Assert.Equal ("1100000000000000000000001", PlayerPrefs.GetString ("BMXRACERLEVELLOCKS"));
	}

	[Fact]
	public void MenuSoundButtonsMuteAndUnmute () {
		Load ("Menu");
		SoundButtonsMuteAndUnmute ("Menu");
	}

	/// <summary>
	/// Shared by the menu and settings pages: On_Click mutes and swaps in the off button, and
	/// Off_Click restores volume 1 and the on button.
	/// </summary>
	static void SoundButtonsMuteAndUnmute (string page) {
		Click (page, "On_Click");
		Assert.Equal (0, AudioListener.volume);
		Assert.True (Shown (page + "/OffBtn"));
		Assert.False (Shown (page + "/OnBtn"));
		Click (page, "Off_Click");
		Assert.Equal (1, AudioListener.volume);
		Assert.True (Shown (page + "/OnBtn"));
		Assert.False (Shown (page + "/OffBtn"));
	}

	[Fact]
	public void ShopReturnsToThePageItCameFrom () {
		Load ("Menu");
		Click ("Menu", "OnShopClick");
		Assert.True (Shown ("ShopUI"));
		Assert.False (Shown ("Menu"));
		Click ("ShopUI", "OnBackClick");
		Assert.True (Shown ("Menu"));
		Click ("Menu", "OnPlayClick");
		Wait (1);
		Click ("LevelSelection", "OnCoinsClick");
		Assert.True (Shown ("ShopUI"));
		Click ("ShopUI", "OnBackClick");
		// Back from the shop returns to whichever page opened it: the menu, the level list, or the
		// menu again when the scene was loaded with the shop as its external page.
		Assert.True (Shown ("LevelSelection"));
		Assert.False (Shown ("ShopUI"));

		UIManager.Externalload = UIManager.DefaultPage.Shop;
		Load ("Menu");
		Click ("ShopUI", "OnBackClick");
		Assert.True (Shown ("Menu"));
	}

	[Fact]
	public void SoldOutPacksTurnOffOnlyTheirOwn () {
		string all = "1111111111111111111111111", some = "1100000000000000000000000";
		foreach (var (bikes, levels, bikeOn, levelOn, bothOn) in new[] {
			("11111", some, false, true, true), ("11000", all, true, false, true), ("11111", all, false, false, false) }) {
			PlayerPrefs.SetString ("BMXBIKEUNLOCKERSKEY", bikes);
			PlayerPrefs.SetString ("BMXRACERLEVELLOCKS", levels);
			Load ("Menu");
			Click ("Menu", "OnShopClick");
			Assert.Equal (bikeOn, Get ("icn2").GetComponent<Button> ().interactable);
			Assert.Equal (levelOn, Get ("icn3").GetComponent<Button> ().interactable);
			Assert.Equal (bothOn, Get ("icn4").GetComponent<Button> ().interactable);
		}
	}

	[Fact]
	public void VideoUnlockCountsOncePerLevelClickAndStopsAtA () {
		PlayerPrefs.SetString ("VideosUnlocks", "acdefghijklmnopqrstuvvvvv");
		Load ("Menu");
		Click ("Menu", "OnPlayClick");
		Wait (1);
		// A reward video before any video click leaves the counters alone.
		Click ("AdMobManager", "showRewardVideo");
		Assert.Equal ("acdefghijklmnopqrstuvvvvv", PlayerPrefs.GetString ("VideosUnlocks"));
		Click ("LevelSelection", "OnVidClick", 2);
		Click ("AdMobManager", "showRewardVideo");
		Click ("AdMobManager", "showRewardVideo");
		// Clicking level 2's video lowers its letter from c to b once, even though two videos
		// finish.
		Assert.Equal ("abdefghijklmnopqrstuvvvvv", PlayerPrefs.GetString ("VideosUnlocks"));
		Click ("LevelSelection", "OnVidClick", 1);
		Click ("AdMobManager", "showRewardVideo");
		// Level 1's letter is already a, so a further video leaves it there.
		Assert.Equal ("abdefghijklmnopqrstuvvvvv", PlayerPrefs.GetString ("VideosUnlocks"));
	}

	[Fact]
	public void EscapeShowsThePromoOnlyOnTheMenu () {
		Load ("Menu");
		Assert.Contains ("Ad: promo shown", Printed (() => { Host.Press (KeyCode.Escape); Wait (Host.Step); }));
		Click ("Menu", "OnPlayClick");
		Wait (1);
		// After leaving the menu page for the level list, Escape shows no promo.
		Assert.DoesNotContain ("promo", Printed (() => { Host.Press (KeyCode.Escape); Wait (Host.Step); }));
	}

	[Fact]
	public void SettingsPageMutesLikeTheMenuAndGoesBack () {
		Load ("Menu");
		Click ("Menu", "OnSettingClick");
		Assert.True (Shown ("Setting"));
		Assert.False (Shown ("Menu"));
		SoundButtonsMuteAndUnmute ("Setting");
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
		// With every level unlocked, the unlock button is not interactable.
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
		// In the help scene the image fades in, passing 0.85 alpha within 0.45 s, then loses more
		// than 0.2 in the next half second, and Level 3 follows a second later.
		var img = Get ("HelpImage").GetComponent<Image> ();
		Assert.True (img.color.a > 0.3f);
		Wait (0.45f);
		float risen = img.color.a;
		Assert.True (risen > 0.85f);
		Wait (0.5f);
		Assert.True (img.color.a < risen - 0.2f);
		Wait (1);
		Assert.Equal ("Level 3", Scene);
		// The checkpoint taken in Level 1 does not carry into Level 3.
		Assert.Equal (-1, CheckPointController.obj.TriggeredIndex ());

		Load ("Menu");
		Click ("Menu", "OnPlayClick");
		Wait (1);
		Click ("LevelSelection", "OnIconClick", 4);
		Wait (1);
		// The second pick reaches Level 4 within a second, with no help scene in between.
		Assert.Equal ("Level 4", Scene);
	}
}
