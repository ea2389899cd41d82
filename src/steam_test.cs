using UnityEngine;
using System;
using Steamworks;

/// <summary>
/// Keeps the game's view of Steam stats and achievements: loads them after start, lets the static
/// level methods unlock achievements, and draws a debug overview. Awake keeps only one instance
/// alive across scene loads.
/// </summary>
public class steam_test : MonoBehaviour
{
    protected Callback<UserStatsReceived_t> m_UserStatsReceived;
    protected Callback<UserStatsStored_t> m_UserStatsStored;
    protected Callback<UserAchievementStored_t> m_UserAchievementStored;

    private CGameID m_GameID;
    private bool m_bRequestedStats;
    private bool m_bStatsValid;
    private bool m_bStoreStats;
    private float m_flGameFeetTraveled;
    private float m_ulTickCountGameStart;
    private double m_flGameDurationSeconds;

    /// <summary>
    /// Static so the static level methods can write them without an instance and Render can show
    /// them. OnUserStatsReceived overwrites them with the values stored on Steam.
    /// </summary>
    static int m_lvl;
    static int m_time;
    static int m_points;
    static int m_skulls;
    static int m_eyes;
    static int m_brains;
    static int m_complete;

    static int m_levelComplete;
    static int m_bonusLevelComplete;

    public static steam_test instance;
    static bool[] achs;
    
    /// <summary>
    /// Each member's ToString() is the API name sent to Steam, so renaming a member changes which
    /// achievement is set or read.
    /// </summary>
    enum Achievement : int
    {
        ACH_COMPLETE_LEVEL,      
        ACH_COMPLETE_BONUS,
        ACH_LVL_20,
        ACH_LVL_40,
        ACH_LVL_60,
        ACH_LVL_80,
        ACH_LVL_120,
        ACH_TIME_5,
        ACH_TIME_15,
        ACH_POINTS_10,
        ACH_POINTS_30,
        ACH_POINTS_60,
        ACH_POINTS_100,
        ACH_POINTS_150,
        ACH_POINTS_200,
        ACH_POINTS_300,
        ACH_POINTS_350,

        ACH_EYES_40,
        ACH_BRAINS_30,
        ACH_SKULLS_20,

        ACH_COMPLETE,
        ACH_TIME_10,
    };

    /// <summary>
    /// A class rather than a struct, because OnUserStatsReceived passes ach.m_bAchieved as an out
    /// argument inside a foreach. That only compiles when the loop variable is a reference.
    /// </summary>
    private class Achievement_t
    {
        public Achievement m_eAchievementID;
        public string m_strName;
        public string m_strDescription;
        public bool m_bAchieved;

        /// <summary>
        /// Creates an Achievement. You must also mirror the data provided here in https://partner.steamgames.com/apps/achievements/yourappid
        /// </summary>
        /// <param name="achievementID">The "API Name Progress Stat" used to uniquely identify the achievement.</param>
        /// <param name="name">The "Display Name" that will be shown to players in game and on the Steam Community.</param>
        /// <param name="desc">The "Description" that will be shown to players in game and on the Steam Community.</param>
        public Achievement_t(Achievement achievementID, string name, string desc)
        {
            m_eAchievementID = achievementID;
            m_strName = name;
            m_strDescription = desc;
            m_bAchieved = false;
        }
    }

