/*
 * Holds the player's save state in static fields that any script can read or change. A single
 * persistent instance loads progressData through SaveLoad in Awake; if loading fails, it creates a
 * fresh PROGRES_DATA and saves it. Awake also fills progressUnlocked with 119 entries that have
 * random rates, copying bonus chests from resources for special levels. completeLevel and
 * completeSpecialLevel either append a record when the current level lies beyond stored progress,
 * or improve the time and rate of an existing record, adding any rate gain to the skull total. The
 * counter methods change the totals and report all of them through steam_test.
 */
using System.Xml.Serialization;
using System;
using UnityEngine;
using System.Collections.Generic;

public class PLAYER_PROGRESS : MonoBehaviour {

    [System.Serializable]
    public class PROGRES_DATA
    {
        /// <summary>
        /// One record is appended per completed level, and its Count drives lastUnlockedLvl and
        /// lastUnlockedLvls.
        /// </summary>
        public List<levelData> progress;
        public List<LevelData.BonusChest> tempBonusChests;
        public int totalSkulls;
        public int totalSmallSkulls;
        public int totalBrains;
        public int totalEyes;
        public int hints;

        public PROGRES_DATA()
        {
            progress = new List<levelData>();
            totalSkulls = 0;
            totalEyes = 0;
            totalSmallSkulls = 0;
            totalBrains = 0;
            // A new save starts with 6 hints.
            hints = 6;
        }

    }

    [System.Serializable]
    public class levelData
    {
        public int id;
        public float time;
        public int rate;
        public List<LevelData.BonusChest> bonusChests;
        public levelData(int i, float t, int r)
        {
            id = i;
            time = t;
            rate = r;
        }

        public levelData(int i, float t, int r, List<LevelData.BonusChest> bChests)
        {
            id = i;
            time = t;
            rate = r;
            bonusChests = bChests;
        }

    }

    public static bool unlockedEverything;

    public static List<levelData> progressUnlocked;
    public static List<levelData> temp;
    public static PLAYER_PROGRESS.PROGRES_DATA progressData;
    public static PLAYER_PROGRESS instance;

    void Awake()
    {
        DontDestroyOnLoad(this);

        if (instance != null && instance != this)
        {
            Destroy(this.gameObject);
            return;
        }
        else
        {
            instance = this;
        }
        // A failed load leaves no data, so a new record is created and written immediately.
        if(!SaveLoad.Load())
        {
            progressData = new PROGRES_DATA();
            SaveLoad.Save();
        }

        progressUnlocked = new List<levelData>();
        temp = new List<levelData>();
        int v = 119;
        
        for (int i = 0; i < v; i++)
		{
            // Rates are 1 or 2, because Random.Range(int, int) excludes its upper bound.
            int u = UnityEngine.Random.Range(1, 3);
            if(LEVELS_GLOBAL.isSpecialLevel(i))
            {
                // Special levels copy the chests listed in their LevelData resource into a new
                // list.
                LevelData ld = Resources.Load<LevelData>("level_data/level" + LEVELS_GLOBAL.getLevelFileName(i));
                List<LevelData.BonusChest> bc = new List<LevelData.BonusChest>(ld.chests);
                progressUnlocked.Add(new levelData(i, 1, u,bc));
            }
            else
            {
                progressUnlocked.Add(new levelData(i, 1, u));
            }
		}
        
        // After loading, the current level starts at the first level that has not been completed.
        LEVELS_GLOBAL.setCurrentLevel(lastUnlockedLvl());

    }

    public static void resetTempBonusChestList()
    {
        progressData.tempBonusChests = null;
    }

    public static void resetProgress()
    {
        PLAYER_PROGRESS.progressData = new PROGRES_DATA();
        SaveLoad.Save();
        LEVELS_GLOBAL.currentLevel = 0;
    }

    public static void completeLevel(int i, float t, int r)
    {
        steam_test.levelComplete(i+1);
        steam_test.levelCompleteTime(t);

        // Appends a record when there are no more records than the current level index. For
        // example, with 5 records and current level 5, the result becomes record 5 and r skulls
        // are added.
        if (PLAYER_PROGRESS.progressData.progress.Count <= LEVELS_GLOBAL.getCurrentLevel())
        {
            progressData.progress.Add(new levelData(i, t, r));
            addSkulls(r);
            SaveLoad.Save();
        }
        else if (i <= PLAYER_PROGRESS.progressData.progress[PLAYER_PROGRESS.progressData.progress.Count - 1].id)
        {
            // Scans down for the record at index i. A shorter time replaces the stored one. A
            // higher rate replaces it and adds only the difference to the skulls, so going from 1
            // to 3 adds 2. Save runs only when the rate improves; a better time alone stays in
            // memory.
            for (int index = PLAYER_PROGRESS.progressData.progress.Count - 1; index > -1; index--)
            {
                if (index == i)
                {
                    if (t < PLAYER_PROGRESS.progressData.progress[index].time)
                    {
                        PLAYER_PROGRESS.progressData.progress[index].time = t;
                    }
                    if (r > PLAYER_PROGRESS.progressData.progress[index].rate)
                    {
                        int s = r - PLAYER_PROGRESS.progressData.progress[index].rate;
                        PLAYER_PROGRESS.progressData.progress[index].rate = r;
                        addSkulls(s);
                        SaveLoad.Save();
                    }
                    break;
                }
            }
        }
    }

