using System.Collections;
using UnityEngine;

/// <summary>
/// The levels and the current level's counts and clock.
/// </summary>
public class LevelsController : MonoBehaviour
{
    [System.Serializable]
    public class Level
    {
        public LevelMode mode;
        public int levelTime;
        public int headShotCount;
        public int rewardFor1HeadShot;
        public int rewardFor1SavedFriendly;
    }

    public static bool isGameOver;
    public Level[] levels;
    public int levelsWave;
    public int wavesEnemy;
    public int levelsHeadshot;
    public int levelsTime;
    public int levelsStar;
    public int levelsReward;
    public int levelsFriendly;

    /// <summary>
    /// Level 1 is the first entry; a level past the last entry plays as the last entry.
    /// </summary>
    public Level currentLevel
    {
        get { return levels[System.Math.Min(PrefsManager.getCurrentLevel(), levels.Length) - 1]; }
    }

    // A level that loads is not over yet.
    void Awake()
    {
        isGameOver = false;
    }

    public void CountLevelsTime()
    {
        StopAllCoroutines();
        StartCoroutine(CountTime(1));
    }

    public void levelsCountDownTime()
    {
        levelsTime = currentLevel.levelTime;
        StopAllCoroutines();
        StartCoroutine(CountTime(-1));
    }

    // Counts levelsTime by step once a second; stops while the game is over. A countdown that
    // reaches 0 ends the level.
    IEnumerator CountTime(int step)
    {
        while (!isGameOver)
        {
            yield return new WaitForSeconds(1f);
            if (isGameOver)
            {
                yield break;
            }
            levelsTime += step;
            if (step < 0 && levelsTime <= 0)
            {
                isGameOver = true;
                UIController.Instence.GameOver("时间到了");
            }
        }
    }
}