    // Defining our achievements
    private static Achievement_t[] m_Achievements = new Achievement_t[] {
        new Achievement_t(Achievement.ACH_COMPLETE_LEVEL, "Welcome to graveyard", "Complete first level"),
        new Achievement_t(Achievement.ACH_COMPLETE_BONUS, "Pumpkin collector", "Complete first bonus level"),
        new Achievement_t(Achievement.ACH_LVL_20, "Level 20!", "Complete 20 levels"),
        new Achievement_t(Achievement.ACH_LVL_40, "Level 40!", "Complete 40 levels"),
        new Achievement_t(Achievement.ACH_LVL_60, "Level 60!", "Complete 60 levels"),
        new Achievement_t(Achievement.ACH_LVL_80, "Level 80!", "Complete 80 levels"),
        new Achievement_t(Achievement.ACH_LVL_120, "Level 120!", "Complete 120 levels"),
        new Achievement_t(Achievement.ACH_TIME_5, "Fast as lightning!", "Complete any level under 5 sec"),
        new Achievement_t(Achievement.ACH_TIME_15, "Be quick or be dead!", "Complete any level under 15 sec"),
        new Achievement_t(Achievement.ACH_POINTS_10, "Graveyard collector", "Earn 10 points"),
        new Achievement_t(Achievement.ACH_POINTS_30, "Graveyard collector II", "Earn 30 points"),
        new Achievement_t(Achievement.ACH_POINTS_60, "Graveyard collector III", "Earn 60 points"),
        new Achievement_t(Achievement.ACH_POINTS_100, "Graveyard collector IV", "Earn 100 points"),
        new Achievement_t(Achievement.ACH_POINTS_150, "Graveyard collector V", "Earn 150 points"),
        new Achievement_t(Achievement.ACH_POINTS_200, "Graveyard collector VI", "Earn 200 points"),
        new Achievement_t(Achievement.ACH_POINTS_300, "Graveyard collector VII", "Earn 300 points"),
        new Achievement_t(Achievement.ACH_POINTS_350, "Graveyard collector VIII", "Earn 350 points"),
        new Achievement_t(Achievement.ACH_EYES_40, "Eye eater", "Eat 40 eyes"),
        new Achievement_t(Achievement.ACH_BRAINS_30, "Brain eater", "Eat 30 brains"),
        new Achievement_t(Achievement.ACH_SKULLS_20, "Skull eater", "Eat 20 skulls"),
        new Achievement_t(Achievement.ACH_COMPLETE, "Master of the graveyard!", "Earn all achievements"),
        new Achievement_t(Achievement.ACH_TIME_10, "You can be faster!", "Complete any level under 10 sec")
    };

    void OnEnable()
    {
        // Without Steam the callbacks are never registered, so stats are never received and
        // nothing is stored from Update.
        if (!SteamManager.Initialized)
            return;

        // Cache the GameID for use in the Callbacks
        m_GameID = new CGameID(SteamUtils.GetAppID());

        // Held in fields so the handlers stay registered while this component lives.
        m_UserStatsReceived = Callback<UserStatsReceived_t>.Create(OnUserStatsReceived);
        m_UserStatsStored = Callback<UserStatsStored_t>.Create(OnUserStatsStored);
        m_UserAchievementStored = Callback<UserAchievementStored_t>.Create(OnAchievementStored);

        // These need to be reset to get the stats upon an Assembly reload in the Editor.
        m_bRequestedStats = false;
        m_bStatsValid = false;

        test();
    }

    void Update()
    {
        if (!SteamManager.Initialized)
            return;

        // Once this flag is set, Update never requests again. A false return from
        // RequestCurrentStats leaves it unset, so the request is retried next frame.
        if (!m_bRequestedStats)
        {
            // Is Steam Loaded? if no, can't get stats, done
            if (!SteamManager.Initialized)
            {
                m_bRequestedStats = true;
                return;
            }

            // If yes, request our stats
            bool bSuccess = SteamUserStats.RequestCurrentStats();

            // This function should only return false if we weren't logged in, and we already checked that.
            // But handle it being false again anyway, just ask again later.
            m_bRequestedStats = bSuccess;
        }

        // StoreStats is only attempted after OnUserStatsReceived has succeeded. Until then a
        // pending m_bStoreStats just waits.
        if (!m_bStatsValid)
            return;

        // Store stats in the Steam database if necessary
        if (m_bStoreStats)
        {
            // already set any achievements in UnlockAchievement

            bool bSuccess = SteamUserStats.StoreStats();
            // If this failed, we never sent anything to the server, try
            // again later.
            m_bStoreStats = !bSuccess;
        }

    }

