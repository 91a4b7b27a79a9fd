using System;
using UnityEngine;

/// <summary>
/// The start: builds the scene, starts the game and plays the commands read from standard input,
/// printing every log line the game writes and what each command has to say.
/// </summary>
public static class Program {

	public static void Main()
	{
		Application.logMessageReceived += (condition, stackTrace, type) => {
			Console.WriteLine (type == LogType.Log ? condition : type + ": " + condition);
		};
		GameScene.Build ();
		EngineHost.RunSeconds (1f);
		Console.WriteLine ("showing: " + string.Join (", ", GameScene.Showing ()));
		Console.WriteLine (Commands.Help);

		string line;
		while ((line = Console.ReadLine ()) != null) {
			string said = Commands.Run (line);
			if (said != "") {
				Console.WriteLine (said);
			}
			if (line.Trim () == "quit") {
				break;
			}
		}
	}
}
