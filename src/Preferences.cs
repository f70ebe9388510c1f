using UnityEngine;

/// <summary>
/// The saved progress, kept in PlayerPrefs. Level and LevelUnlock are 1 until set, so level 1 is
/// open on a first run; the counts start at 0.
/// </summary>
public class Preferences
{
    static Preferences instance;

    public static Preferences Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new Preferences();
            }
            return instance;
        }
    }

    public int Level
    {
        get { return PlayerPrefs.GetInt("Level", 1); }
        set { PlayerPrefs.SetInt("Level", value); }
    }

    public int LevelUnlock
    {
        get { return PlayerPrefs.GetInt("LevelUnlock", 1); }
        set { PlayerPrefs.SetInt("LevelUnlock", value); }
    }

    public int BriCount
    {
        get { return PlayerPrefs.GetInt("BriCount", 0); }
        set { PlayerPrefs.SetInt("BriCount", value); }
    }

    public int PickCount
    {
        get { return PlayerPrefs.GetInt("PickCount", 0); }
        set { PlayerPrefs.SetInt("PickCount", value); }
    }
}
