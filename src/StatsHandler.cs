using UnityEngine;
using System.Collections;

/// <summary>
/// Keeps one entry per round; saveStats adds the entered ones to the "Stats" pref, a line each.
/// </summary>
public class StatsHandler
{
	private static ArrayList mArrEnteredStats = new ArrayList();

	public static void enterStats(string json)
	{
		mArrEnteredStats.Add(json);
	}

	public static void saveStats()
	{
		string stats = PlayerPrefs.GetString("Stats");
		foreach (string entry in mArrEnteredStats)
		{
			stats += entry + "\n";
		}
		mArrEnteredStats.Clear();
		PlayerPrefs.SetString("Stats", stats);
		PlayerPrefs.Save();
	}
}
