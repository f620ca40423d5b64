/*
 * Turns newline-separated save text into game data: a run summary built from KEY:value lines, a
 * loot list with gold amounts, and a list of quest types. Each parser splits on newlines, drops
 * empty entries and reads a value after its first colon. The loot and quest parsers switch into a
 * section mode at a marker line and treat each following line as a type name until an end marker.
 */
using UnityEngine;
using System.Collections.Generic;

internal static class DungeonRunParser {

	/// <summary>
	/// Each recognized key increments itemsAdded, and the result is returned only if exactly ten
	/// keys were seen. A repeated key counts twice, so nine distinct keys plus one duplicate also
	/// gives ten. Values that fail int.Parse or bool.Parse throw instead of returning null.
	/// </summary>
	public static DungeonRunSaveData ParseDungeonRunString( string _dataString )
	{
		DungeonRunSaveData toReturn = new DungeonRunSaveData(string.Empty, string.Empty);
		toReturn.Uploaded = false;

		string[] lines = _dataString.Split(new string[] { "\n" }, System.StringSplitOptions.RemoveEmptyEntries);

		string line = string.Empty;
		int itemsAdded = 0;
		for( int currentLine = 0; currentLine < lines.Length; currentLine++ ) {
			// Trimming removes a trailing carriage return from Windows-style line endings before
			// the prefix checks and parsing.
			line = lines[currentLine].Trim();
			if( line.StartsWith( "TIME:" ) ) {
				// The value is everything after the first colon, so TIME:125 gives 125.
				toReturn.Time = int.Parse( line.Substring( line.IndexOf(":")+1 ) );
				itemsAdded++;
				continue;
			}
			
			if( line.StartsWith( "BADGES:" ) ) {
				toReturn.Badges = int.Parse( line.Substring( line.IndexOf(":")+1 ) );
				itemsAdded++;
				continue;
			}
			
			if( line.StartsWith( "CLASS:" ) ) {
				toReturn.Class = new TypeWrapper( line.Substring( line.IndexOf(":")+1 ) );
				itemsAdded++;
				continue;
			}
			
			if( line.StartsWith( "RACE:" ) ) {
				toReturn.Race = new TypeWrapper( line.Substring( line.IndexOf(":")+1 ) );
				itemsAdded++;
				continue;
			}
			
			if( line.StartsWith( "DUNGEON:" ) ) {
				toReturn.DungeonType = new TypeWrapper( line.Substring( line.IndexOf(":")+1 ) );
				itemsAdded++;
				continue;
			}
			
			if( line.StartsWith( "VICTORY:" ) ) {
				toReturn.Victory = bool.Parse( line.Substring( line.IndexOf(":")+1 ) );
				itemsAdded++;
				continue;
			}
			
			if( line.StartsWith( "ESCAPE:" ) ) {
				toReturn.Escape = bool.Parse( line.Substring( line.IndexOf(":")+1 ) );
				itemsAdded++;
				continue;
			}
			
			if( line.StartsWith( "UPLOADED:" ) ) {
				toReturn.Uploaded = bool.Parse( line.Substring( line.IndexOf(":")+1 ) );
				itemsAdded++;
				continue;
			}
			
			if( line.StartsWith( "RUNGUID:" ) ) {
				toReturn.RunGuid = line.Substring( line.IndexOf(":")+1 );
				itemsAdded++;
				continue;
			}

			if( line.StartsWith( "UNIQUESAVEID:" ) ) {
				toReturn.UniqueSaveID = line.Substring( line.IndexOf(":")+1 );
				itemsAdded++;
				continue;
			}
		}

        // These defaults fill in missing type fields but do not raise itemsAdded, so a save with
        // no RACE line still ends with null.
        if(toReturn.Race == null)
        {
            toReturn.Race = new TypeWrapper(typeof(RaceHuman));
        }

        if (toReturn.Class == null)
        {
            toReturn.Class = new TypeWrapper(typeof(ClassFighter));
        }

        if (toReturn.DungeonType == null)
        {
            toReturn.DungeonType = new TypeWrapper(typeof(SimpleDungeon01));
        }

        if ( itemsAdded == 0x0a ) {		// We expect there to be 10 items. If we dont get 10, something is missing
            return toReturn;
		}
		return null;
	}

    public static LootData ParseTempInfoFileLoot(string _dataString)
    {
        string[] lines = _dataString.Split(new string[] { "\n" }, System.StringSplitOptions.RemoveEmptyEntries);
        List<InventoryItem> lootList = new List<InventoryItem>();

        int goldPocketValue = 0;
        int goldTotalValue = 0;

        bool lootSection = false;

        // Between a STARTITEMS line and the next STARTGOLD line, every line is read as an item
        // type name. Lines whose TypeWrapper has a null Type are skipped, and the rest are built
        // through InstanceBuilder and cast to InventoryItem.
        for (int currentLine = 0; currentLine<lines.Length; currentLine++)
        {
            if (lootSection)
            {
                if (lines[currentLine].StartsWith("STARTGOLD"))
                {
                    lootSection = false;
                    continue;
                }

                TypeWrapper itemType = new TypeWrapper(lines[currentLine].TrimEnd(new char[] { '\n', '\r' }));
                if(itemType.Type != null)
                {
                    InventoryItem item = (InventoryItem)InstanceBuilder.Build(itemType.Type);
                    lootList.Add(item);
                }
            }

            // Checked after the section block, so a loot line is also tested against the
            // STARTITEMS and gold prefixes.
            if (lines[currentLine].StartsWith("STARTITEMS"))
            {
                lootSection = true;
                continue;
            }

            // Gold lines are read wherever they appear, inside or outside the item section. A
            // missing gold line leaves its value at 0.
            if (lines[currentLine].StartsWith("GOLDPOCKET:"))
            {
                goldPocketValue = int.Parse(lines[currentLine].Substring(lines[currentLine].IndexOf(":") + 1));
                continue;
            }

            if (lines[currentLine].StartsWith("GOLDTOTAL:"))
            {
                goldTotalValue = int.Parse(lines[currentLine].Substring(lines[currentLine].IndexOf(":") + 1));
                continue;
            }
        }

        LootData toReturn = new LootData();
        toReturn.loot = lootList;
        toReturn.goldPocket = goldPocketValue;
        toReturn.goldTotal = goldTotalValue;

        return toReturn;
    }

    public static List<TypeWrapper> ParseTempInfoFileQuests(string _dataString)
    {
        string[] lines = _dataString.Split(new string[] { "\n" }, System.StringSplitOptions.RemoveEmptyEntries);
        List<TypeWrapper> questList = new List<TypeWrapper>();

       bool lootSection = false;

        for (int currentLine = 0; currentLine < lines.Length; currentLine++)
        {
            if (lootSection)
            {
                // Quest names run from STARTQUESTS up to STARTITEMS, so the quest block only ends
                // if it comes before the item block. Lines are added without checking that the
                // type resolves.
                if (lines[currentLine].StartsWith("STARTITEMS"))
                {
                    lootSection = false;
                    continue;
                }

                questList.Add( new TypeWrapper( lines[currentLine].TrimEnd(new char[] { '\n', '\r' }) ));
            }

            if (lines[currentLine].StartsWith("STARTQUESTS"))
            {
                lootSection = true;
                continue;
            }
        }

        return questList;
    }
}
