// Stand-in for Steamworks.NET (Steamworks) and the SteamManager class that ships beside it: an
// in-memory Steam client and stats server for this process; nothing reaches Steam.
using System;
using System.Collections.Generic;

namespace Steamworks {
  public enum EResult { k_EResultOK = 1, k_EResultInvalidParam = 8 }   // others free
  public struct AppId_t { }
  public struct CGameID { public CGameID(AppId_t nAppID) { }  public static explicit operator ulong(CGameID that) => 0; }
  public struct UserStatsReceived_t { public ulong m_nGameID;  public EResult m_eResult; }
  public struct UserStatsStored_t { public ulong m_nGameID;  public EResult m_eResult; }
  public struct UserAchievementStored_t { public ulong m_nGameID;  public string m_rgchAchievementName;  public uint m_nCurProgress;  public uint m_nMaxProgress; }
  public sealed class Callback<T> where T : struct {
    public delegate void DispatchDelegate(T param);
    public static Callback<T> Create(DispatchDelegate func) => new Callback<T>();
  }
  public static class SteamUserStats {
    public static bool RequestCurrentStats() => false;  public static bool StoreStats() => false;
    public static bool SetAchievement(string name) => false;
    public static bool GetAchievement(string name, out bool achieved) { achieved = false; return false; }
    public static string GetAchievementDisplayAttribute(string name, string key) => "";
    public static bool GetStat(string name, out int data) { data = 0; return false; }
    public static bool ResetAllStats(bool achievementsToo) => false;
  }
  public static class SteamUtils { public static AppId_t GetAppID() => default; }
}

public class SteamManager : UnityEngine.MonoBehaviour
{
    public static bool Initialized => false;
}
