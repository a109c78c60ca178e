using UnityEngine;

/// <summary>The host's part for the slot lobby scene.</summary>
public static class SlotScene
{
	public static int Run()
	{
		System.Console.WriteLine("slots scene: not built yet");
		return 1;
	}
}
