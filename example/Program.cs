// The start: plays a level through the stand-in engine. It does the engine's part: builds the
// scene, runs the frame loop, and passes the player's typed commands to the game.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

// Exits with code 2 unless the first argument is a level from 1 to 5; a second argument, if given,
// must parse as a RuntimePlatform name or number and is written straight into
// Application.platform.
if (args.Length < 1 || !int.TryParse(args[0], out int level) || level < 1 || level > 5
	|| (args.Length > 1 && !Enum.TryParse(args[1], out Application.platform)))
{
	Console.WriteLine("usage: dotnet run --project example -- LEVEL(1-5) [PLATFORM, such as Android]");
	return 2;
}
ObjectivesManager objectives = Scene.Build();
GameConstants.selectedLevel = level;
string line;
while ((line = Console.ReadLine()) != null)
{
	string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
	// Picked before the command runs: the first live enemy in creation order, or null when none is
	// up.
	EnemyController enemy = Scene.LiveEnemies().FirstOrDefault();
	switch (words.FirstOrDefault())
	{
		case "wait":
			if (words.Length == 2 && float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds))
				Engine.Step(seconds);
			else
				Console.WriteLine("wait needs a number of seconds");
			break;
		// The when guard uses Object's bool conversion, so a null enemy drops through to the
		// no-live-enemy message below.
		case "kill" when enemy:
			Scene.Kill(enemy);
			break;
		case "hit" when enemy:
			Scene.Hit(enemy, objectives.player);
			break;
		case "kill":
		case "hit":
			Console.WriteLine("no live enemy");
			break;
		case "revive":
			objectives.ShowRewardedVideoToGetReward(0);
			break;
		case "ammo":
			objectives.ShowRewardedVideoToGetReward(1);
			break;
		default:
			Console.WriteLine("unknown command: " + line + " (wait S, kill, hit, revive, ammo)");
			break;
	}
	// After every command, prints the canvas's direct children whose own flag is active, with
	// their text if they carry a Text; invariant culture keeps the time's decimal point a dot.
	Transform canvas = objectives.controlsManager.transform;
	var shown = Enumerable.Range(0, canvas.childCount).Select(canvas.GetChild).Where(p => p.gameObject.activeSelf)
		.Select(p => p.gameObject.name + (p.GetComponent<Text>() ? " \"" + p.GetComponent<Text>().text + "\"" : ""));
	Console.WriteLine(string.Format(CultureInfo.InvariantCulture, "t={0:0.00} objective={1} shown=[{2}] enemies={3} hp={4} CompletedLevels={5}",
		Time.time, ObjectivesManager.objectiveCounter, string.Join(", ", shown),
		Scene.LiveEnemies().Length,
		objectives.player.GetComponent<FPSPlayer>().hitPoints, PlayerPrefs.GetInt("CompletedLevels")));
}
return 0;
