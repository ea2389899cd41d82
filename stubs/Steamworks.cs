// Stand-in for Steamworks.NET (Steamworks) and the SteamManager class that ships beside it: an
// in-memory Steam client and stats server for this process; nothing reaches Steam or persists.
using System;
using System.Collections.Generic;

namespace Steamworks {
  public enum EResult { k_EResultOK = 1, k_EResultInvalidParam = 8 }   // others free
  public struct AppId_t { public uint m_AppId; }
  public struct CGameID {
    ulong m_GameID;
    public CGameID(AppId_t nAppID) { m_GameID = nAppID.m_AppId; }
    public static explicit operator ulong(CGameID that) => that.m_GameID;
  }
  public struct UserStatsReceived_t { public ulong m_nGameID;  public EResult m_eResult; }
  public struct UserStatsStored_t { public ulong m_nGameID;  public EResult m_eResult; }
  public struct UserAchievementStored_t { public ulong m_nGameID;  public string m_rgchAchievementName;  public uint m_nCurProgress;  public uint m_nMaxProgress; }

  public sealed class Callback<T> where T : struct {
    public delegate void DispatchDelegate(T param);
    readonly DispatchDelegate func;
    Callback(DispatchDelegate func) { this.func = func; }

    public static Callback<T> Create(DispatchDelegate func) {
      var c = new Callback<T>(func);
      SteamServer.callbacks.Add(c);
      return c;
    }

    // Queues a result; SteamManager hands it to every callback registered for T.
    internal static void post(T param) => SteamServer.queue.Add(() => {
      foreach (var o in SteamServer.callbacks.ToArray())
        if (o is Callback<T> c) {
          // A handler whose component was destroyed is dropped (the real wrapper drops it when collected).
          if (c.func.Target is UnityEngine.Object owner && owner == null) SteamServer.callbacks.Remove(c);
          else c.func(param);
        }
    });
  }

  /// <summary>The Steam client and stats server of this process.</summary>
  static class SteamServer {
    internal const uint appId = 1;   // this game's id
    internal static readonly List<object> callbacks = new();
    internal static readonly List<Action> queue = new();
    internal static readonly HashSet<string> stored = new(), unstored = new();   // achievements
    static SteamServer() {
      UnityEngine.Engine.resetting += () => { callbacks.Clear(); queue.Clear(); stored.Clear(); unstored.Clear(); };
    }
    internal static void dispatch() {
      var due = queue.ToArray();
      queue.Clear();
      foreach (var a in due) a();
    }
  }

  public static class SteamUserStats {
    public static bool RequestCurrentStats() {
      Callback<UserStatsReceived_t>.post(new UserStatsReceived_t { m_nGameID = SteamServer.appId, m_eResult = EResult.k_EResultOK });
      return true;
    }

    public static bool StoreStats() {
      Callback<UserStatsStored_t>.post(new UserStatsStored_t { m_nGameID = SteamServer.appId, m_eResult = EResult.k_EResultOK });
      foreach (var name in SteamServer.unstored) {
        SteamServer.stored.Add(name);
        Callback<UserAchievementStored_t>.post(new UserAchievementStored_t { m_nGameID = SteamServer.appId, m_rgchAchievementName = name });
      }
      SteamServer.unstored.Clear();
      return true;
    }

    // Setting one already achieved changes nothing, as on Steam.
    public static bool SetAchievement(string name) {
      if (!SteamServer.stored.Contains(name) && SteamServer.unstored.Add(name)) UnityEngine.Engine.Print("achievement: " + name);
      return true;
    }

    public static bool GetAchievement(string name, out bool achieved) {
      achieved = SteamServer.stored.Contains(name) || SteamServer.unstored.Contains(name);
      return true;
    }

    public static string GetAchievementDisplayAttribute(string name, string key) => key == "name" ? name : "";

    // The game never sets a stat, so every stat reads 0.
    public static bool GetStat(string name, out int data) { data = 0; return true; }

    public static bool ResetAllStats(bool achievementsToo) {
      if (achievementsToo) { SteamServer.stored.Clear(); SteamServer.unstored.Clear(); }
      return true;
    }
  }

  public static class SteamUtils { public static AppId_t GetAppID() => new AppId_t { m_AppId = SteamServer.appId }; }
}

/// <summary>Keeps the Steam client running: created on first use, it dispatches the queued callbacks every frame.</summary>
public class SteamManager : UnityEngine.MonoBehaviour
{
    static SteamManager instance;
    static SteamManager() { UnityEngine.Engine.resetting += () => instance = null; }

    public static bool Initialized {
        get {
            if (instance == null) {
                var go = new UnityEngine.GameObject("SteamManager");
                instance = go.AddComponent<SteamManager>();
                DontDestroyOnLoad(go);
            }
            return true;
        }
    }

    void Update() { Steamworks.SteamServer.dispatch(); }
}
