using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The game's text table, read once from Resources/Text/English.txt: one "key=value" a line,
/// "\n" in a value for a line break, lines starting with '#' ignored. A key missing from the
/// table comes back as itself, with a warning.
/// </summary>
public class TextManager
{
	private static TextManager textManager;

	private Dictionary<string, string> texts;

	public static Color DefaultTextColour
	{
		get { return new Color(0.24f, 0.12f, 0f); }
	}

	private TextManager()
	{
		texts = new Dictionary<string, string>();
		TextAsset table = Resources.Load("Text/English") as TextAsset;
		if (table == null)
		{
			Debug.LogWarning("TextManager: no text table at Resources/Text/English");
			return;
		}
		foreach (string rawLine in table.text.Split('\n'))
		{
			string line = rawLine.TrimEnd('\r');
			int split = line.IndexOf('=');
			if (line.Length == 0 || line[0] == '#' || split < 1)
			{
				continue;
			}
			texts[line.Substring(0, split).Trim()] = line.Substring(split + 1).Replace("\\n", "\n");
		}
	}

	public static TextManager getTextManager()
	{
		if (textManager == null)
		{
			textManager = new TextManager();
		}
		return textManager;
	}

	public static string Text(string _key)
	{
		return getTextManager().GetText(_key);
	}

	public string GetText(string _key)
	{
		string text;
		if (_key != null && texts.TryGetValue(_key, out text))
		{
			return text;
		}
		Debug.LogWarning("TextManager: no text for key " + _key);
		return _key;
	}
}
