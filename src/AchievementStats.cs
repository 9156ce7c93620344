/*
 * Reads a per-achievement integer stored in PlayerPrefs under the id joined with a fixed suffix;
 * GetDistance returns 0 when that key is absent.
 */
using UnityEngine;

public class AchievementStats
{
	private const string Suffix = "_stat";
	private readonly IAchievementSystem _system;

    public AchievementStats(IAchievementSystem system)
	{
        _system = system;
	}

    public void Unlocked(string id)
    {

    }

    public void ShowStats()
    {

    }

    private int GetDistance(string id)
	{
        if (PlayerPrefs.HasKey(id + Suffix)) return PlayerPrefs.GetInt(id + Suffix);
        return 0;
	}

    public void ClearData(string id)
	{

	}
}
