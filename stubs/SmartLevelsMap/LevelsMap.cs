// Stand-in for the SmartLevelsMap plug-in: a small replacement written from the game's calls. It
// keeps each level's stars and locks the levels not yet reached; the start's `level` clicks a level.
using System;
using UnityEngine;

namespace Assets.Plugins.SmartLevelsMap.Scripts
{
    public interface IMapProgressManager
    {
        int LoadLevelStarsCount (int level);
        void SaveLevelStarsCount (int level, int starsCount);
    }

    /// <summary>Keeps the stars in PlayerPrefs, one map for each boxer.</summary>
    public class PlayerPrefsMapProgressManager : IMapProgressManager
    {
        /// <summary>Whose map: the boxer's number.</summary>
        public static int PlayerMap;

        static string Key (int level)
        {
            return string.Format("Map{0}_Level{1}", PlayerMap, level);
        }

        public int LoadLevelStarsCount (int level)
        {
            return PlayerPrefs.GetInt(Key(level), 0);
        }

        public void SaveLevelStarsCount (int level, int starsCount)
        {
            PlayerPrefs.SetInt(Key(level), starsCount);
        }
    }

    public class LevelReachedEventArgs : EventArgs
    {
        public int Number { get; private set; }

        public LevelReachedEventArgs (int number)
        {
            Number = number;
        }
    }

    public static class LevelsMap
    {
        static readonly IMapProgressManager progress = new PlayerPrefsMapProgressManager();
        public static event EventHandler<LevelReachedEventArgs> LevelSelected;
        public static event EventHandler<LevelReachedEventArgs> LevelReached;

        public static bool GetIsConfirmationEnabled ()
        {
            return false;
        }

        /// <summary>Saves the stars, keeping the best.</summary>
        public static void CompleteLevel (int number, int starsCount)
        {
            if (starsCount > progress.LoadLevelStarsCount(number)) progress.SaveLevelStarsCount(number, starsCount);
        }

        /// <summary>A click on a level. A level after the first is locked while the one before it has no stars.</summary>
        public static void ClickLevel (int number)
        {
            if (number > 1 && progress.LoadLevelStarsCount(number - 1) == 0) return;
            LevelReachedEventArgs args = new LevelReachedEventArgs(number);
            if (LevelSelected != null) LevelSelected(null, args);
            if (!GetIsConfirmationEnabled() && LevelReached != null) LevelReached(null, args);
        }
    }
}
