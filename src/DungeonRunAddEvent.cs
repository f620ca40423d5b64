/*
 * Flattens a DungeonRunSaveData and a dungeon Type into plain fields, wrapping each Type in a new
 * TypeWrapper. Every field also has a get/set property backed by the same storage. The class
 * carries the Obsolete attribute.
 */
using System;
using Common;

[Obsolete("USED FOR COVERSION ONLY")]
public class DungeonRunAddEvent : GameEvent
{
	public TypeWrapper dungeonType;
	public TypeWrapper myClass;
	public TypeWrapper myRace;

	public int time;
	public int badges;

	public bool victory;
	public bool escape;

	public string runGuid;

	/// <summary>
	/// Leaves every field at its default and storeEvent at true; values can then be set through the
	/// properties.
	/// </summary>
	public DungeonRunAddEvent()
	{}
	
	/// <summary>
	/// Copies the values out of _dungeonRunData at construction, so later changes to that object do
	/// not reach this event. It then clears storeEvent.
	/// </summary>
	public DungeonRunAddEvent(Type _dungeonType, DungeonRunSaveData _dungeonRunData)
	{
		dungeonType = new TypeWrapper(_dungeonType);
		time = _dungeonRunData.Time;
		badges = _dungeonRunData.Badges;
		// Class and Race must be non-null, because their Type is read here.
		myClass = new TypeWrapper(_dungeonRunData.Class.Type);
		myRace = new TypeWrapper(_dungeonRunData.Race.Type);
		victory = _dungeonRunData.Victory;
		escape = _dungeonRunData.Escape;
		runGuid = _dungeonRunData.RunGuid;

		storeEvent = false;
	}

	#region Properties 

	/// <summary>
	/// Each property below reads and writes the same public field, so a field and its property
	/// always agree.
	/// </summary>
	public TypeWrapper DungeonType
	{
		get
		{
		    return this.dungeonType;
		}
		set
		{
		    this.dungeonType = value;
		}
	}

	public int Time
	{
		get
		{
		    return this.time;
		}
		set
		{
		    this.time = value;
		}
	}

	public int Badges
	{
		get
		{
		    return this.badges;
		}
		set
		{
		    this.badges = value;
		}
	}

	public TypeWrapper Class
	{
		get
		{
		    return this.myClass;
		}
		set
		{
		    this.myClass = value;
		}
	}

	public TypeWrapper Race
	{
		get
		{
		    return this.myRace;
		}
		set
		{
		    this.myRace = value;
		}
	}

	public bool Victory
	{
		get
		{
		    return this.victory;
		}
		set
		{
		    this.victory = value;
		}
	}

	public bool Escape
	{
		get
		{
		    return this.escape;
		}
		set
		{
		    this.escape = value;
		}
	}

	public string RunGuid
	{
		get
		{
		    return this.runGuid;
		}
		set
		{
		    this.runGuid = value;
		}
	}

	#endregion
}
