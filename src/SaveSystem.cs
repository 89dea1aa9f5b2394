using System;
using UnityEngine;

/// <summary>
/// Reads the save when the scene loads and writes it on quit. Each part loads its share from
/// loadData in its Start and writes it into saveData from OnExit.
/// </summary>
public class SaveSystem : MonoBehaviour
{
    public static Action OnExit;
    public static GameData loadData;
    public static GameData saveData;

    void Awake()
    {
        // Handlers of an earlier scene are dropped; the parts subscribe again in their Start.
        OnExit = null;
        // Null when there is no file or it cannot be read, so every part starts from its defaults.
        loadData = FileManager.LoadFile();
        saveData = new GameData();
    }

    void OnApplicationQuit()
    {
        if (OnExit != null)
            OnExit();
        FileManager.SaveFile(saveData);
    }
}
