using System;
using System.IO;
using UnityEngine;
using Xunit;

// The engine's state is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class Rules {
	public Rules() {
		Environment.SetEnvironmentVariable("PLAYERPREFS_FILE", Path.GetTempFileName());
	}

	[Fact]
	public void Only_the_highest_unlocked_level_unlocks_the_next() {
		var saves = new GameObject("saves").AddComponent<Save_score>();
		(saves.lvl_num, saves.current_lvl) = (5, 3);
		saves.save_progress();
		Assert.Equal(5, saves.lvl_num);
		saves.current_lvl = 5;
		saves.save_progress();
		Assert.Equal(6, saves.lvl_num);
		Assert.Equal(6, PlayerPrefs.GetInt("lvl_num"));
	}
}
