using UnityEngine;
using System;

/// <summary>
/// Record of one finished dungeon run. The setters store values without validation.
/// </summary>
public class DungeonRunSaveData {
	int time;
	int badges;
	TypeWrapper myClass;			// We dont store the instance in case we need to serialize it. Type can be easily converted to a string
	TypeWrapper myRace;				// We dont store the instance in case we need to serialize it. Type can be easily converted to a string
	TypeWrapper dungeon;			// We dont store the instance in case we need to serialize it. Type can be easily converted to a string
	bool victory;
	bool escape;
	bool uploaded;
	bool dailyRun;					// Was this a daily run?
	string runGuid;
    string uniqueSaveID;            // We need this so we can tie repeater level data back to the run

	/// <summary>
	/// Time and Badges start at 0, Uploaded and DailyRun at false, and the type wrappers at null
	/// until set.
	/// </summary>
	public DungeonRunSaveData( string _guid, string _uniqueSaveID ) {
		runGuid = _guid;
        uniqueSaveID = _uniqueSaveID;
		uploaded = false;
		dailyRun = false;
	}

	public int Time {
		get {
			return time;
		}
		set {
			time = value;
		}
	}

	public int Badges {
		get {
			return badges;
		}
		set {
			badges = value;
		}
	}

	public TypeWrapper Class {
		get {
			return myClass;
		}
		set {
			myClass = value;
		}
	}

	public TypeWrapper Race {
		get {
			return myRace;
		}
		set {
			myRace = value;
		}
	}

	public TypeWrapper DungeonType {
		get {
			return dungeon;
		}
		set {
			dungeon = value;
		}
	}

	public bool Victory {
		get { 
			return victory;
		}
		set {
			victory = value;
		}
	}

	public bool Escape {
		get {
			return escape;
		}
		set {
			escape = value;
		}
	}

	public bool Uploaded {
		get {
			return uploaded;
		}
		set {
			uploaded = value;
		}
	}

	public string RunGuid {
		get {
			return runGuid;
		}
		set {
			runGuid = value;
		}
	}

    public string UniqueSaveID
    {
        get
        {
            return uniqueSaveID;
        }
        set
        {
            uniqueSaveID = value;
        }
    }

    /// <summary>
    /// The parser never sets this, so runs read back from text keep false.
    /// </summary>
    public bool DailyRun
    {
        get
        {
            return dailyRun;
        }
        set
        {
            dailyRun = value;
        }
    }
}
