/*
 * Reads and writes the player's progress in PlayerPrefs: the current level, each level's status,
 * best time and stars, and the total cash. Per-level keys are made by appending the level number,
 * so level 3's stars live under "LevelStars3".
 */
using UnityEngine;

/// <summary>
/// The player's progress, kept in PlayerPrefs.
/// </summary>
public static class PrefsManager
{
    /// <summary>
    /// A level never given a status reads back as 0, which is neither of these values.
    /// </summary>
    public const int unLocked = 1;
    public const int completed = 2;

    public static int getCurrentLevel()
    {
        // Defaults to 1, the first level, before any level has been set.
        return PlayerPrefs.GetInt("CurrentLevel", 1);
    }

    public static void setCurrentLevel(int level)
    {
        PlayerPrefs.SetInt("CurrentLevel", level);
    }

    public static int getCurrentLevelStatus(int level)
    {
        return PlayerPrefs.GetInt("LevelStatus" + level, 0);
    }

    public static void setCurrentLevelStatus(int level, int status)
    {
        PlayerPrefs.SetInt("LevelStatus" + level, status);
    }

    public static void setLevelCompleteStatus(int level, int status)
    {
        setCurrentLevelStatus(level, status);
    }

    public static void setTotalCash(int cash)
    {
        PlayerPrefs.SetInt("TotalCash", cash);
    }

    // A level never finished has a best time that any finish beats.
    public static int getLevelBestTime(int level)
    {
        return PlayerPrefs.GetInt("LevelBestTime" + level, int.MaxValue);
    }

    public static void setLevelBestTime(int level, int time)
    {
        PlayerPrefs.SetInt("LevelBestTime" + level, time);
    }

    public static int getLevelsStars(int level)
    {
        return PlayerPrefs.GetInt("LevelStars" + level, 0);
    }

    public static void setLevelsStars(int level, int stars)
    {
        PlayerPrefs.SetInt("LevelStars" + level, stars);
    }
}
