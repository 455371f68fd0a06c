using UnityEngine;

public static class Constants
{
    /// <summary>
    /// The ad-free flag, kept in PlayerPrefs.
    /// </summary>
    public static bool RemoveAdds
    {
        get { return PlayerPrefs.GetInt("RemoveAdds", 0) == 1; }
        set { PlayerPrefs.SetInt("RemoveAdds", value ? 1 : 0); }
    }
}
