using UnityEngine;
using System.IO;

/// <summary>
/// The game's files and its file-server requests: the profile list, the update check and the run
/// that the score screen keeps until the kingdom has taken it.
/// </summary>
public class FileIO
{
	/// <summary>
	/// The run written by the score screen, kept until the kingdom saves it.
	/// </summary>
	private static string ScoreScreenRunPath
	{
		get { return Path.Combine(Application.dataPath, "scorescreen_run.txt"); }
	}

	/// <summary>
	/// A profile's folder: its kingdom save and, under "runs", one file per finished run.
	/// </summary>
	public static string ProfileFolder(string _profileName)
	{
		return Path.Combine(Application.dataPath, "profiles", _profileName);
	}

	public static string RunFolder(string _profileName)
	{
		return Path.Combine(ProfileFolder(_profileName), "runs");
	}

	private static string KingdomSavePath(string _profileName)
	{
		return Path.Combine(ProfileFolder(_profileName), "kingdom.json");
	}

	/// <summary>
	/// The save as JSON: SaveData's fields and properties; builder events and tasks by their own
	/// type, types by name.
	/// </summary>
	private static readonly System.Text.Json.JsonSerializerOptions saveOptions = new System.Text.Json.JsonSerializerOptions
	{
		IncludeFields = true,
		Converters = { new TypeJsonConverter(), new FieldsJsonConverter<GameEvent>(), new FieldsJsonConverter<TaskBase>() }
	};

	public void SaveKingdom(string _profileName, SaveData _data)
	{
		System.IO.Directory.CreateDirectory(ProfileFolder(_profileName));
		File.WriteAllText(KingdomSavePath(_profileName), System.Text.Json.JsonSerializer.Serialize(_data, saveOptions));
	}

	/// <summary>
	/// The profile's saved kingdom, or null when it has none.
	/// </summary>
	public SaveData LoadKingdom(string _profileName)
	{
		if (!File.Exists(KingdomSavePath(_profileName)))
		{
			return null;
		}
		return System.Text.Json.JsonSerializer.Deserialize<SaveData>(File.ReadAllText(KingdomSavePath(_profileName)), saveOptions);
	}

	/// <summary>
	/// A name usable as a file name: not blank and free of characters a file name cannot hold.
	/// </summary>
	public static bool IsValidFilename(string _name)
	{
		if (string.IsNullOrEmpty(_name) || _name.Trim().Length == 0)
		{
			return false;
		}
		return _name.IndexOfAny(Path.GetInvalidFileNameChars()) < 0 && _name.IndexOfAny(new char[] { '/', '\\', ':', '*', '?', '"', '<', '>', '|' }) < 0;
	}

	/// <summary>
	/// A run the score screen left behind was never saved: it joins the upload queue, and the
	/// file goes.
	/// </summary>
	public void LoadRunFromScoreScreen()
	{
		if (!File.Exists(ScoreScreenRunPath))
		{
			return;
		}
		DungeonRunSaveData run = DungeonRunParser.ParseDungeonRunString(File.ReadAllText(ScoreScreenRunPath));
		if (run != null)
		{
			InfoCarrier.GetInfoCarrier().DungeonRunUploadQueue.Add(run);
		}
		else
		{
			Debug.LogWarning("FileIO: the score screen's run could not be read and is dropped");
		}
		File.Delete(ScoreScreenRunPath);
	}

	/// <summary>
	/// Coming back from a dungeon the run has already been handled, so the kept copy goes.
	/// </summary>
	public void DeleteRunFromScoreScreen()
	{
		if (File.Exists(ScoreScreenRunPath))
		{
			File.Delete(ScoreScreenRunPath);
		}
	}

	public void LoadProfileList()
	{
		throw new System.NotImplementedException("J05");
	}

	public void CheckForUpdate()
	{
		throw new System.NotImplementedException("J06");
	}
}
