/*
 * Builds and tears down one page of level icons for the level-select screen. A set is a block of
 * lvlsInSet consecutive level indices starting at firstLvlofSet, and setSet must fix that start
 * before deployLevels runs. deployLevels reads PLAYER_PROGRESS to decide, index by index, whether
 * an icon is completed with its stored rate, is the single active one, or stays locked, and it
 * records the highest unlocked index in lastUnlocked. Each nested Level spawns an icon under the
 * object tagged LevelPanel1 and mirrors its state in a LevelData. destroyEverything removes every
 * icon and empties the list.
 */
using UnityEngine;
using System.Collections.Generic;

public class Levels : MonoBehaviour
{
    public GameObject iconPrefab;
    /// <summary>
    /// Rebuilt from scratch by each deployLevels call. Positions in this list are slots inside the
    /// set, not global level numbers.
    /// </summary>
    public List<Level> levels;

    public int numOfLevels;
    public int firstLvlofSet;
    public int lvlsInSet;
    public int lastUnlocked;

    // Use this for initialization
    void Awake()
    {
        numOfLevels = LEVELS_GLOBAL.levels.Count;
        // The set size is fixed at 40 here, so setSet, isInSet and getPositionInSet depend on
        // Awake having run first.
        lvlsInSet = 40;
    }

    public void deployLevels()
    {
        levels = new List<Level>();

        // The whole set is completed when the record count reaches the set's end. Example: for the
        // set starting at 40, 85 records pass because 85 >= 80, so all 40 icons get their stored
        // rates.
        if (PLAYER_PROGRESS.lastUnlockedLvls() >= firstLvlofSet + lvlsInSet)
        {
            for (int i = firstLvlofSet; i < firstLvlofSet + lvlsInSet; i++)
            {
                levels.Add(new Level(iconPrefab, i, PLAYER_PROGRESS.progressData.progress[i].rate));

            }
            lastUnlocked = firstLvlofSet + lvlsInSet-1;
        }
        else if (PLAYER_PROGRESS.progressData.progress.Count > 0)
        {
            // The set is partly reached. Levels below lastUnlockedLvl are completed, that level
            // becomes the active icon, and the rest stay locked.
            if (isInSet(PLAYER_PROGRESS.lastUnlockedLvl()))
            {
                int limit = PLAYER_PROGRESS.lastUnlockedLvl();

                // Clamps the active level to the set's last index. For example, with first 0 a
                // limit of 40 becomes 39.
                if (limit > firstLvlofSet + lvlsInSet - 1)
                {
                    limit = firstLvlofSet + lvlsInSet - 1;
                }

                for (int i = firstLvlofSet; i < limit; i++)
                {
                    levels.Add(new Level(iconPrefab, i, PLAYER_PROGRESS.progressData.progress[i].rate));
                }

                // Added without a rate, so it starts locked. setLevelActive then unlocks it and
                // marks it active, and at this point it is the last element in the list.
                levels.Add(new Level(iconPrefab, limit));
                setLevelActive(levels.Count - 1);

                lastUnlocked = limit;

                // Filling resumes just past the active level, so the remaining slots are created
                // locked.
                limit++;

                for (int i = limit; i < firstLvlofSet + lvlsInSet; i++)
                {
                    levels.Add(new Level(iconPrefab, i));
                }
            }
            else
            {
                // Progress exists but its frontier lies outside this set, so every icon is created
                // locked.
                for (int i = firstLvlofSet; i < firstLvlofSet + lvlsInSet; i++)
                {
                    levels.Add(new Level(iconPrefab, i));
                }
            }
        }
        else
        {
            // No level has been completed yet.
            lastUnlocked = 0;

            // When the current level falls in this set, icons for indices 0 to lvlsInSet-1 are
            // created and the first one is made active.
            if (isInSet(LEVELS_GLOBAL.getCurrentLevel()))
            {
                for (int i = 0; i < lvlsInSet; i++)
                {
                    levels.Add(new Level(iconPrefab, i));
                }
                setLevelActive(0);
            }
            else
            {
                for (int i = firstLvlofSet; i < firstLvlofSet + lvlsInSet; i++)
                {
                    levels.Add(new Level(iconPrefab, i));
                }
            }
        }

    }

