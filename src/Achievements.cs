/*
 * Unlocks achievements while the game runs and keeps each unlock across sessions. Once per second
 * of game time, and only while the game is not paused, it walks a static list of achievement
 * objects. Each one that is still locked and whose own condition now holds is marked unlocked,
 * saved as a PlayerPrefs flag and reported through GameServices. Init fills the list with six
 * survival-time thresholds and three kill-count thresholds, each seeded from its saved flag, so
 * achievements unlocked in earlier sessions are never checked or reported again.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// Base for one achievement: subclasses decide in CheckConditions whether it is earned, and the
/// owner flips isUnlocked.
/// </summary>
public abstract class Achievement
{
	public string id;
	public bool isUnlocked;

	public abstract bool CheckConditions();

	public Achievement(string id, bool isUnlocked)
	{
		this.id = id;
		this.isUnlocked = isUnlocked;
	}
}

public class Achievements : MonoBehaviour
{
	public const string SURVIVED_5M = "SURVIVED_5M";
	public const string SURVIVED_10M = "SURVIVED_10M";
	public const string SURVIVED_15M = "SURVIVED_15M";
	public const string SURVIVED_20M = "SURVIVED_20M";
	public const string SURVIVED_25M = "SURVIVED_25M";
	public const string SURVIVED_30M = "SURVIVED_30M";

	public const string ENEMIES_KILLED_1000 = "ENEMIES_KILLED_1000";
	public const string ENEMIES_KILLED_10000 = "ENEMIES_KILLED_10000";
	public const string ENEMIES_KILLED_100000 = "ENEMIES_KILLED_100000";
	

	public const float checkPeriod = 1.0f;

	/// <summary>
	/// Static, so the throttle is shared by every Achievements component.
	/// </summary>
	protected static float lastCheckTime = 0.0f;
	
	protected static ArrayList achievements = new ArrayList();
	
	private bool inited = false;

    void Update()
	{
	  // With a check at 10.0 s, the next one runs on the first unpaused frame after 11.0 s.
	  if (!Game.instance.isPaused && Time.time > lastCheckTime+checkPeriod)
	  {
	  	lastCheckTime = Time.time;
	  	
		foreach(Achievement a in achievements)
		{
			if (!a.isUnlocked && a.CheckConditions())
			{
				a.isUnlocked = true;
				saveAchievementState(a.id, true);
				// Relies on GameServices.instance having been set by that component's Start.
				GameServices.instance.UnlockAchievement(a.id);
			}
		}
	  }
	}

    void Start()
    {
		if (!inited)
			Init();
    }

	private void Init()
	{
		if (inited)
			return;

		inited = true;
		// Clears first because the list is static and may still hold entries from an earlier Init.
		achievements.Clear();
		
		// Time thresholds run from 300 to 1800 in steps of 300, in the units of
		// Game.instance.lifeTime.
		achievements.Add(new TimeAchievement(SURVIVED_5M, getSavedAchievementState(SURVIVED_5M), 300));
		achievements.Add(new TimeAchievement(SURVIVED_10M, getSavedAchievementState(SURVIVED_10M), 600));
		achievements.Add(new TimeAchievement(SURVIVED_15M, getSavedAchievementState(SURVIVED_15M), 900));
		achievements.Add(new TimeAchievement(SURVIVED_20M, getSavedAchievementState(SURVIVED_20M), 1200));
		achievements.Add(new TimeAchievement(SURVIVED_25M, getSavedAchievementState(SURVIVED_25M), 1500));
		achievements.Add(new TimeAchievement(SURVIVED_30M, getSavedAchievementState(SURVIVED_30M), 1800));

		achievements.Add(new EnemiesKilledAchievement(ENEMIES_KILLED_1000, getSavedAchievementState(ENEMIES_KILLED_1000), 1000));
		achievements.Add(new EnemiesKilledAchievement(ENEMIES_KILLED_10000, getSavedAchievementState(ENEMIES_KILLED_10000), 10000));
		achievements.Add(new EnemiesKilledAchievement(ENEMIES_KILLED_100000, getSavedAchievementState(ENEMIES_KILLED_100000), 100000));
	}

	protected string getAchievementPrefsKey(string id)
	{
		// SURVIVED_5M is stored under "achievements.SURVIVED_5M".
		return "achievements."+id;
	}

	protected bool getSavedAchievementState(string id)
	{
		// A missing key reads as 0, so achievements never saved start locked.
		return PlayerPrefs.GetInt(getAchievementPrefsKey(id),0) == 1;
	}

	protected void saveAchievementState(string id, bool isUnlocked)
	{
		PlayerPrefs.SetInt(getAchievementPrefsKey(id), isUnlocked ? 1 : 0);
	}
}

public class EnemiesKilledAchievement : Achievement
{
	public int minKills;
	
	public EnemiesKilledAchievement (string id, bool isUnlocked, int minKills) : base(id, isUnlocked)
	{
		this.minKills = minKills;
	}

	public override bool CheckConditions()
	{
		return Stats.ENEMIES_KILLED >= minKills;
	}
}

public class TimeAchievement : Achievement
{
	public float minTime;
	
	public TimeAchievement (string id, bool isUnlocked, float minTime) : base(id, isUnlocked)
	{
		this.minTime = minTime;
	}

	public override bool CheckConditions()
	{
		return Game.instance.lifeTime >= minTime;
	}
}
