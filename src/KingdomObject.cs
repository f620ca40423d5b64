using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// The live kingdom: its buildings, dungeons, gold, state and the toggle groups its overlay
/// buttons share. KingdomManager.kingdom holds the one instance.
/// </summary>
public class KingdomObject
{
	protected List<BuildingBase>			buildings;
	protected List<DungeonBuildingBase>		dungeons;
	protected List<DungeonBuildingBase>		randomDungeons;
	protected List<Type>					vetoItems;
	protected List<Type>					restrictedRaceClassList;
	protected Dictionary<Type, int>			monsterTrophyValues;

	protected ToggleButtonGroup	buildingGroup;
	protected ToggleButtonGroup	classGroup;
	protected ToggleButtonGroup	raceGroup;

	protected KingdomState	currentState;
	protected int			gold;
	protected int			preparationCost;
	protected bool			autoAdvance;
	protected bool			raceClassSelectionCollated;
	protected bool			openNextBuilding;

	// Every class a hero can take, in the order the seeded daily draws from.
	static readonly Type[] fullClassList = new Type[] {
		typeof( ClassFighter ),
		typeof( ClassPaladin ),
		typeof( ClassVampire ),
		typeof( ClassGorgon ),
		typeof( ClassGoatMan ),
		typeof( ClassHalfDragon ),
		typeof( ClassRatMonarch )
	};

	// Races a hero picks freely; the monster races come only with their own class.
	static readonly Type[] fullPlayerRaceList = new Type[] {
		typeof( RaceHuman )
	};

	public KingdomObject()
	{
		buildings		= new List<BuildingBase>();
		dungeons		= new List<DungeonBuildingBase>();
		randomDungeons	= new List<DungeonBuildingBase>();
		vetoItems		= new List<Type>();
		monsterTrophyValues	= new Dictionary<Type, int>();

		// Monster races are bound to their class, so ordinary classes cannot be paired with them.
		restrictedRaceClassList = new List<Type>() {
			typeof( RaceVampire ),
			typeof( RaceGorgon ),
			typeof( RaceGoatMan ),
			typeof( RaceHalfDragon ),
			typeof( RaceRatMonarch )
		};

		buildingGroup	= new ToggleButtonGroup();
		classGroup		= new ToggleButtonGroup();
		raceGroup		= new ToggleButtonGroup();

		currentState	= KingdomState.Building;
	}

	public List<BuildingBase>			Buildings		{ get{ return buildings; } }
	public List<DungeonBuildingBase>	Dungeons		{ get{ return dungeons; } }
	public List<DungeonBuildingBase>	RandomDungeons	{ get{ return randomDungeons; } }
	public List<Type>					VetoItems		{ get{ return vetoItems; } }
	public List<Type>					RestrictedRaceClassList	{ get{ return restrictedRaceClassList; } }
	public Dictionary<Type, int>		MonsterTrophyValues	{ get{ return monsterTrophyValues; } set{ monsterTrophyValues = value; } }
	public ToggleButtonGroup			BuildingGroup	{ get{ return buildingGroup; } }
	public ToggleButtonGroup			ClassGroup		{ get{ return classGroup; } }
	public ToggleButtonGroup			RaceGroup		{ get{ return raceGroup; } }
	public KingdomState					CurrentState	{ get{ return currentState; } set{ currentState = value; } }
	public int							Gold			{ get{ return gold; } set{ gold = value; } }
	public int							PreparationCost	{ get{ return preparationCost; } set{ preparationCost = value; } }
	public bool							AutoAdvance		{ get{ return autoAdvance; } set{ autoAdvance = value; } }
	public bool							RaceClassSelectionCollated	{ get{ return raceClassSelectionCollated; } set{ raceClassSelectionCollated = value; } }
	public bool							OpenNextBuilding	{ get{ return openNextBuilding; } set{ openNextBuilding = value; } }

	public static int NumClasses { get{ return fullClassList.Length; } }

	/// <summary>
	/// The first building of exactly type T, or null. Subclasses do not match, so
	/// GetBuilding&lt;ExplorerGuild&gt; skips ExplorerGuild_lvl2.
	/// </summary>
	public BuildingBase GetBuilding<T>() where T : BuildingBase
	{
		foreach( BuildingBase building in buildings )
		{
			if( building.GetType() == typeof( T ) )
				return building;
		}
		return null;
	}

	public static Type[] GetFullClassList()
	{
		return (Type[])fullClassList.Clone();
	}

	public static Type[] GetFullPlayerRaceList()
	{
		return (Type[])fullPlayerRaceList.Clone();
	}

	/// <summary>
	/// Every accolade class in the game, found by its AccoladeBase base and ordered by name.
	/// </summary>
	public static List<Type> GetFullAccoladeList()
	{
		List<Type> accolades = new List<Type>();
		foreach( Type type in typeof( AccoladeBase ).Assembly.GetTypes() )
		{
			if( type.IsSubclassOf( typeof( AccoladeBase ) ) && !type.IsAbstract )
				accolades.Add( type );
		}
		accolades.Sort( delegate( Type a, Type b ) { return string.CompareOrdinal( a.Name, b.Name ); } );
		return accolades;
	}
}
