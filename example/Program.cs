using System;
using System.Globalization;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// The example host: loads the Garage and plays the commands read from standard input.
/// </summary>
public static class Program
{
	public static void Main(string[] args)
	{
		int data = Array.IndexOf(args, "--data");
		Start(data >= 0 ? args[data + 1] : "savedata");
		string line;
		while (!EngineHost.quitRequested && (line = Console.ReadLine()) != null)
		{
			Console.WriteLine("> " + line);
			string result = Commands.Run(line);
			if (result != "")
			{
				Console.WriteLine(result);
			}
		}
		EngineHost.Broadcast("OnApplicationQuit");
	}

	// Starts the game on a save folder: the build's id, the scenes, the Garage.
	public static void Start(string dataPath)
	{
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		Application.persistentDataPath = Path.GetFullPath(dataPath);
		Application.identifier = "com.racing.moto.mar.iracing";
		Scenes.Register();
		SceneManager.LoadScene(0);
		// One frame loads the scene, the next runs its Start.
		EngineHost.Frame();
		EngineHost.Frame();
	}
}
