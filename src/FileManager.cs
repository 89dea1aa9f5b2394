/*
 * Saves and loads GameData as JSON in one file under the app's persistent data folder, and each
 * save overwrites that file. Loading gives null when the file is missing or cannot be read or
 * parsed.
 */
using System.IO;
using UnityEngine;

public static class FileManager
{
    static string path = Application.persistentDataPath + "/gameData.data";
    public static void SaveFile(GameData data)
    {
        string json = JsonUtility.ToJson(data);
        File.WriteAllText(path, json);
    }

    public static GameData LoadFile()
    {
        GameData result;
        if (File.Exists(path))
        {
            try
            {
                result = JsonUtility.FromJson<GameData>(File.ReadAllText(path));
            }
            catch
            {
                result = null;
            }
        }
        else
        {
            result = null;
        }
        return result;
    }
}