    //-----------------------------------------------------------------------------
    // Purpose: Accumulate distance traveled
    //-----------------------------------------------------------------------------
    public void AddDistanceTraveled(float flDistance)
    {
        m_flGameFeetTraveled += flDistance;
    }

    //-----------------------------------------------------------------------------
    // Purpose: Unlock this achievement
    //-----------------------------------------------------------------------------
    private void UnlockAchievement(Achievement_t achievement)
    {
        // The local flag only updates the debug overview. The StoreStats call is deferred to
        // Update through m_bStoreStats. The static level methods do not use this path; they call
        // StoreStats themselves.
        achievement.m_bAchieved = true;

        // mark it down
        SteamUserStats.SetAchievement(achievement.m_eAchievementID.ToString());

        // Store stats end of frame
        m_bStoreStats = true;
    }

    //-----------------------------------------------------------------------------
    // Purpose: We have stats data from Steam. It is authoritative, so update
    //			our data with those results now.
    //-----------------------------------------------------------------------------
    private void OnUserStatsReceived(UserStatsReceived_t pCallback)
    {
        if (!SteamManager.Initialized)
        {
            return;
        }

        // we may get callbacks for other games' stats arriving, ignore them
        if ((ulong)m_GameID == pCallback.m_nGameID)
        {
            if (EResult.k_EResultOK == pCallback.m_eResult)
            {
                UnityEngine.Debug.Log("Received stats and achievements from Steam\n");

                m_bStatsValid = true;

                // load achievements
                foreach (Achievement_t ach in m_Achievements)
                {
                    // The out argument writes straight into the shared m_Achievements entry. When
                    // the call succeeds, Steam's display strings replace the constructor text.
                    bool ret = SteamUserStats.GetAchievement(ach.m_eAchievementID.ToString(), out ach.m_bAchieved);
                    if (ret)
                    {
                        ach.m_strName = SteamUserStats.GetAchievementDisplayAttribute(ach.m_eAchievementID.ToString(), "name");
                        ach.m_strDescription = SteamUserStats.GetAchievementDisplayAttribute(ach.m_eAchievementID.ToString(), "desc");
                    }
                    else
                    {
                        Debug.LogWarning("SteamUserStats.GetAchievement failed for Achievement " + ach.m_eAchievementID + "\nIs it registered in the Steam Partner site?");
                    }
                }

                //Load stats

                SteamUserStats.GetStat("lvl", out m_lvl);
                // Stat API names must match the names configured on Steam exactly, including the
                // capital P in "Points".
                SteamUserStats.GetStat("time", out m_time);
                SteamUserStats.GetStat("Points", out m_points);
                SteamUserStats.GetStat("skulls", out m_skulls);
                SteamUserStats.GetStat("eyes", out m_eyes);
                SteamUserStats.GetStat("brains", out m_brains);
                SteamUserStats.GetStat("complete", out m_complete);

                SteamUserStats.GetStat("levelComplete", out m_levelComplete);
                SteamUserStats.GetStat("bonusLevelComplete", out m_bonusLevelComplete);
            }
            else
            {
                UnityEngine.Debug.Log("RequestStats - failed, " + pCallback.m_eResult);
            }
        }
    }

    //-----------------------------------------------------------------------------
    // Purpose: Our stats data was stored!
    //-----------------------------------------------------------------------------
    private void OnUserStatsStored(UserStatsStored_t pCallback)
    {
        // we may get callbacks for other games' stats arriving, ignore them
        if ((ulong)m_GameID == pCallback.m_nGameID)
        {
            if (EResult.k_EResultOK == pCallback.m_eResult)
            {
                UnityEngine.Debug.Log("StoreStats - success");
            }
            else if (EResult.k_EResultInvalidParam == pCallback.m_eResult)
            {
                // One or more stats we set broke a constraint. They've been reverted,
                // and we should re-iterate the values now to keep in sync.
                UnityEngine.Debug.Log("StoreStats - some failed to validate");
                // Fake up a callback here so that we re-load the values.
                UserStatsReceived_t callback = new UserStatsReceived_t
                {
                    m_eResult = EResult.k_EResultOK,
                    m_nGameID = (ulong)m_GameID
                };
                // Re-reading through the received handler reloads both achievements and stats, so
                // the static fields match the reverted server values.
                OnUserStatsReceived(callback);
            }
            else
            {
                UnityEngine.Debug.Log("StoreStats - failed, " + pCallback.m_eResult);
            }
        }
    }

