/// <summary>
/// Chooses whether a level is played against a timer or freely.
/// </summary>
public enum LevelMode
{
    TimeTrial,
    FreeTime
}
