using System;

/// <summary>
/// The stand-alone game's save file.
/// </summary>
public class SaveLoad : Singleton<SaveLoad>
{
    public void SaveGame()
    {
        throw new NotImplementedException("[model]");
    }

    public void LoadGame()
    {
        throw new NotImplementedException("[model]");
    }

    /// <summary>
    /// Deletes the save file.
    /// </summary>
    public void DelectRecord()
    {
        throw new NotImplementedException("[model]");
    }
}