    //-----------------------------------------------------------------------------
    // Purpose: An achievement was stored
    //-----------------------------------------------------------------------------
    private void OnAchievementStored(UserAchievementStored_t pCallback)
    {
        // we may get callbacks for other games' stats arriving, ignore them
        if ((ulong)m_GameID == pCallback.m_nGameID)
        {
            // A max progress of 0 means a real unlock. Any other value is only a progress
            // notification.
            if (0 == pCallback.m_nMaxProgress)
            {
                Debug.Log("Achievement '" + pCallback.m_rgchAchievementName + "' unlocked!");
            }
            else
            {
                Debug.Log("Achievement '" + pCallback.m_rgchAchievementName + "' progress callback, (" + pCallback.m_nCurProgress + "," + pCallback.m_nMaxProgress + ")");
            }
        }
    }

    /// <summary>
    /// Uses GUILayout, so it must be called from an OnGUI pass.
    /// </summary>
    public void Render()
    {
        if (!SteamManager.Initialized) { GUILayout.Label("Steamworks not Initialized"); return; }

        GUILayout.Label("First completed: " + m_lvl);
        GUILayout.Label("Time: " + m_time);
        GUILayout.Label("Total points: " + m_points);
        GUILayout.Label("Total skulls: " + m_skulls);
        GUILayout.Label("Total eyes: " + m_eyes);
        GUILayout.Label("Total brains: " + m_brains);
        GUILayout.Label("Total completed: " + m_complete);
        GUILayout.Label("First level completed: " + m_levelComplete);
        GUILayout.Label("First bonus level completed: " + m_bonusLevelComplete);


        // Achievements are drawn in a 300-pixel-wide column at the right edge of the screen. The
        // stats labels above stay on the left.
        GUILayout.BeginArea(new Rect(Screen.width - 300, 0, 300, 800));

        foreach (Achievement_t ach in m_Achievements) {
            GUILayout.Label(ach.m_eAchievementID.ToString());
            GUILayout.Label(ach.m_strName + " - " + ach.m_strDescription);
            GUILayout.Label("Achieved: " + ach.m_bAchieved);
            GUILayout.Space(20);
        }

        // FOR TESTING ONLY
        if (GUILayout.Button("RESET STATS AND ACHIEVEMENTS")) {
            // Passing true also clears achievements. The following request makes
            // OnUserStatsReceived reload everything, so the overview shows the reset values.
            SteamUserStats.ResetAllStats(true);
            SteamUserStats.RequestCurrentStats();
        }

        GUILayout.EndArea();
    }

    void Awake()
    {
        // Runs before the duplicate check, so a duplicate is briefly marked persistent before its
        // GameObject is destroyed.
        DontDestroyOnLoad(this);
        if (instance != null && instance != this)
        {
            Destroy(gameObject);
            return;
        }

        instance = this;

        achs = new bool[19];
        for (int i = 0; i < achs.Length; i++) {
            achs[i] = false;
        }
    }

    void test()
    { 
    }

