/*
 * Checks the single rules the jobs rest on. These are how progress is saved, the missile delay for
 * each band of levels, which option Mission_script prefers, which result buttons need a result,
 * the last level, and the failure and crash paths. They also cover which tags fail parking, where
 * a touch must land for water, the examine range and the fire timer. Most tests set a field of
 * saves or of a script directly, then play a line so a frame runs.
 */
using UnityEngine;
using Xunit;

// The rules, branches and error paths that the jobs rest on.
public class Rules : Game {
	[Fact]
	public void Save_score_rules() {
		(saves.lvl_num, saves.current_lvl) = (5, 3);
		// Finishing level 3 while lvl_num is 5 leaves it at 5. Only finishing level 5 raises it to
		// 6 and writes it to the file.
		saves.save_progress();
		Assert.Equal(5, saves.lvl_num);
		saves.current_lvl = 5;
		saves.save_progress();
		Assert.Equal((6, 6), (saves.lvl_num, PlayerPrefs.GetInt("lvl_num")));
		(saves.lvl3_score, saves.lvl_num) = (7, 9);
		// The file keeps lvl_num at 6 even though the field is now 9.
		saves.save_on_android();
		Assert.Equal((7, 6), (PlayerPrefs.GetInt("lvl_3"), PlayerPrefs.GetInt("lvl_num")));
		saves.game_mode = "other";
		saves.mode_switch();
		Assert.Equal("high", saves.game_mode);
	}

	[Theory]
	[InlineData(3, 4)]
	[InlineData(4, 2)]
	[InlineData(9, 2)]
	[InlineData(10, 1)]
	public void Missile_delay_bands(int level, float delay) {
		play($"level {level} car");
		// Level 3 waits 4 seconds, levels 4 and 9 wait 2, and level 10 waits 1.
		Assert.Equal(delay, find("spawner").GetComponent<Spawner>().spawn_rate);
	}

	[Fact]
	public void Examine_mission_wins_over_heli_control() {
		play("level 1 examine");
		find("mission").GetComponent<Mission_script>().heli_control = true;
		play("click 100 300");
		Assert.True(find("examineUI").activeSelf);
	}

	[Fact]
	public void Result_buttons_need_a_result_except_quit_and_reset() {
		// Without a result, more (x 200), select (x 300) and next (x 400) do nothing: the scene
		// and level stay, and no link opens.
		play("level 1 car", "click 200 100", "click 300 100", "click 400 100", "wait 0.1");
		Assert.Equal(("levels", 1, 0), (Application.loadedLevelName, saves.current_lvl, count_printed("open")));
		play("click 500 100", "wait 0.1");
		Assert.Equal(2, count_printed("load levels"));
		play("click 100 100", "wait 0.1");
		// quit at x 100 returns to the menu with time running again.
		Assert.Equal(("menu", 1f), (Application.loadedLevelName, Time.timeScale));
	}

	[Fact]
	public void Level_15_is_the_last() {
		play("level 15 car");
		saves.level_comp = true;
		play("click 400 100", "wait 0.1");
		// On level 15, next shows game_complete and loads no further level.
		Assert.Equal(("game_complete", "NONE", 15), (sprite("level_comp"), sprite("next_s"), saves.current_lvl));
		Assert.Equal(1, count_printed("load levels"));
		(saves.level_comp, saves.level_failed) = (false, true);
		play("click 400 100");
		Assert.DoesNotContain("Vungle", output.ToString());
	}

	[Fact]
	public void A_failure_offers_a_skip_ad_and_the_level_selection() {
		play("level 2 car");
		saves.level_failed = true;
		play("click 400 100");
		Assert.Equal(("failed", "skiplevel_btn"), (sprite("level_comp"), sprite("next_s")));
		Assert.Contains("Vungle interstitial asked for", output.ToString());
		Time.timeScale = 0;
		play("click 300 100", "wait 0.1");
		Assert.Equal(("level_selection", 1f), (Application.loadedLevelName, Time.timeScale));
	}

	[Fact]
	public void Only_a_collider_of_another_tag_fails_parking() {
		// Driving onto the spot and off it again at speed 0 neither wins nor fails.
		play("level 1 car", "click 100 300", "speed 5", "move vehicle 2100 0 0", "move vehicle 2050 0 0", "speed 0");
		Assert.False(saves.level_comp || saves.level_failed);
		find("obstacle").tag = "Water";
		play("move vehicle 2000 0 -100");
		Assert.False(saves.level_failed);
		find("obstacle").tag = "Wall";
		// The obstacle still overlaps the vehicle, so the next frames' OnTriggerStay sees the Wall
		// tag.
		play("wait 0.1");
		Assert.True(saves.level_failed);
		Assert.False(find("parking_spot2").activeSelf || find("Wheely").activeSelf);
		// Time is restarted by hand before waiting for the house ad.
		Time.timeScale = 1;
		play("wait 0.5");
		Assert.Equal(1, count("housead(Clone)"));
	}

	[Fact]
	public void A_crash_fails_the_level_once_and_a_helicopter_parks_at_speed() {
		play("level 1 heli", "click 100 300", "crash", "wait 0.5");
		Assert.True(saves.level_failed);
		// The dead key is back at 0 once the crash has been handled.
		Assert.Equal((0, 1), (PlayerPrefs.GetInt("dead"), count("housead(Clone)")));
		Assert.False(find("DualJoysticks").activeSelf);
		play("level 1 heli", "click 100 300");
		find("second").SetActive(true);
		play("speed 5", "move vehicle 2100 0 0");
		Assert.True(saves.level_comp);
	}

	[Fact]
	public void Water_only_while_a_touch_lands_on_examine_look() {
		play("level 1 heli", "touch 900 900");
		Assert.False(saves.water);
		play("touch 100 200");
		Assert.True(saves.water);
	}

	[Fact]
	public void Examine_sees_nothing_past_50_units() {
		// Cam1 now stands 120 units from Friend at z 20, so Friend's colour stays at its default.
		play("level 1 examine", "move Cam1 1000 0 -100", "click 200 200");
		Assert.Equal(default(Color), find("Friend").GetComponent<Renderer>().material.color);
	}

	[Fact]
	public void The_fire_goes_after_3_seconds_of_scaled_time() {
		play("level 1 heli");
		find("extinguisher").GetComponent<Extengusher>().ex_fire();
		// Time scale is 0 before the mission starts, so the 5-second wait adds nothing. The fire
		// then goes between 2.5 and 3 scaled seconds.
		play("wait 5", "click 100 300", "wait 2.5");
		Assert.True(find("fire").activeSelf);
		play("wait 0.5");
		Assert.False(find("fire").activeSelf);
	}
}
