/*
 * Writes and reads two BinaryFormatter snapshots under Application.persistentDataPath: player
 * progress in savedGame.ppg and settings in settings.ppg. Each save method serializes the current
 * static object. Each load method replaces that object only when its file exists, and reports
 * through its bool result whether anything was read.
 */
using UnityEngine;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;

public static class SaveLoad
{
    public static void Save()
    {
        BinaryFormatter bf = new BinaryFormatter();
        // File.Create truncates an existing file, so each save fully replaces the previous
        // snapshot instead of appending to it.
        FileStream file = File.Create(Application.persistentDataPath + "/savedGame.ppg");
        bf.Serialize(file, PLAYER_PROGRESS.progressData);
        file.Close();
    }
    public static bool Load()
    {
        // A missing file returns false and leaves progressData as it was. A file of another type
        // makes the cast throw; the using declaration still closes the file.
        if (File.Exists(Application.persistentDataPath + "/savedGame.ppg"))
        {
            BinaryFormatter bf = new BinaryFormatter();
            using FileStream file = File.Open(Application.persistentDataPath + "/savedGame.ppg", FileMode.Open);
            PLAYER_PROGRESS.progressData = (PLAYER_PROGRESS.PROGRES_DATA)bf.Deserialize(file);
            return true;
        }
        else
        {
            return false;
        }
    }

    public static void SaveSettings()
    {
        BinaryFormatter bf = new BinaryFormatter();
        FileStream file = File.Create(Application.persistentDataPath + "/settings.ppg");
        bf.Serialize(file, GLOBAL.settings);
        file.Close();
    }

    public static bool LoadSettings()
    {
        // Same contract as Load: it returns false and leaves GLOBAL.settings untouched when the
        // file is absent, and a payload of another type throws at the cast.
        if (File.Exists(Application.persistentDataPath + "/settings.ppg"))
        {
            BinaryFormatter bf = new BinaryFormatter();
            using FileStream file = File.Open(Application.persistentDataPath + "/settings.ppg", FileMode.Open);
            GLOBAL.settings = (GLOBAL.SETTINGS)bf.Deserialize(file);
            return true;
        }
        else
        {
            return false;
        }
    }
}