    /// <summary>
    /// The nested checks pick exactly one tier per call. Example: 120 or more sets ACH_LVL_120 (and
    /// ACH_COMPLETE once every other achievement is earned), 85 sets only ACH_LVL_80, and 45 sets
    /// only ACH_LVL_40. Below 20, only exactly 1 or 3 set anything. Lower tiers are never set by a
    /// high value, so they depend on earlier calls. m_lvl is only kept locally and is not written
    /// as a Steam stat here.
    /// </summary>
    public static void levelComplete(int lvl) {
        m_lvl = lvl;
        Debug.Log("levels completed: " + lvl);

        if (lvl < 120) { //120
            if (lvl < 80) { //80
                if (lvl < 60) { //60
                    if (lvl < 40) { //40
                        if (lvl < 20) { //20
                            if (lvl == 1) { //1
                                //001 - przejdz pierwszy level
                                Debug.Log("001 - przejdz pierwszy level");
                                m_levelComplete = 1;
                                // Set and stored immediately. This path does not wait for
                                // m_bStatsValid the way Update does.
                                SteamUserStats.SetAchievement(Achievement.ACH_COMPLETE_LEVEL.ToString());
                                SteamUserStats.StoreStats();
                            } else if (lvl == 3) { //3
                                //002 - przejdź pierwszy level bonusowy
                                Debug.Log("002 - przejdź pierwszy level bonusowy");
                                m_bonusLevelComplete = 1;
                                SteamUserStats.SetAchievement(Achievement.ACH_COMPLETE_BONUS.ToString());
                                SteamUserStats.StoreStats();
                            }
                        } else {//20
                            //003 - dojdz do 20 levelu
                            Debug.Log("003 - dojdz do 20 levelu");
                            SteamUserStats.SetAchievement(Achievement.ACH_LVL_20.ToString());
                            SteamUserStats.StoreStats();
                        }
                    } else { //40
                        //004 - dojdz do 40 levelu
                        Debug.Log("004 - dojdz do 40 levelu");
                        SteamUserStats.SetAchievement(Achievement.ACH_LVL_40.ToString());
                        SteamUserStats.StoreStats();
                    }
                } else { //60
                    //005 - dojdz do 60 levelu
                    Debug.Log("005 - dojdz do 60 levelu");
                    SteamUserStats.SetAchievement(Achievement.ACH_LVL_60.ToString());
                    SteamUserStats.StoreStats();
                }
            } else { //80
                //006 - dojdz do 80 levelu
                Debug.Log("006 - dojdz do 80 levelu");
                SteamUserStats.SetAchievement(Achievement.ACH_LVL_80.ToString());
                SteamUserStats.StoreStats();
            }
        } else { //120
            //007 - dojdz do 120 levelu
            Debug.Log("007 - dojdz do 120 levelu");
            SteamUserStats.SetAchievement(Achievement.ACH_LVL_120.ToString());
            // Granted with the top level tier only once every other achievement is earned.
            bool all = true;
            foreach (Achievement_t ach in m_Achievements) {
                bool achieved;
                SteamUserStats.GetAchievement(ach.m_eAchievementID.ToString(), out achieved);
                if (!achieved && ach.m_eAchievementID != Achievement.ACH_COMPLETE) {
                    all = false;
                }
            }
            if (all) {
                SteamUserStats.SetAchievement(Achievement.ACH_COMPLETE.ToString());
            }
            SteamUserStats.StoreStats();
        }
    }

    public static void levelCompleteTime(float t) {
        // The stored time is rounded up, but the check below uses the raw value. Example: 4.2 s
        // gives m_time 5 and still unlocks ACH_TIME_5.
        m_time = Mathf.CeilToInt(t);
        Debug.Log("time : " + t);
        // Each tier is checked on its own, so 4 s sets ACH_TIME_5, ACH_TIME_10 and ACH_TIME_15.
        if (t < 5f) {
            //008 - skoncz dowolny level w mniej niz 5 sekund
            Debug.Log("008 - skoncz dowolny level w mniej niz 5 sekund");
            SteamUserStats.SetAchievement(Achievement.ACH_TIME_5.ToString());
            SteamUserStats.StoreStats();
        }
        if (t < 10f) {
            //009 - skoncz dowolny level w mniej niz 10 sekund
            Debug.Log("009 - skoncz dowolny level w mniej niz 10 sekund");
            SteamUserStats.SetAchievement(Achievement.ACH_TIME_10.ToString());
            SteamUserStats.StoreStats();
        }
        if (t < 15f) {
            //010 - skoncz dowolny level w mniej niz 15 sekund
            Debug.Log("010 - skoncz dowolny level w mniej niz 15 sekund");
            SteamUserStats.SetAchievement(Achievement.ACH_TIME_15.ToString());
            SteamUserStats.StoreStats();
        }
    }

