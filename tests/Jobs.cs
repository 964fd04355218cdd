/*
 * Plays whole scenes through Program's text commands and checks the state that results. It covers
 * menu buttons, the save file, starting each kind of mission, examining, fire and water, parking,
 * missiles, the result menu and the rate link. Game's constructor gives each test a fresh save
 * file, so values such as lvl_num start at their first-run values. Clicks rely on the fixed button
 * positions Program lays out, and waits count in frames of 1/16 second.
 */
using UnityEngine;
using Xunit;

// One test a job, through the start's scenes and input lines.
public class Jobs : Game {
	[Fact]
	public void Menu() {
		// (900, 900) hits no button, so the first-run state shows: unmuted, mode high and no link
		// opened.
		play("click 900 900");
		Assert.Equal((false, "high", 0), (saves.mute, saves.game_mode, count_printed("open")));
		play("click 100 100");
		Assert.True(saves.mute && saves.audio.mute);
		play("click 400 100");
		Assert.Equal("relax", saves.game_mode);
		play("click 500 100");
		Assert.Equal("high", saves.game_mode);
		play("click 300 100");
		Assert.Contains("open market://search?q=pub:JalbeRex", output.ToString());
		// The click's frame asks for the load, and the frames of wait 0.1 carry it out.
		play("click 200 100", "wait 0.1");
		Assert.Equal("level_selection", Application.loadedLevelName);
	}

	[Fact]
	public void Save() {
		Assert.Contains("Creating Save", output.ToString());
		Assert.Equal((1, 0), (PlayerPrefs.GetInt("lvl_num"), PlayerPrefs.GetInt("lvl_20")));
		PlayerPrefs.SetInt("lvl_num", 3);
		PlayerPrefs.SetInt("lvl_7", 9);
		// start with saves null makes a new Save_score, which finds the keys written just above.
		Program.start();
		Assert.Contains("Save Exist", output.ToString());
		Assert.Equal((3, 9), (saves.lvl_num, saves.lvl7_score));
		play("level 1 car");
		PlayerPrefs.SetInt("lvl_num", 4);
		play("click 100 100", "wait 0.1");
		Assert.Equal(4, saves.lvl_num);
	}

	[Theory]
	[InlineData("car", true, false)]
	[InlineData("heli", false, false)]
	[InlineData("examine", false, true)]
	public void Mission(string kind, bool controls, bool examine) {
		play("level 1 " + kind);
		// A mission waits at time scale 0 until its button at (100, 300) is clicked.
		Assert.Equal(0, Time.timeScale);
		play("click 100 300");
		Assert.Equal(1, Time.timeScale);
		Assert.False(find("mission").activeSelf);
		Assert.Equal(controls, find("controls").activeSelf);
		Assert.Equal(examine, find("examineUI").activeSelf);
	}

	[Fact]
	public void Briefing_runs_at_once() {
		play("level 1 briefing");
		Assert.Equal(1, Time.timeScale);
		Assert.False(find("mission").activeSelf);
	}

	[Fact]
	public void Examine() {
		play("level 1 examine", "click 100 300", "click 200 200");
		Assert.Equal(Color.green, find("Friend").GetComponent<Renderer>().material.color);
		play("move Cam1 1100 0 0", "click 200 200");
		Assert.Equal(Color.red, find("Enemy").GetComponent<Renderer>().material.color);
		play("wait 1.5");
		Assert.False(saves.level_comp);
		play("wait 0.5");
		Assert.True(saves.level_comp);
		Assert.False(find("examineUI").activeSelf);
		// A single house ad clone and an AdMob request show that the win path ran.
		Assert.Equal(1, count("housead(Clone)"));
		Assert.Contains("AdMob interstitial asked for", output.ToString());
		Assert.Equal((2, 0f), (PlayerPrefs.GetInt("lvl_num"), Time.timeScale));
	}

	[Fact]
	public void Water_and_fire() {
		// The extinguisher is moved onto the fire trigger at z 200, yet the fire stays until water
		// comes from a touch on examine_look at (100, 200).
		play("level 1 heli", "click 100 300", "move extinguisher 2000 0 200", "wait 3");
		Assert.True(find("fire").activeSelf);
		Assert.False(find("second").activeSelf);
		play("touch 100 200");
		Assert.True(find("water_ex").activeSelf);
		play("wait 3");
		Assert.False(find("fire").activeSelf);
		Assert.True(find("second").activeSelf);
		play("release");
		Assert.False(find("water_ex").activeSelf);
	}

	[Fact]
	public void Parking() {
		// Arriving on the spot at speed 5 does not finish the level, but the same spot at speed
		// 0.5 does.
		play("level 1 car", "click 100 300", "speed 5", "move vehicle 2100 0 0");
		Assert.False(saves.level_comp);
		play("speed 0.5");
		Assert.True(saves.level_comp);
		Assert.False(saves.level_failed);
		Assert.False(find("parking_spot2").activeSelf || find("Wheely").activeSelf);
		Assert.Equal(1, count("housead(Clone)"));
		Assert.Equal((2, 0f), (PlayerPrefs.GetInt("lvl_num"), Time.timeScale));
		Assert.Contains("AdMob interstitial asked for", output.ToString());
	}

	[Fact]
	public void Missiles() {
		// Time scale 0 before the mission starts holds the spawner back. After the click, level 2
		// adds one missile every 4 seconds.
		play("level 2 car", "wait 8");
		Assert.Equal(0, count("missile(Clone)"));
		play("click 100 300", "wait 4");
		Assert.Equal(1, count("missile(Clone)"));
		play("wait 4");
		Assert.Equal(2, count("missile(Clone)"));
	}

	[Fact]
	public void Result_menu() {
		play("level 1 car");
		Assert.Equal("NONE", sprite("level_comp"));
		saves.level_comp = true;
		play("wait 0.1");
		Assert.Equal(("level_complete", "next_btn"), (sprite("level_comp"), sprite("next_s")));
		Assert.False(find("UI").activeSelf);
		play("click 200 100");
		Assert.Contains("open market://", output.ToString());
		play("click 400 100", "wait 0.1");
		// next_btn at x 400 raises current_lvl and loads levels a second time.
		Assert.Equal((2, false, 2), (saves.current_lvl, saves.level_comp, count_printed("load levels")));
	}

	[Fact]
	public void Rate() {
		play("click 600 100");
		Assert.Contains("open https://play.google.com/store/apps/details?id=", output.ToString());
	}
}
