using UnityEngine;
using System;
using System.Collections.Generic;
using System.IO;

/// <summary>
/// The stand-alone game's save file, under Application.persistentDataPath: the guild record of
/// ServerGuildManager.ToBytes, then the mission progress (an Int16 count, then per mission its
/// id, completions, all completions, best score and best rating).
/// </summary>
public class SaveLoad : Singleton<SaveLoad>
{
    private const string FILE_NAME = "GameRecord.sav";

    private string FilePath
    {
        get { return Path.Combine(Application.persistentDataPath, FILE_NAME); }
    }

    /// <summary>
    /// True when a save file exists.
    /// </summary>
    public bool HasSave
    {
        get { return File.Exists(FilePath); }
    }

    /// <summary>
    /// Writes the save; the old file is replaced only once the new one is written whole.
    /// </summary>
    public void SaveGame()
    {
        if (GameWorld.MyGuild == null)
        {
            Debug.LogError("SaveLoad.SaveGame() ERROR, myGuild is null!");
            return;
        }
        MemoryStream stream = new MemoryStream();
        BinaryWriter writer = new BinaryWriter(stream);
        Singleton<ServerGuildManager>.Instance.ToBytes(writer);

        List<Raid> raidList = new List<Raid>();
        foreach (Raid raid in Raid.GetAllRaidList())
        {
            if (raid.AllFinishCount > 0 || raid.CompleteCount > 0)
            {
                raidList.Add(raid);
            }
        }
        writer.Write((Int16)raidList.Count);
        foreach (Raid raid in raidList)
        {
            writer.Write(raid.RaidID);
            writer.Write(raid.CompleteCount);
            writer.Write(raid.AllFinishCount);
            writer.Write(raid.Score);
            writer.Write((int)raid.Rating);
        }
        writer.Flush();

        string path = FilePath;
        string tempPath = path + ".tmp";
        File.WriteAllBytes(tempPath, stream.ToArray());
        File.Move(tempPath, path, true);
        Debug.Log("SaveLoad.SaveGame() saved " + path);
    }

    /// <summary>
    /// Reads the save into a new guild and the mission progress; with no save nothing changes.
    /// </summary>
    public void LoadGame()
    {
        string path = FilePath;
        if (!File.Exists(path))
        {
            Debug.Log("SaveLoad.LoadGame() no save at " + path);
            return;
        }
        try
        {
            using (BinaryReader reader = new BinaryReader(new MemoryStream(File.ReadAllBytes(path))))
            {
                Singleton<ServerGuildManager>.Instance.FromBytes(reader);

                Int16 raidNum = reader.ReadInt16();
                for (int i = 0; i < raidNum; i++)
                {
                    Proto_JavaNet.TaskObj task = new Proto_JavaNet.TaskObj();
                    task.pointsid = reader.ReadInt32();
                    task.finishedTimes = reader.ReadInt32();
                    task.allFinishedTimes = reader.ReadInt32();
                    task.maxPoint = reader.ReadInt32();
                    task.maxRating = reader.ReadInt32();
                    Raid raid = Raid.GetRaidByID(task.pointsid);
                    if (raid != null)
                    {
                        raid.update(task);
                    }
                }
            }
        }
        catch (Exception ex)
        {
            Debug.LogError("SaveLoad.LoadGame() ERROR, bad save " + path + ": " + ex.Message);
        }
    }

    /// <summary>
    /// Deletes the save file and forgets the mission progress it held.
    /// </summary>
    public void DelectRecord()
    {
        string path = FilePath;
        if (File.Exists(path))
        {
            File.Delete(path);
        }
        Raid.InitRaidList();
    }
}
