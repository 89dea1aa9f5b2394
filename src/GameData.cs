/*
 * Serializable save record for JSON holding level lock entries, the score, two volume levels, an
 * unlock-all flag and a level name; the full constructor only copies its arguments.
 */
using System.Collections.Generic;
using System;

[System.Serializable]
public class GameData
{
    public List<LevelLock> levelUnlockments;
    public int score;
    public float SFXvolume;
    public float musicVolume;
    public bool unlockAllLevels;
    public string level;

    public GameData(List<LevelLock> levelUnlockments, int score, float SFXvolume, float musicVolume, bool unlockAllLevels, string level)
    {
        this.levelUnlockments = levelUnlockments;
        this.score = score;
        this.SFXvolume = SFXvolume;
        this.musicVolume = musicVolume;
        this.unlockAllLevels = unlockAllLevels;
        this.level = level;
    }

    public GameData() 
    {
    }

    /// <summary>
    /// One level's entry, keyed by name, with its rewarded flag.
    /// </summary>
    [Serializable]
    public class LevelLock
    {
        public bool rewarded;
        public string name;
    }
}
