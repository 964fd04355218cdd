using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine's state is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts the program afresh, on a save file of its own, and reads what it prints.
public abstract class Game {
	protected readonly StringWriter output = new StringWriter();

	protected Game() {
		Environment.SetEnvironmentVariable("PLAYERPREFS_FILE", Path.GetTempFileName());
		Console.SetOut(output);
		Program.start();
	}

	protected static Save_score saves => Program.saves;
	protected static GameObject find(string name) => Engine.objects.Find(g => g.name == name);
	protected static string sprite(string name) => find(name).GetComponent<UISprite>().spriteName;
	protected static int count(string name) => Engine.objects.Count(g => g.name == name);
	protected int count_printed(string text) => output.ToString().Split(text).Length - 1;

	protected static void play(params string[] lines) {
		foreach (var line in lines) Program.play(line);
	}
}
