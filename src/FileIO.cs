using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Xml;
using System.Xml.Linq;

/// <summary>
/// The game's files and its file-server requests: the profiles, the update check and the run
/// that the score screen keeps until the kingdom has taken it. A profile is one file in the
/// profiles folder beside the player preferences, holding its SaveData field by field.
/// </summary>
public class FileIO
{
	private static string ProfilesFolder
	{
		get { return Path.Combine(Application.persistentDataPath, "profiles"); }
	}

	private static string ProfilePath(string _profileName)
	{
		return Path.Combine(ProfilesFolder, _profileName + ".sav");
	}

	/// <summary>
	/// The run written by the score screen, kept until the kingdom saves it.
	/// </summary>
	private static string ScoreScreenRunPath
	{
		get { return Path.Combine(Application.dataPath, "scorescreen_run.txt"); }
	}

	/// <summary>
	/// A profile's folder beside its save: under "runs", one file per finished run.
	/// </summary>
	public static string ProfileFolder(string _profileName)
	{
		return Path.Combine(ProfilesFolder, _profileName);
	}

	public static string RunFolder(string _profileName)
	{
		return Path.Combine(ProfileFolder(_profileName), "runs");
	}

	/// <summary>
	/// The live kingdom is saved as the profile's save.
	/// </summary>
	public void SaveKingdom(string _profileName, SaveData _data)
	{
		_data.profileName = _profileName;
		SaveProfile(_data);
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

	/// <summary>
	/// Answers with UIShowProfilePanelEvent, or UIProfileListErrorEvent when the folder cannot be read.
	/// </summary>
	public void LoadProfileList()
	{
		List<string> names = new List<string>();
		try
		{
			System.IO.Directory.CreateDirectory(ProfilesFolder);
			foreach (string file in System.IO.Directory.GetFiles(ProfilesFolder, "*.sav"))
			{
				names.Add(Path.GetFileNameWithoutExtension(file));
			}
		}
		catch (Exception e)
		{
			Debug.LogWarning("FileIO: the profile list could not be read: " + e.Message);
			EventManager.AddEvent(new UIProfileListErrorEvent());
			return;
		}
		names.Sort(StringComparer.Ordinal);
		EventManager.AddEvent(new UIShowProfilePanelEvent(names));
	}

	/// <summary>
	/// The profile's save, or null when there is none of that name.
	/// </summary>
	public SaveData LoadProfile(string _profileName)
	{
		if (!File.Exists(ProfilePath(_profileName)))
		{
			return null;
		}
		return (SaveData)Read(XElement.Load(ProfilePath(_profileName)));
	}

	public void SaveProfile(SaveData _data)
	{
		System.IO.Directory.CreateDirectory(ProfilesFolder);
		Write("SaveData", _data).Save(ProfilePath(_data.profileName));
	}

	public void DeleteProfile(string _profileName)
	{
		File.Delete(ProfilePath(_profileName));
	}

	/// <summary>
	/// The answer comes back as UIShowUpdateStatusEvent: "text\nURL" when an update is offered.
	/// A connection error is no answer: the start screen's update button tells of it.
	/// </summary>
	public void CheckForUpdate()
	{
		AutoSingletonBehaviour<CoroutineUtils>.instance.StartCoroutine(WWWCheckForUpdate());
	}

	IEnumerator WWWCheckForUpdate()
	{
		WWWForm form = new WWWForm();
		form.AddField("action", "update");
		WWW webConnection = new WWW("https://www.game-server.example/update.php?junkData=" + Guid.NewGuid().ToString(), form);
		yield return webConnection;
		GameObject playPanel = GameObject.Find("PlayPanel");
		if (webConnection.error == null)
		{
			EventManager.AddEvent(new UIShowUpdateStatusEvent(webConnection.text));
		}
		else if (playPanel != null)
		{
			playPanel.GetComponent<StartupPlayPanel>().UpdateButtonText = TextManager.getTextManager().GetText("System_ServerConnectionError");
			playPanel.GetComponent<StartupPlayPanel>().RefreshPanel();
		}
	}

	/// <summary>
	/// An element named _name: its type (unless a plain value), then its text, items or fields.
	/// Scene objects are not saved.
	/// </summary>
	private static XElement Write(string _name, object _value)
	{
		XElement element = new XElement(_name);
		if (_value == null || _value is UnityEngine.Object)
		{
			return element;
		}
		Type type = _value.GetType();
		element.SetAttributeValue("type", type.Assembly == typeof(FileIO).Assembly ? type.FullName : type.AssemblyQualifiedName);
		if (_value is Type)
		{
			element.Value = ((Type)_value).AssemblyQualifiedName;
		}
		else if (type.IsPrimitive || type.IsEnum || _value is string || _value is decimal || _value is DateTime)
		{
			element.Value = Convert.ToString(_value, CultureInfo.InvariantCulture);
		}
		else if (_value is IDictionary)
		{
			foreach (DictionaryEntry entry in (IDictionary)_value)
			{
				element.Add(Write("key", entry.Key), Write("value", entry.Value));
			}
		}
		else if (_value is IList)
		{
			foreach (object item in (IList)_value)
			{
				element.Add(Write("item", item));
			}
		}
		else
		{
			foreach (FieldInfo field in Fields(type))
			{
				element.Add(Write(XmlConvert.EncodeLocalName(field.Name), field.GetValue(_value)));
			}
		}
		return element;
	}

	private static object Read(XElement _element)
	{
		if (_element.Attribute("type") == null)
		{
			return null;
		}
		string typeName = _element.Attribute("type").Value;
		Type type = typeof(FileIO).Assembly.GetType(typeName) ?? Type.GetType(typeName);
		if (typeof(Type).IsAssignableFrom(type))
		{
			return Type.GetType(_element.Value);
		}
		if (type.IsEnum)
		{
			return Enum.Parse(type, _element.Value);
		}
		if (type.IsPrimitive || type == typeof(string) || type == typeof(decimal) || type == typeof(DateTime))
		{
			return Convert.ChangeType(_element.Value, type, CultureInfo.InvariantCulture);
		}
		List<XElement> children = new List<XElement>(_element.Elements());
		if (type.IsArray)
		{
			Array array = Array.CreateInstance(type.GetElementType(), children.Count);
			for (int i = 0; i < children.Count; i++)
			{
				array.SetValue(Read(children[i]), i);
			}
			return array;
		}
		if (typeof(IDictionary).IsAssignableFrom(type))
		{
			IDictionary dictionary = (IDictionary)Activator.CreateInstance(type);
			for (int i = 0; i + 1 < children.Count; i += 2)
			{
				dictionary[Read(children[i])] = Read(children[i + 1]);
			}
			return dictionary;
		}
		if (typeof(IList).IsAssignableFrom(type))
		{
			IList list = (IList)Activator.CreateInstance(type);
			foreach (XElement child in children)
			{
				list.Add(Read(child));
			}
			return list;
		}
		object value = RuntimeHelpers.GetUninitializedObject(type);
		foreach (FieldInfo field in Fields(type))
		{
			XElement child = _element.Element(XmlConvert.EncodeLocalName(field.Name));
			if (child != null)
			{
				field.SetValue(value, Read(child));
			}
		}
		return value;
	}

	/// <summary>
	/// Every instance field of the type and its bases, base fields first.
	/// </summary>
	private static List<FieldInfo> Fields(Type _type)
	{
		List<FieldInfo> fields = _type.BaseType != null ? Fields(_type.BaseType) : new List<FieldInfo>();
		foreach (FieldInfo field in _type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
		{
			if (!field.IsNotSerialized)
			{
				fields.Add(field);
			}
		}
		return fields;
	}
}
