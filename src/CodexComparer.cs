/*
 * Orders codex keys by display name. A key found in CodexMainPanel.EntryData is replaced by its
 * entry's name; any other key is compared as the raw string through string.CompareTo.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CodexComparer : IComparer<string>
{
	public int Compare(string x, string y)
	{
		int result;
		CodexEntryStruct eX, eY;
		
		if(CodexMainPanel.EntryData.TryGetValue(x, out eX))
		{
			if(CodexMainPanel.EntryData.TryGetValue(y, out eY))
			{
				result = eX.name.CompareTo(eY.name);
			}
			else
			{
				result = eX.name.CompareTo(y);
			}
		}
		else if(CodexMainPanel.EntryData.TryGetValue(y, out eY))
		{
			result = x.CompareTo(eY.name);
		}
		else
		{
			result = x.CompareTo(y);
		}
		return result;
	}
}
