using UnityEngine;

/// <summary>The host's part for the horse-race scene.</summary>
public static class RaceScene
{
	public static int Run()
	{
		System.Console.WriteLine("race scene: not built yet");
		return 1;
	}
}
