using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Helpers on game objects: showing a set at once, and running a trigger later.
/// </summary>
public static class GoUtil
{
	private static DelayRunner runner;

	/// <summary>
	/// Shows or hides every object of the set; empty slots are skipped.
	/// </summary>
	public static void SetActive(GameObject[] objects, bool active)
	{
		if(objects == null) return;
		foreach(GameObject go in objects)
			if(go != null) go.SetActive(active);
	}

	/// <summary>
	/// Runs the trigger once, the given game seconds from now.
	/// </summary>
	public static void Delay(GenericTrigger trigger, float seconds)
	{
		if(runner == null)
		{
			GameObject go = new GameObject("GoUtil");
			Object.DontDestroyOnLoad(go);
			runner = go.AddComponent<DelayRunner>();
		}
		runner.dueTimes.Add(Time.time + seconds);
		runner.triggers.Add(trigger);
	}

	/// <summary>
	/// Holds the pending triggers and fires each when its time comes.
	/// </summary>
	private class DelayRunner : MonoBehaviour
	{
		public List<float> dueTimes = new List<float>();
		public List<GenericTrigger> triggers = new List<GenericTrigger>();

		void Update()
		{
			for(int i = 0; i < dueTimes.Count; i++)
			{
				if(Time.time < dueTimes[i]) continue;
				GenericTrigger trigger = triggers[i];
				dueTimes.RemoveAt(i);
				triggers.RemoveAt(i);
				i--;
				// Removed first, so a trigger may ask for another delay.
				if(trigger != null) trigger();
			}
		}
	}
}