    public void destroyEverything()
    {
        foreach(Level lvl in levels)
        {
            lvl.destroy();
        }

        levels.Clear();
    }

    /// <summary>
    /// Sets are numbered from 1. Set 1 starts at 0, and set 3 starts at (3-1)*40 = 80.
    /// </summary>
    public void setSet(int i)
    {
        firstLvlofSet = (i - 1) * lvlsInSet;
    }

    public void unlockLevel(int i)
    {
        // i is the slot inside the set, so the progress lookup adds firstLvlofSet to reach the
        // global index.
        levels[i].unlock(PLAYER_PROGRESS.progressData.progress[firstLvlofSet + i].rate);
    }

    public int getPositionInSet(int id)
    {
        // Maps a global id to its slot in the set: 85 % 40 = 5.
        return id % lvlsInSet;
    }

    public void setLevelActive(int id)
    {
        levels[id].setActive();
    }

    public bool isInSet(int id)
    {
        // The upper bound is inclusive. With first 40, ids 40 through 80 all return true.
        if(id>=firstLvlofSet && id <= firstLvlofSet + lvlsInSet)
        {
            return true;
        }
        return false;
    }

    
    /// <summary>
    /// Pairs one spawned icon and its LevelIcon component with a LevelData record, so the visual
    /// state and the data are changed together.
    /// </summary>
    public class Level
    {
        private LevelData data;
        private GameObject levelIcon;
        private LevelIcon lvl;
        public LevelScreenController controller;
        public Level(GameObject obj, int id)
        {
            levelIcon = Instantiate(obj);
            // The object tagged LevelPanel1 must exist when a Level is constructed. The scale is
            // reset to one after reparenting.
            levelIcon.transform.SetParent(GameObject.FindGameObjectWithTag("LevelPanel1").transform);
            levelIcon.transform.localScale = Vector2.one;
            lvl = levelIcon.GetComponent<LevelIcon>();
            lvl.setID(id);
            // Special levels are flagged on the icon and shown in their locked look.
            if(LEVELS_GLOBAL.isSpecialLevel(id))
            {
                lvl.isSpecial = true;
                lvl.setLockedLvl();
            }
            data = new LevelData(id);
        }
        /// <summary>
        /// Builds the locked icon first, then marks it completed with the given rate.
        /// </summary>
        public Level(GameObject obj, int id, int lvlRate)
            : this(obj, id)
        {
            unlock(lvlRate);
        }

        public void setActive()
        {
            data.unlock();
            lvl.unlock();
            lvl.setActive();
        }
        public void unlock(int rate)
        {
            data.completeLevel(rate);
            lvl.unlock(rate);
        }

        public void destroy()
        {
            // Removes the LevelIcon component and then the GameObject immediately, not at the end
            // of the frame.
            DestroyImmediate(levelIcon.GetComponent<LevelIcon>());
            DestroyImmediate(levelIcon);
        }




        /// <summary>
        /// Plain state record for one level. special is not set by either constructor, so it stays
        /// false until setSpecial is called.
        /// </summary>
        public class LevelData
        {
            int id;
            bool completed;
            bool unlocked;
            int rate;
            bool special;

            public LevelData(int id)
            {
                this.id = id;
                this.completed = false;
                this.unlocked = false;
                this.rate = 0;
            }

            public LevelData(int id, bool unlocked)
            {
                this.id = id;
                this.completed = false;
                this.unlocked = true;
                this.rate = 0;
            }

            public void unlock()
            {
                unlocked = true;
            }

            /// <summary>
            /// Completing a level also unlocks it, so a completed record is always unlocked.
            /// </summary>
            public void completeLevel(int rate)
            {
                this.completed = true;
                this.rate = rate;
                this.unlocked = true;
            }

            public int getID()
            {
                return id;
            }
            public bool isCompleted()
            {
                return completed;
            }
            public bool isUnlocked()
            {
                return unlocked;
            }
            public int getRate()
            {
                return rate;
            }
            public bool isSpecial()
            {
                return special;
            }
            public void setSpecial(bool t)
            {
                special = t;
            }
        }
    }

}