    /// <summary>
    /// Score tiers use the same one-tier-per-call pattern with inclusive lower bounds. Example: 350
    /// sets ACH_POINTS_350, 250 sets only ACH_POINTS_200, and under 10 sets nothing. The eye, brain
    /// and skull counts are checked independently afterwards and are not copied into m_eyes,
    /// m_brains or m_skulls.
    /// </summary>
    public static void levelCompleteScore(int score, int eyes, int brains, int skulls) {
        m_points = score;
        if (score < 350) {
            if (score < 300) {
                if (score < 200) {
                    if (score < 150) {
                        if (score < 100) {
                            if (score < 60) {
                                if (score < 30) {
                                    if (score < 10) {
                                    } else {
                                        //011 - zdobadz lacznie 10 czaszek
                                        Debug.Log("011 - zdobadz lacznie 10 czaszek");
                                        SteamUserStats.SetAchievement(Achievement.ACH_POINTS_10.ToString());
                                        SteamUserStats.StoreStats();
                                    }
                                } else {
                                    //012 - zdobadz lacznie 30 czaszek
                                    Debug.Log("012 - zdobadz lacznie 30 czaszek");
                                    SteamUserStats.SetAchievement(Achievement.ACH_POINTS_30.ToString());
                                    SteamUserStats.StoreStats();
                                }
                            } else {
                                //013 - zdobadz lacznie 60 czaszek
                                Debug.Log("013 - zdobadz lacznie 60 czaszek");
                                SteamUserStats.SetAchievement(Achievement.ACH_POINTS_60.ToString());
                                SteamUserStats.StoreStats();
                            }
                        } else {
                            //014 - zdobadz lacznie 100 czaszek
                            Debug.Log("014 - zdobadz lacznie 100 czaszek");
                            SteamUserStats.SetAchievement(Achievement.ACH_POINTS_100.ToString());
                            SteamUserStats.StoreStats();
                        }
                    } else {
                        //015 - zdobadz lacznie 150 czaszek
                        Debug.Log("015 - zdobadz lacznie 150 czaszek");
                        SteamUserStats.SetAchievement(Achievement.ACH_POINTS_150.ToString());
                        SteamUserStats.StoreStats();
                    }
                } else {
                    //016 - zdobadz lacznie 200 czaszek
                    Debug.Log("016 - zdobadz lacznie 200 czaszek");
                    SteamUserStats.SetAchievement(Achievement.ACH_POINTS_200.ToString());
                    SteamUserStats.StoreStats();
                }
            } else {
                //017 - zdobadz lacznie 300 czaszek
                Debug.Log("017 - zdobadz lacznie 300 czaszek");
                SteamUserStats.SetAchievement(Achievement.ACH_POINTS_300.ToString());
                SteamUserStats.StoreStats();
            }
        } else {
            //018 - zdobadz lacznie 350 czaszek
            Debug.Log("018 - zdobadz lacznie 350 czaszek");
            SteamUserStats.SetAchievement(Achievement.ACH_POINTS_350.ToString());
            SteamUserStats.StoreStats();
        }

        // Each threshold is inclusive. For example, exactly 40 eyes unlocks ACH_EYES_40.
        if (eyes >= 40) {
            SteamUserStats.SetAchievement(Achievement.ACH_EYES_40.ToString());
            SteamUserStats.StoreStats();
        }
        if (brains >= 30) {
            SteamUserStats.SetAchievement(Achievement.ACH_BRAINS_30.ToString());
            SteamUserStats.StoreStats();
        }
        if (skulls >= 20) {
            SteamUserStats.SetAchievement(Achievement.ACH_SKULLS_20.ToString());
            SteamUserStats.StoreStats();
        }
    }
}