    /// <summary>
    /// Same flow as completeLevel, except that a newly appended record also keeps the given bonus
    /// chests.
    /// </summary>
    public static void completeSpecialLevel(int i, float t, int r, List<LevelData.BonusChest> bChests)
    {
        steam_test.levelComplete(i + 1);
        steam_test.levelCompleteTime(t);

        if (PLAYER_PROGRESS.progressData.progress.Count <= LEVELS_GLOBAL.getCurrentLevel())
        {
            progressData.progress.Add(new levelData(i, t, r, bChests));
            addSkulls(r);
            SaveLoad.Save();
        }
        else if (i <= PLAYER_PROGRESS.progressData.progress[PLAYER_PROGRESS.progressData.progress.Count - 1].id)
        {
            for (int index = PLAYER_PROGRESS.progressData.progress.Count - 1; index > -1; index--)
            {
                if (index == i)
                {
                    if (t < PLAYER_PROGRESS.progressData.progress[index].time)
                    {
                        PLAYER_PROGRESS.progressData.progress[index].time = t;
                    }
                    if (r > PLAYER_PROGRESS.progressData.progress[index].rate)
                    {
                        int s = r - PLAYER_PROGRESS.progressData.progress[index].rate;
                        PLAYER_PROGRESS.progressData.progress[index].rate = r;
                        addSkulls(s);
                        SaveLoad.Save();
                    }
                    break;
                }
            }
        }
    }



    public static int getHintNumber()
    {
        return progressData.hints;
    }

    public static int getTotalScore()
    {
        return progressData.totalSkulls;
    }

    public static void addSkull()
    {
        progressData.totalSkulls++;
        // Every counter change reports all four totals together.
        steam_test.levelCompleteScore(progressData.totalSkulls, progressData.totalEyes, progressData.totalBrains, progressData.totalSmallSkulls);

    }

    public static void addBrain()
    {
        progressData.totalBrains++;
        steam_test.levelCompleteScore(progressData.totalSkulls, progressData.totalEyes, progressData.totalBrains, progressData.totalSmallSkulls);
    }

    public static void addSmallSkull()
    {
        progressData.totalSmallSkulls++;
        steam_test.levelCompleteScore(progressData.totalSkulls, progressData.totalEyes, progressData.totalBrains, progressData.totalSmallSkulls);
    }

    public static void addEye()
    {
        progressData.totalEyes++;
        steam_test.levelCompleteScore(progressData.totalSkulls, progressData.totalEyes, progressData.totalBrains, progressData.totalSmallSkulls);
    }

    public static void addSkulls(int s)
    {
        progressData.totalSkulls += s;
        steam_test.levelCompleteScore(progressData.totalSkulls, progressData.totalEyes, progressData.totalBrains, progressData.totalSmallSkulls);
    }

    public static void useHint()
    {
        // The hint count never drops below zero here.
        if (progressData.hints > 0)
            progressData.hints--;
    }

    public static void addHints(int h)
    {
        // Adds h only while fewer than 6 hints remain.
        if(progressData.hints <6)
            progressData.hints += h;
    }

    public static int lastUnlockedLvl()
    {
        // Returns the record count, which is the index of the first uncompleted level. A count of
        // 120 maps to 119, the last index.
        if (PLAYER_PROGRESS.progressData.progress == null)
        {
            return 0;
        }
        else if (PLAYER_PROGRESS.progressData.progress.Count == 120)
        {
            return 119;
        }
        else
        {
            return PLAYER_PROGRESS.progressData.progress.Count;
        }

    }

    /// <summary>
    /// Uncapped record count. Levels compares it with a set's end to decide whether the whole set
    /// is completed.
    /// </summary>
    public static int lastUnlockedLvls()
    {
        if (PLAYER_PROGRESS.progressData.progress == null)
        {
            return 0;
        }
        else
        {
            return PLAYER_PROGRESS.progressData.progress.Count;
        }

    }
}
