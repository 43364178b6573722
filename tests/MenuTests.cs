/*
 * Drives the menu scene through the example host's commands. Each test checks what the last frame
 * drew, the recorded events and the saved settings. Each test begins from the state SceneTest
 * resets and calls Start before its commands.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests : SceneTest
{
	[Fact]
	public void Start_ResetsTimeScale_FillsSavedNames_PlaysMusic()
	{
		// timeScale is zeroed first, so the assert below passes only if Start sets it back to one.
		Time.timeScale = 0f;
		PlayerPrefs.SetString("p1n", "Ann");
		PlayerPrefs.SetString("p2n", "Bob");
		Start();
		Assert.Equal(1f, Time.timeScale);
		Assert.Equal("Bob", Global.name2);
		Assert.Contains("play bg_music, looped", Host.events);
		// Drew finds the field by its style name, tbox1, and its text is expected to be the saved
		// first name.
		Run("click tp");
		Assert.Equal("Ann", Drew("tbox1").text);
	}

	[Fact]
	public void Start_WithMusicSwitchedOff_PlaysNothing()
	{
		PlayerPrefs.SetInt("music", 1);
		Start();
		// Menu cleared the events, so an empty list means neither Start nor the first frame played
		// anything.
		Assert.Empty(Host.events);
		Assert.NotNull(Drew("music_off"));
	}

	[Fact]
	public void Help_OpensAndCloses()
	{
		Start();
		Run("click help");
		Assert.NotNull(Drew("help_bg"));
		Assert.Equal(1, PlayerPrefs.GetInt("ShowUnityAd"));
		Run("click close");
		Assert.NotNull(Drew("tp"));
	}

	[Fact]
	public void MusicSwitch_StopsAndRestartsMusic()
	{
		Start();
		Run("click music_on");
		Assert.Equal(1, PlayerPrefs.GetInt("music"));
		Assert.Contains("stop bg_music", Host.events);
		Run("click music_off");
		Assert.Equal(0, PlayerPrefs.GetInt("music"));
		Assert.Equal(2, Host.events.Count(e => e == "play bg_music, looped"));
	}

	[Fact]
	public void SoundSwitch_MutesEveryClick()
	{
		Start();
		Run("click sound_on");
		Assert.Equal(1, PlayerPrefs.GetInt("sound"));
		// None of these clicks, nor the dialog that Escape opens, may make a sound while the
		// switch is off.
		Run("click help", "click close", "key Escape", "click no", "click sound_off");
		Assert.DoesNotContain("one shot click_sound", Host.events);
		Assert.Equal(0, PlayerPrefs.GetInt("sound"));
		Run("click tp");
		Assert.Contains("one shot click_sound", Host.events);
	}

	[Fact]
	public void Escape_GoesBackOneScreen()
	{
		Start();
		for (int i = 0; i < 6; i++)
		{
			Run("key Escape");
			Assert.NotNull(Drew("quit_bg"));
			Run("click no");
		}
		Run("click help", "key Escape");
		Assert.NotNull(Drew("tp"));
		Run("click tp", "type Ann", "click next", "click bel", "type Bob", "click next", "click sco", "wait 1");
		// Back from a computer game, mode is 1.
		Global.mode = 1;
		Run("key Escape", "click chi");
		Assert.True(Drew("vs_tex").rect.y < 0);
		Run("key Escape", "key Escape", "key Escape", "key Escape");
		Assert.NotNull(Drew("tbox1"));
		Run("key Escape");
		Assert.NotNull(Drew("tp"));
		Run("key Escape");
		Assert.NotNull(Drew("quit_bg"));
	}

	[Fact]
	public void QuitDialog_OpensTheShownPromotion_ReturnsAndQuits()
	{
		Start();
		// Setting iacpNum picks the promotion shown, so the button to click is the style that
		// Program.Menu named iacp5.
		menu.iacpNum = 5;
		Run("key Escape", "click iacp5");
		Assert.Equal("open https://example.com/iacp5", Host.events.Last());
		Run("click no");
		Assert.NotNull(Drew("tp"));
		Run("key Escape", "click yes");
		Assert.True(Host.quit);
	}

	[Fact]
	public void Promotion_ChangesEveryThreeSeconds_OverAllSeven()
	{
		Start();
		Run("key Escape");
		List<int> shown = new List<int>();
		for (int i = 0; i < 100; i++)
		{
			// Each wait 3 runs round(3 / 0.02) = 150 frames, and Run then adds one more. Each
			// sample is therefore taken about three seconds after the last.
			Run("wait 3");
			shown.Add(menu.iacpNum);
		}
		Assert.Equal(Enumerable.Range(0, 7), shown.Distinct().OrderBy(n => n));
		// 100 samples give 99 neighbouring pairs, and more than 60 of them must differ.
		Assert.True(shown.Zip(shown.Skip(1), (a, b) => a != b).Count(changed => changed) > 60);
	}

	[Fact]
	public void TwoPlayers_NamesCountriesVersus_LoadGame()
	{
		Start();
		Run("click tp", "type Ann", "click next", "click bel", "type Bob", "click next", "click sco");
		Assert.True(Drew("flag_bel").rect.x < 0);
		Assert.True(Drew("flag_sco").rect.x > Screen.width);
		// wait 1 runs 50 frames plus one, about a second. After that the flags and names are
		// expected at the fixed positions checked below.
		Run("wait 1");
		Assert.Equal(80f, Drew("vs_tex").rect.y);
		Assert.Equal(new[] { 288f, 824f, 60f, 600f }, new[] { "flag_bel", "flag_sco", "Ann", "Bob" }.Select(name => Drew(name).rect.x));
		Global.mode = 1;
		Run("click next");
		Assert.Equal(0, Global.mode);
		Assert.Equal(1, PlayerPrefs.GetInt("ShowAdmob"));
		Assert.Equal("Bob", PlayerPrefs.GetString("p2n", null));
		Assert.Contains(Program.pocket, Host.scene);
	}

	[Fact]
	public void Names_NeedThreeCharacters_AndAreCutToNine()
	{
		Start();
		Run("click tp", "type An");
		Assert.Null(Drew("next"));
		// Typed text is appended: An plus nabelle-Marie is Annabelle-Marie, fifteen characters,
		// and only the first nine are expected to be saved.
		Run("type nabelle-Marie", "click next");
		Assert.Equal("Annabelle", PlayerPrefs.GetString("p1n", null));
		Run("click aus", "type Bo");
		Assert.Null(Drew("next"));
		Run("type bby-Joe-Smith", "click next");
		Assert.Equal("Bobby-Joe", Global.name2);
		Assert.Equal("Bobby-Joe", PlayerPrefs.GetString("p2n", null));
	}

	[Fact]
	public void CountryButtons_SetTheirIndexes()
	{
		string[] countries = { "aus", "bel", "bra", "chi", "eng", "ger", "Pak", "sco" };
		for (int i = 0; i < countries.Length; i++)
		{
			Start();
			// Player two takes the mirrored index, so i = 0 pairs aus with sco.
			Run("click tp", "type Ann", "click next", "click " + countries[i], "type Bob", "click next", "click " + countries[7 - i]);
			Assert.Equal(i, Global.p1);
			Assert.Equal(7 - i, Global.p2);
			Assert.NotNull(Drew("vs_tex"));
		}
	}

	[Fact]
	public void PlayAgainstComputer_LoadsGameInModeOne()
	{
		Start();
		Run("click btc");
		Assert.Equal(1, Global.mode);
		Assert.Contains("load game_play", Host.events);
		Assert.Contains(Program.pocket, Host.scene);
	}
}
