/*
 * Builds and drives a kingdom building's map button and the overlay buttons drawn over it: race
 * and class pickers, race/class pair pickers, and one button per preparation slot. SetupBuilding
 * registers the building with KingdomManager.kingdom and runs the setup steps in order. The last
 * step applies the current kingdom state through SetStateOverlay, which hides every overlay and
 * then shows only the set that state needs. Race and class buttons come from pools that are reused
 * on each rebuild, while prep buttons are destroyed and recreated. Upgrade hands the slots to the
 * InfoCarrier singleton, and the next building's SetupSlots reloads them from there.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class BuildingBase
{
	/// <summary>
	/// The constructor sets these lists again, so the field initialisers have no effect of their
	/// own. Whatever fills classTypes and raceTypes must do it before the overlays are built,
	/// because the pools and the grid layout are sized from them at that point.
	/// </summary>
	protected List<Type>	classTypes			= new List<Type>();
	protected List<Type>	raceTypes			= new List<Type>();
	protected List<Type>	possibleClassTypes	= new List<Type>();
	
	/// <summary>
	/// Key is a race type and value is a class type. Each pair gets one button from
	/// monsterClassButtonPool, and clicking it sets both the race choice and the class choice.
	/// </summary>
	protected Dictionary<Type, Type>	raceClassTypes	= new Dictionary<Type, Type>();
	
	/// <summary>
	/// After SetupRaceClassOverlayButtons runs, this holds the plain class buttons followed by the
	/// race/class pair buttons.
	/// </summary>
	protected List<PrepOverlayToggleButton>	classButtons;
	protected List<PrepOverlayToggleButton>	raceButtons;
	/// <summary>
	/// One button per eligible slot, rebuilt by SetupPrepOverlayButtons. The Preparation branch of
	/// SetStateOverlay reads it without a null check, so that method must have run before the state
	/// reaches Preparation.
	/// </summary>
	protected List<PrepOverlayToggleButton>	prepButtons;
	protected ToggleButtonGroup				prepButtonsGroup;
	
	// Using pools of buttons now which are preinitialized with icons and tooltips and then moved around
	// as required
	List<PrepOverlayToggleButton>	raceButtonPool;
	/// <summary>
	/// Grows to at least classTypes.Count and never shrinks.
	/// </summary>
	List<PrepOverlayToggleButton>	classButtonPool;
	/// <summary>
	/// Sized to raceClassTypes.Count.
	/// </summary>
	List<PrepOverlayToggleButton>	monsterClassButtonPool;

	protected BuildingPanel_Base	buildingPanel;
	protected InfoPanelBase			purchasePanel;
	
	protected List<Type>	slotTypes;
	protected List<BuildingSlot>	slots;
	protected List<BuildingSlot>	upgradeSlots;
	
	/// <summary>
	/// A bit-flag mask. A loot item only counts as sellable here when its ItemType contains every
	/// bit of this mask.
	/// </summary>
	protected InventoryItemType		salesInteractionTypes	= InventoryItemType.None;
	
	/// <summary>
	/// The selected prep slot. SetStateOverlay matches it to a button by slot type, and for locker
	/// and backpack slots also by item type.
	/// </summary>
	protected BuildingSlot	currentPrep;
	
	
	protected int	upgradeCost;
	protected int	level;
	
	protected int	spriteNum_Header = 53251;
	
	protected LayerPanelBase parentPanel;
	protected ButtonBase	buildingButton;
	protected LabelPanel	label;
	
	protected string name;
	protected string	layerButtonName;	// The ID of the LayerButton this is attached to.
	
	protected bool	canUpgrade;
	/// <summary>
	/// Once this is true, SetStateOverlay returns at once, so a demolished building never re-shows
	/// its overlays.
	/// </summary>
	protected bool	demolished		= false;
	protected bool	glow;
	
	/// <summary>
	/// Position in the parent panel's space around which the overlays and indicators are laid out.
	/// If both x and y are 0, the overlay layouts fall back to the middle of the building button.
	/// </summary>
	protected Vector3	overlayCenterPoint;
	protected Vector3	overlayOffset_raceClass		= new Vector3( 0.0f, 0.0f, 0.0f );
	protected Vector3	overlayOffset_preps			= new Vector3( 0.0f, 0.0f, 0.0f );
	
	/// <summary>
	/// Bordered backdrop sprites that sit behind each overlay grid. They are destroyed and
	/// recreated on each rebuild.
	/// </summary>
	protected SpriteBase	prepGrouping;
	protected SpriteBase	raceClassGrouping;
	
	protected List<Type>	enemyTypes;
	protected List<Type>	bossTypes;
	protected List<Type>	shopItemTypes;
	protected List<Type>	glyphTypes;
	
	protected DDGameObject	interestIndicator;
	protected DDGameObject	upgradeIndicator;
	
	protected FlagsBase					flagsOn;
	protected FlagsBase					flagsOff;
	
	protected List<Type>	seriesBuildings;

	protected int			numCompletedQuestsChecked;

	/// <summary>
	/// Starts every list empty and leaves all button, panel and indicator fields null until
	/// SetupBuilding fills them in.
	/// </summary>
	public BuildingBase( LayerPanelBase _parentPanel )
	{
		parentPanel		= _parentPanel;
		
		classTypes		= new List<Type>();
		possibleClassTypes	= new List<Type>();
		raceTypes		= new List<Type>();
		raceClassTypes	= new Dictionary<Type, Type>();
		
		salesInteractionTypes	= InventoryItemType.None;
		
		enemyTypes		= new List<Type>();
		bossTypes		= new List<Type>();
		glyphTypes		= new List<Type>();
		
		slots			= new List<BuildingSlot>();
		upgradeSlots	= new List<BuildingSlot>();
		
		slotTypes		= new List<Type>();
		
		seriesBuildings	= new List<Type>();

		demolished		= false;
		flagsOn			= new FlagsBase();
		flagsOff		= new FlagsBase();
		
		overlayCenterPoint = new Vector3(0f, 0f, 0f);
		
		numCompletedQuestsChecked	= 0;
	}

	//Properties
	public bool Demolished {	get { return demolished;	} }
	public string				Name			{	get{ return name;	} }
	public int					Level			{	get{ return level;	} }
	public int					UpgradeCost		{	get{ return upgradeCost;	} set{upgradeCost = value;} }
	/// <summary>
	/// Creates the panel lazily on first read, so this getter never returns null after
	/// CreateBuildingPanel has run.
	/// </summary>
	public BuildingPanel_Base	BuildingPanel
	{	
		get
		{ 
			if(buildingPanel == null)
				CreateBuildingPanel();
			
			return buildingPanel;
		} 
	}
	
	public ButtonBase				BuildingButton	{	get{ return buildingButton;}	}
	public List<BuildingSlot>		Slots			{	get{ return slots;	} }
	public List<BuildingSlot>		UpgradeSlots	{	get{ return upgradeSlots;	} }
	public bool 					CanUpgrade		{	get{ return canUpgrade;		} set{ canUpgrade = value;	} }
	public List<Type> 				ClassTypes		{	get{ return classTypes;	} }
	public List<Type> 				RaceTypes		{	get{ return raceTypes;	} }
	public Dictionary<Type, Type> 	RaceClassTypes	{	get{ return raceClassTypes;	} }
	public List<Type> 				PossibleClassTypes {	get{ return possibleClassTypes;	} }
	public List<Type> 				SlotTypes		{	get{ return slotTypes;	} }
	public BuildingSlot				CurrentPrep		{	get{ return currentPrep;	} set{currentPrep = value; } }
	public List<Type> 				EnemyTypes		{	get{ return enemyTypes;}	set{enemyTypes = value;}	}
	public List<Type> 				BossTypes		{	get{ return bossTypes;}	set{bossTypes = value;}	}
	public List<Type> 				GlyphTypes		{	get{ return glyphTypes;}	set{glyphTypes = value;}	}
	public InventoryItemType		SalesItemTypes	{	get{ return salesInteractionTypes;}	}
	public InfoPanelBase			PurchasePanel	{	get{ return purchasePanel;}	set{purchasePanel = value;}	}
	public List<Type> 				SeriesBuildings	{	get{ return seriesBuildings;	} }
	public ToggleButtonGroup		PrepButtonsGroup{	get{ return prepButtonsGroup;	} }
	public LabelPanel				Label			{	get{ return label;} 	set{ label = value;}}
	public Vector3					OverlayCentrePoint	{	get{ return overlayCenterPoint;	} }
	public int						SpriteNum_Header		{	get{ return spriteNum_Header;}	set{spriteNum_Header = value;}	}
	/// <summary>
	/// The value is stored as well as applied, because SetupButtons reapplies it once the button
	/// exists.
	/// </summary>
	public bool 					Glow 	
	{
		set
		{ 
			glow = value;
			if( buildingButton != null )
				buildingButton.SetGlow( glow );
		}
	}
	
	/// <summary>
	/// The order matters here. SetupButtons must run before the overlay and notification steps
	/// because they all parent objects to buildingButton, and SetupNotifications must run before
	/// SetStateOverlay because that method uses both indicators without null checks.
	/// </summary>
	public virtual void SetupBuilding()
	{
		KingdomManager.kingdom.Buildings.Add( this );

		SetupLayers();
		SetupButtons();
		SetupSlots();
		SetupRaceClassOverlayButtons();
		SetupPrepOverlayButtons();
		SetupNotifications();

		SetStateOverlay( KingdomManager.kingdom.CurrentState );

		SetupCodexEntries();

		// Upgrade on the previous building sets this flag. It is consumed once here so that only
		// the first building built afterwards toggles its button on and opens its panel.
		if( KingdomManager.kingdom.OpenNextBuilding  )
		{
			KingdomManager.kingdom.OpenNextBuilding = false;
			((ToggleButton)buildingButton).ToggledOn = true;
			EventManager.AddEvent( new UIShowBuildingPanelEvent( this ) );
		}

		FireBuildAnimation();
	}
	
	/// <summary>
	/// Skipped while a save is loading, and skipped when the button, parent panel or layer button
	/// name is missing, because the animation event needs all three.
	/// </summary>
	protected virtual void FireBuildAnimation()
	{
		if( InfoCarrier.GetInfoCarrier().IsLoading == false )
			if( buildingButton != null && parentPanel != null && layerButtonName != null )
			{
				EventManager.AddEvent( new AnimBuildingBuildEvent( 0f, parentPanel, layerButtonName, buildingButton.LocalPosition ) );
				EventManager.AddEvent( new AudioBuildingEvent( 0f ) );
			}
	}
	
	protected virtual void FireDestroyAnimation()
	{
		if( InfoCarrier.GetInfoCarrier().IsLoading == false )
			if( buildingButton != null && parentPanel != null && layerButtonName != null )
			{
				EventManager.AddEvent( new AnimBuildingDestroyEvent( 0f, parentPanel, layerButtonName, buildingButton.LocalPosition ) );
			}
	}
	
	/// <summary>
	/// Queues a flag-set event with true for flagsOn and a second one with false for flagsOff, both
	/// on the parent panel's layer set.
	/// </summary>
	protected void SetupLayers()
	{
		EventManager.AddEvent( new LayerFlagSetEvent( parentPanel.LayerSet, flagsOn, true ) );
		EventManager.AddEvent( new LayerFlagSetEvent( parentPanel.LayerSet, flagsOff, false ) );
	}

	/// <summary>
	/// The button lookup, tooltip, label and panel events only happen when layerButtonName is set.
	/// The pool creation and glow steps at the end run in every case, so buildingButton must
	/// already be non-null by the end.
	/// </summary>
	protected virtual void SetupButtons()
	{
		if( layerButtonName != null )
		{
			buildingButton = parentPanel.LayerSet.GetButton( layerButtonName );
			buildingButton.gameObject.name = "LayerButton_" + layerButtonName;
			
			// Tooltip text comes from two text keys built from name, "_Name" and "_ToolTip",
			// joined by a newline.
			buildingButton.ToolTip = TextManager.getTextManager().GetText( name + "_Name" ) + "\n" +
				TextManager.getTextManager().GetText( name + "_ToolTip" );
			
			buildingButton.ToolTipHorizontalDock = ToolTipHDock.LeftIn;
			buildingButton.ToolTipVerticalDock = ToolTipVDock.Top;
			// Buttons placed higher than local y 17 switch their tooltip to Bottom vertical
			// docking.
			if ( buildingButton.transform.localPosition.y > 17f )
			{
				buildingButton.ToolTipVerticalDock = ToolTipVDock.Bottom;
			}
			
			((ToggleButton)buildingButton).AddEvent( MouseEventToggles.toggledOn, typeof( UIShowBuildingPanelEvent ), this );
			((ToggleButton)buildingButton).AddEvent( MouseEventToggles.toggledOff, typeof( UIHideBuildingPanelEvent ) );
			
			// Joins the kingdom-wide BuildingGroup alongside every other building button.
			KingdomManager.kingdom.BuildingGroup.AddButton( (ToggleButton)buildingButton );
			
			label = LabelPanel.CreateNew( TextManager.getTextManager().GetText( name + "_Name" ) );
			buildingButton.AddChild( label );
			
			// Converts the overlay centre into the button's local space and then raises it by 20.
			// For example, a centre of (40,30,0) with the button at (35,10,0) gives (5,20,0),
			// which becomes (5,40,0).
			Vector3	adjustVec = overlayCenterPoint - buildingButton.transform.localPosition;
			adjustVec.y += 20f;
			
			// Centres the label on that point by subtracting half its size. The z of -0.5 places
			// it in front of the button.
			label.transform.localPosition = new Vector3( adjustVec.x - label.Width/2, adjustVec.y - label.Height/2, -0.5f );
			
			// Floors the label's world position to a grid of 1/30 units. For example, x 1.2345
			// divided by 1/30 is 37.035, which floors to 37 and gives 1.2333.
			float	pixel = 1f / 30f;
			
			float	newX = Mathf.Floor( label.transform.position.x / pixel );
			newX *= pixel;
			
			float	newY = Mathf.Floor( label.transform.position.y / pixel );
			newY *= pixel;
			
			label.transform.position = new Vector3( newX, newY, label.transform.position.z );
			
			label.Visible = false;
		}
		// The pools are created here, so FillButtonPools must not be called before SetupButtons.
		raceButtonPool = new List<PrepOverlayToggleButton>();
		classButtonPool = new List<PrepOverlayToggleButton>();
		monsterClassButtonPool = new List<PrepOverlayToggleButton>();
		FillButtonPools();
		
		// This runs whether or not a layer button was looked up above.
		buildingButton.SetGlow( glow );
	}
	
	/// <summary>
	/// Only tops each pool up to the size of its type list and never removes buttons. Each new
	/// button is parented to buildingButton and parked off screen until a layout pass places it.
	/// </summary>
	public void FillButtonPools()
	{
		// The button pool is the max number of buttons it has possibly used, should not end up needing to be bigger than this.
		while( raceButtonPool.Count < raceTypes.Count )
		{
			PrepOverlayToggleButton btn = PrepOverlayToggleButton.CreateNew( PrepType.Race );
			// Race buttons start with a fixed placeholder sprite, and SetupRaceClassOverlayButtons
			// later swaps it with ChangeSpriteTo. Class buttons start blank, and SetStateOverlay
			// later replaces their icon.
			btn.OverlayIcon = SpriteLoader.GetSpriteLoader().GetSpriteFromNumber( 22528, 1.0f, 1.0f, 0f );
			buildingButton.AddChild( btn );
			btn.MoveOffScreen();
			raceButtonPool.Add( btn );
		}
		while( classButtonPool.Count < classTypes.Count )
		{
			PrepOverlayToggleButton btn = PrepOverlayToggleButton.CreateNew( PrepType.Class );
			btn.OverlayIcon = SpriteLoader.GetSpriteLoader().CreateBlankSprite( 1, 1 );
			buildingButton.AddChild( btn );
			btn.MoveOffScreen();
			classButtonPool.Add( btn );
		}
		while( monsterClassButtonPool.Count < raceClassTypes.Count )
		{
			// Pair buttons are created with PrepType.Race, even though clicking them also sets a
			// class.
			PrepOverlayToggleButton btn = PrepOverlayToggleButton.CreateNew( PrepType.Race );
			btn.OverlayIcon = SpriteLoader.GetSpriteLoader().CreateBlankSprite( 1, 1 );
			buildingButton.AddChild( btn );
			btn.MoveOffScreen();
			monsterClassButtonPool.Add( btn );
		}
	}
	
	/// <summary>
	/// Detaches the buttons from the last run and takes them out of their groups. They stay in the
	/// pools for reuse.
	/// </summary>
	public virtual void SetupRaceClassOverlayButtons()
	{
		if( classButtons != null )
		{
			foreach( PrepOverlayToggleButton button in classButtons )
			{
				buildingButton.RemoveChild( button );
				KingdomManager.kingdom.ClassGroup.RemoveButton( button );
				button.MoveOffScreen();
			}
		}
		
		if( raceButtons != null )
		{
			foreach( PrepOverlayToggleButton button in raceButtons )
			{
				buildingButton.RemoveChild( button );
				KingdomManager.kingdom.RaceGroup.RemoveButton( button );
				button.MoveOffScreen();
			}
		}
		
		FillButtonPools();

		classButtons = new List<PrepOverlayToggleButton>();
		raceButtons = new List<PrepOverlayToggleButton>();

		
		// Each vector holds a range rather than a point: rcTL holds min x and max x, and rcBL
		// holds min y and max y. They start inverted at (100,-100), so the first button sets both
		// ends.
		Vector2 rcTL = new Vector2( 100f, -100f );
		Vector2 rcBL = new Vector2( 100f, -100f );
		
		int 	widthDivisions	= 3;
		
		// rowNum0 is the number of columns, capped at 3, and rowNum1 is the number of rows. For
		// example, 5 races give 3 columns and 2 rows.
		int rowNum0 = Mathf.Min( raceTypes.Count, widthDivisions );
		int rowNum1 = Mathf.CeilToInt( (float)raceTypes.Count / (float)widthDivisions );
		
		Vector3	adjustVec = overlayCenterPoint - buildingButton.transform.localPosition;
		adjustVec.y += 20f;
		
		adjustVec += overlayOffset_raceClass;
		
		// A zero centre replaces the whole vector, so the +20 lift and overlayOffset_raceClass are
		// dropped in that case.
		if( overlayCenterPoint.x == 0.0f && overlayCenterPoint.y == 0.0f )
		{
			adjustVec = new Vector3( buildingButton.Width/2, buildingButton.Height/2, 0.0f );
		}
		
		float	colWidth	= 1.3333334f;
		float	rowWidth	= 1.3333334f;
		
		// Centres the grid on adjustVec. With 3 columns, colStart is 1.3333*3/-2 + 0.6667 =
		// -1.3333, so the columns sit at -1.3333, 0 and 1.3333. With 2 rows, the rows sit at
		// -0.6667 and 0.6667.
		float	colStart	= colWidth * rowNum0 / -2f + colWidth/2;
		float	rowStart	= rowWidth * rowNum1 / -2f + rowWidth/2;
		
		int colNum = 0;
		int rowNum = 0;
		int buttonNum = 0;
		foreach( Type tempRaceType in raceTypes )
		{	// Race Overlay buttons
			// Builds a throwaway race instance by reflection to read its description, sprite and
			// name. Each race type needs a public constructor that takes one bool, otherwise
			// GetConstructor returns null and the Invoke call throws.
			PlayerRace	tempRace	= (PlayerRace)tempRaceType.GetConstructor( new Type[]{typeof( bool ) } ).Invoke( new object[] { false } );
			// Indexing is in range because FillButtonPools above has grown the pool to at least
			// raceTypes.Count.
			PrepOverlayToggleButton	newButton = raceButtonPool[ buttonNum ];

			newButton.ToolTip = tempRace.Description;
			newButton.raceClassType = tempRace.GetType();
			newButton.OverlayIcon.ChangeSpriteTo( tempRace.SpriteNum, 0f );
			buildingButton.AddChild( newButton );
			// Subtracting half the button size centres it on its grid cell. Z 2.0 is the hidden
			// depth that SetStateOverlay also uses, and it moves shown buttons to -0.4.
			newButton.transform.localPosition = adjustVec + new Vector3( colNum * colWidth + colStart - newButton.Width/2,
																  	  	 rowNum * rowWidth + rowStart - newButton.Height/2,
																  	  	 2.0f );
			newButton.Visible = false;
			
			// Widens the recorded x and y ranges so the backdrop can be sized to cover every
			// button.
			if( newButton.transform.localPosition.x < rcTL.x ) rcTL.x = newButton.transform.localPosition.x;
			if( newButton.transform.localPosition.x + newButton.Width > rcTL.y ) rcTL.y = newButton.transform.localPosition.x + newButton.Width;
			
			if( newButton.transform.localPosition.y < rcBL.x ) rcBL.x = newButton.transform.localPosition.y;
			if( newButton.transform.localPosition.y + newButton.Height > rcBL.y ) rcBL.y = newButton.transform.localPosition.y + newButton.Height;
			
			raceButtons.Add( newButton );
			KingdomManager.kingdom.RaceGroup.AddButton( newButton );
			
			if( tempRaceType == InfoCarrier.GetInfoCarrier().RaceChoice )
			{
				newButton.ToggledOn = true;
			}

			// Special event added to check for any changes in player race and/or class
			newButton.RemoveEvent( InputEventType.MouseRelease, typeof( CheckRaceClassRestrictionEvent ) );
			newButton.RemoveEvent( InputEventType.MouseRelease, typeof( RaceChoiceEvent ) );
			newButton.AddEvent( InputEventType.MouseRelease, typeof( CheckRaceClassRestrictionEvent ) );
			newButton.AddEvent( InputEventType.MouseRelease, typeof(RaceChoiceEvent), tempRaceType, tempRace.Name );
			
			colNum++;
			if( colNum >= widthDivisions )
			{
				colNum = 0;
				rowNum++;
			}
			buttonNum++;
			
		}

		// Class buttons lay out as a single centred row. rowNum1 stays 1 even when there are more
		// than 3 classes, so a fourth class wraps to rowNum 1, one row higher, and the block is
		// not recentred.
		rowNum0 = Mathf.Min( classTypes.Count, widthDivisions );
		rowNum1 = 1;
		
		colWidth	= 1.3333334f;
		rowWidth	= 1.3333334f;
		
		colStart	= colWidth * rowNum0 / -2f + colWidth/2;
		rowStart	= rowWidth * rowNum1 / -2f + rowWidth/2;
		
		colNum = 0;
		rowNum = 0;
		int classButtonNum = 0;
		foreach( Type tempClassType in classTypes )
		{	// Class Overlay buttons
			// Class types need a public parameterless constructor.
			PlayerClass	tempClass = (PlayerClass)tempClassType.GetConstructor( System.Type.EmptyTypes ).Invoke( null );

			PrepOverlayToggleButton	 newButton = classButtonPool[ classButtonNum ];
			
			newButton.raceClassType = tempClass.GetType();
			buildingButton.AddChild( newButton );
			newButton.transform.localPosition = adjustVec + new Vector3( colNum * colWidth + colStart - newButton.Width/2,
																  	  	 rowNum * rowWidth + rowStart - newButton.Height/2,
																  	  	 2.0f );
			newButton.Visible = false;
			
			if( newButton.transform.localPosition.x < rcTL.x ) rcTL.x = newButton.transform.localPosition.x;
			if( newButton.transform.localPosition.x + newButton.Width > rcTL.y ) rcTL.y = newButton.transform.localPosition.x + newButton.Width;
			
			if( newButton.transform.localPosition.y < rcBL.x ) rcBL.x = newButton.transform.localPosition.y;
			if( newButton.transform.localPosition.y + newButton.Height > rcBL.y ) rcBL.y = newButton.transform.localPosition.y + newButton.Height;

			
			// The bang-hash tags are inline markup read by the tooltip text, the same format the
			// prep tooltips use.
			newButton.ToolTip = "!#a#!" + tempClass.Name + "\n\n!#w#!" + tempClass.Description;
			
			
			classButtons.Add( newButton );
			KingdomManager.kingdom.ClassGroup.AddButton( newButton );
			
			if( tempClassType == InfoCarrier.GetInfoCarrier().ClassChoice )
			{
				newButton.ToggledOn = true;
			}
			
			// Special event added to check for any changes in player race and/or class
			newButton.RemoveEvent( InputEventType.MouseRelease, typeof(CheckRaceClassRestrictionEvent) );
			newButton.RemoveEvent( InputEventType.MouseRelease, typeof(ClassChoiceEvent) );
			newButton.AddEvent( InputEventType.MouseRelease, typeof(CheckRaceClassRestrictionEvent) );
			newButton.AddEvent( InputEventType.MouseRelease, typeof(ClassChoiceEvent), tempClassType, tempClass.Name );
			
			colNum++;
			if( colNum >= widthDivisions )
			{
				colNum = 0;
				rowNum++;
			}
			classButtonNum++;
		}
		
		// Pairs continue the class row: colNum starts at classButtons.Count, but colStart is
		// computed from the pair count alone. For example, with 2 classes and 1 pair, colStart is
		// 0 and the pair sits at column 2, x = 2.6667.
		rowNum0 = Mathf.Min( raceClassTypes.Keys.Count, widthDivisions );
		rowNum1 = 1;
		
		colWidth	= 1.3333334f;
		rowWidth	= 1.3333334f;
		
		colStart	= colWidth * rowNum0 / -2f + colWidth/2;
		rowStart	= rowWidth * rowNum1 / -2f + rowWidth/2;
		
		colNum = classButtons.Count;
		rowNum = 0;
		classButtonNum = 0;
		foreach( Type tempRaceType in raceClassTypes.Keys )
		{	// Class Overlay buttons
			// The class comes from the dictionary value, while the key stays the race type.
			PlayerClass	tempClass = (PlayerClass)raceClassTypes[tempRaceType].GetConstructor( System.Type.EmptyTypes ).Invoke( null );
			
			PrepOverlayToggleButton	 newButton = monsterClassButtonPool[ classButtonNum ];
			
			newButton.raceClassType = tempClass.GetType();
			buildingButton.AddChild( newButton );
			newButton.transform.localPosition = adjustVec + new Vector3( colNum * colWidth + colStart - newButton.Width/2,
																  	  	 rowNum * rowWidth + rowStart - newButton.Height/2,
																  	  	 2.0f );
			newButton.Visible = false;
			
			if( newButton.transform.localPosition.x < rcTL.x ) rcTL.x = newButton.transform.localPosition.x;
			if( newButton.transform.localPosition.x + newButton.Width > rcTL.y ) rcTL.y = newButton.transform.localPosition.x + newButton.Width;
			
			if( newButton.transform.localPosition.y < rcBL.x ) rcBL.x = newButton.transform.localPosition.y;
			if( newButton.transform.localPosition.y + newButton.Height > rcBL.y ) rcBL.y = newButton.transform.localPosition.y + newButton.Height;

			
			newButton.ToolTip = "!#a#!" + tempClass.Name + "\n\n!#w#!" + tempClass.Description;
			
			
			classButtons.Add( newButton );
			KingdomManager.kingdom.ClassGroup.AddButton( newButton );
			// Pair buttons belong to both the class group and the race group, and they are toggled
			// on when their key matches the current race choice.
			KingdomManager.kingdom.RaceGroup.AddButton( newButton );
			
			if( tempRaceType == InfoCarrier.GetInfoCarrier().RaceChoice )
			{
				newButton.ToggledOn = true;
			}
			
			// One release queues both choices: the class from the value type and the race from the
			// key, both labelled with the class name.
			newButton.AddEvent( InputEventType.MouseRelease, typeof(ClassChoiceEvent), raceClassTypes[tempRaceType], tempClass.Name );
			newButton.AddEvent( InputEventType.MouseRelease, typeof(RaceChoiceEvent), tempRaceType, tempClass.Name );
			
			colNum++;
			if( colNum >= widthDivisions )
			{
				colNum = 0;
				rowNum++;
			}
			classButtonNum++;
		}
		
		if( raceClassGrouping != null )
			raceClassGrouping.Destroy();
		
		// With no buttons, the range stays at (100,-100) and the width is -200, so no backdrop is
		// created.
		if( rcTL.y - rcTL.x > 0 )
		{
			float	padding	= 0.2f;
			float	vpadding	= 0.2f;
			
			// Adds 0.2 padding to each dimension and then shifts the backdrop back by half of it,
			// so the padding splits evenly on each side. The z of -1 places it behind the buttons.
			raceClassGrouping = SpriteLoader.GetSpriteLoader().CreateBorderedSprite( "textures/UI/panels/basePanel_cutout",
				new Vector4( 0, 0, 32, 32 ), rcTL.y - rcTL.x + padding, rcBL.y - rcBL.x + vpadding, 3, 3 );
			buildingButton.AddChild( raceClassGrouping );
			raceClassGrouping.transform.localPosition = new Vector3( rcTL.x - padding/2f, rcBL.x - vpadding/2, -1.0f );
			raceClassGrouping.Visible = false;
		}
	}
	
	/// <summary>
	/// Unlike the race and class buttons, old prep buttons are destroyed outright and new ones are
	/// created.
	/// </summary>
	public virtual void SetupPrepOverlayButtons()
	{
		if( prepButtons != null )	
		{
			foreach( PrepOverlayToggleButton button in prepButtons )
			{
				buildingButton.RemoveChild( button );
				prepButtonsGroup.RemoveButton( button );
				button.Destroy();
			}
		}
		
		prepButtons = new List<PrepOverlayToggleButton>();
		prepButtonsGroup = new ToggleButtonGroup();
	
		// Counts the slots that will get a button. Exact EmptySlot and BuildingSlot types are
		// skipped, because GetType is compared exactly and subclasses still count. LockerSlot and
		// BackpackSlot only count while they hold an item.
		int slotLen = 0;
		foreach( BuildingSlot slot in slots )
		{
			if( slot.GetType() != typeof(EmptySlot) && slot.GetType() != typeof(BuildingSlot))
			{
				slotLen++;
				if( slot.GetType() == typeof(LockerSlot) || slot.GetType() == typeof(BackpackSlot) )
				{
					if( slot.Item == null )
						slotLen--;
				}
					
			}
		}
		
		int widthDivisions = 3;
		int rowNum0 = Mathf.Min( slotLen, widthDivisions );
		
		
		// Four slots are laid out as a 2x2 block instead of a row of 3 plus 1.
		if( slotLen == 4 )
		{
			rowNum0 = 2;
			widthDivisions = 2;
		}
		
		// For example, 5 slots give 2 rows, and 4 slots give 2 rows of 2.
		int rowNum1 = Mathf.CeilToInt( (float)slotLen / (float)widthDivisions );
		
		Vector3	adjustVec = overlayCenterPoint - buildingButton.transform.localPosition;
		adjustVec.y += 20f;
		
		adjustVec += overlayOffset_preps;
		
		if( overlayCenterPoint.x == 0.0f && overlayCenterPoint.y == 0.0f )
		{
			adjustVec = new Vector3( buildingButton.Width/2, buildingButton.Height/2, 0.0f );
		}
		
		float	colWidth	= 1.3333334f;
		// Rows are spaced 2.0 apart, while columns are 1.3333 apart.
		float	rowWidth	= 2.0f;
		
		float	colStart	= colWidth * rowNum0 / -2f + colWidth/2;
		float	rowStart	= rowWidth * rowNum1 / -2f + rowWidth/2;
		
		int colNum = 0;
		int rowNum = 0;

		Vector2	TL = new Vector2( 100f, -100f );
		Vector2 BL = new Vector2( 100f, -100f );
		
		foreach( BuildingSlot tempSlot in slots )
		{	// Prepare overlay buttons for itemslots
			
			bool	add = false;
			// This filter must match the counting loop above, otherwise the grid is centred for
			// the wrong count.
			if(	tempSlot.GetType() != typeof(EmptySlot) && tempSlot.GetType() != typeof(BuildingSlot))
			{
				add = true;
				if( tempSlot.GetType() == typeof(LockerSlot) || tempSlot.GetType() == typeof(BackpackSlot) )
				{
					if( tempSlot.Item == null )
						add = false;
				}
			}
			if( add )
			{
				PrepOverlayToggleButton	 newButton = PrepOverlayToggleButton.CreateNew( PrepType.Prep );
				buildingButton.AddChild( newButton );
				newButton.transform.localPosition = adjustVec + new Vector3( colNum * colWidth + colStart - newButton.Width/2,
																	  	  	 rowNum * rowWidth + rowStart - newButton.Height/2,
																	  	  	 12.0f );
				newButton.Visible = false;
				// Each button starts disabled, and the Preparation branch of SetStateOverlay
				// decides whether to enable it.
				newButton.ButtonEnabled = false;
				// slotType and itemType let SetStateOverlay match the button back to its slot and
				// to currentPrep.
				newButton.slotType = tempSlot.GetType();
				if( tempSlot.Item != null )
					newButton.itemType = tempSlot.Item.GetType();
				prepButtons.Add( newButton );
				prepButtonsGroup.AddButton( newButton );
				
				if( newButton.transform.localPosition.x < TL.x ) TL.x = newButton.transform.localPosition.x;
				if( newButton.transform.localPosition.x + newButton.Width > TL.y ) TL.y = newButton.transform.localPosition.x + newButton.Width;
				
				// The bottom of the recorded y range extends 0.6 below each button, giving the
				// backdrop extra room underneath.
				if( newButton.transform.localPosition.y - 0.6f < BL.x ) BL.x = newButton.transform.localPosition.y - 0.6f;
				if( newButton.transform.localPosition.y + newButton.Height > BL.y ) BL.y = newButton.transform.localPosition.y + newButton.Height;
				
				colNum++;
				if( colNum >= widthDivisions )
				{
					colNum = 0;
					rowNum++;
				}
				
				if( newButton.OverlayIcon != null )
					newButton.OverlayIcon.Destroy();
				
				// A sprite path is preferred. A sprite number of -1 or lower means the slot has no
				// numbered sprite.
				if( tempSlot.GetSpritePath().Length > 0 )
				{
					SpriteBase	tempSprite = SpriteLoader.GetSpriteLoader().CreateSprite( tempSlot.GetSpritePath(), 30, 30 );
					
					newButton.OverlayIcon = tempSprite;
				}
				else if( tempSlot.GetSpriteNumber() > -1 )
				{
					SpriteBase	tempSprite = SpriteLoader.GetSpriteLoader().GetSpriteFromNumber( tempSlot.GetSpriteNumber(), 1f, 1f, tempSlot.GetHueShift() );
					
					newButton.OverlayIcon = tempSprite;
				}
				
				if( tempSlot.faded )
				{
					newButton.LookDisabled();
				}
				
				// The cost tag depends on affordability. For example, a slot cost of 50 plus a
				// PreparationCost of 20 is 70, which is more than 60 gold, so the first tag is
				// used.
				if( tempSlot.Cost + KingdomManager.kingdom.PreparationCost > KingdomManager.kingdom.Gold )
				{
					newButton.ToolTip = tempSlot.ListText + "\n" +
						"!#a#!" + TextManager.getTextManager().GetText( "Kingdom_prepcost_display" ) + tempSlot.Cost.ToString() + "\n" +
				                    "!#m#!" + tempSlot.ToolTip;
				}
				else
				{
					newButton.ToolTip = tempSlot.ListText + "\n" +
						"!#y#!" + TextManager.getTextManager().GetText( "Kingdom_prepcost_display" ) + tempSlot.Cost.ToString() + "\n" +
				                    "!#m#!" + tempSlot.ToolTip;
				}
				
				// Slots that hold an item replace the tooltip with the cost only, always using the
				// second tag, and show the item info panel on hover.
				if( tempSlot.Item != null )
				{
					newButton.ToolTip = tempSlot.ListText + "\n" +
						"!#y#!" + TextManager.getTextManager().GetText( "Kingdom_prepcost_display" ) + tempSlot.Cost.ToString();
					
					newButton.AddEvent( InputEventType.MouseOver, typeof( UIShowItemInfoPanelEvent ), tempSlot.Item );
					newButton.AddEvent( InputEventType.MouseOut, typeof( UIHideItemInfoPanelEvent ) );
				}
				
				newButton.AddEvent( InputEventType.MouseRelease, typeof( ClickSlotEvent ), tempSlot, this );
				
				// In touch mode, all the events just added are wiped, hover ones included. A
				// single release event that opens a tooltip window replaces them.
				if( Controls.TouchMode == true )
				{
					newButton.ToolTip = string.Empty;
					newButton.ClearAllEvents();
					newButton.AddEvent( InputEventType.MouseRelease, typeof( PrepTooltipShowWindowEvent ), tempSlot, newButton, this, false );
				}
			}
		}
		
		if( prepGrouping != null )
			prepGrouping.Destroy();
		
		// Same bounds test and backdrop sizing as for the race/class grid.
		if( TL.y - TL.x > 0 )
		{
			float	padding	= 0.2f;
			float	vpadding	= 0.2f;
			
			prepGrouping = SpriteLoader.GetSpriteLoader().CreateBorderedSprite( "textures/UI/panels/basePanel_cutout",
				new Vector4( 0, 0, 32, 32 ), TL.y - TL.x + padding, BL.y - BL.x + vpadding, 3, 3 );
			buildingButton.AddChild( prepGrouping );
			prepGrouping.transform.localPosition = new Vector3( TL.x - padding/2f, BL.x - vpadding/2, -1.0f );
			prepGrouping.Visible = false;
		}
	}
	
	protected virtual void SetupSlots()
	{
		// Creates slots, in case of an upgrade this will need to be called when the next building is built
		while( InfoCarrier.GetInfoCarrier().UpgradeSlots.Count > 0 )
		{
			// Upgrade stores the old building's own slots list here by reference, so draining it
			// from the front also empties that list. One LoadSlotEvent is queued per slot, tagged
			// with this building's type name.
			EventManager.AddEvent( new LoadSlotEvent( GetType().ToString(), InfoCarrier.GetInfoCarrier().UpgradeSlots[0] ) );
			InfoCarrier.GetInfoCarrier().UpgradeSlots.RemoveAt( 0 );
		}
	}
	
	protected void SetupNotifications()
	{
		// Builds an interest indicator from two jiggle animations, a background and a foreground
		// sprite. Both indicators start hidden, and only SetStateOverlay shows them.
		interestIndicator = DDGameObject.CreateNew( 0f, 0f );
		buildingButton.AddChild( interestIndicator );
		
		AnimTransform aniJiggle = AnimTransform.CreateNew( "AnimationClips/IntrestJiggle", true, false );
		interestIndicator.AddChild( aniJiggle );
		aniJiggle.transform.localPosition = new Vector3( 0f, 0f, 0f );
		
		SpriteBase spriteBG = SpriteLoader.GetSpriteLoader().CreateSprite( "textures/UI/panels/BPanelSheet01",
					new Vector4 (203, 399, 271, 467), 1.133333333f, 1.133333333f );
		aniJiggle.AddChild( spriteBG );
		spriteBG.transform.localPosition = new Vector3( -0.5f, -0.66666666f, 0f );

		AnimTransform aniJiggle2 = AnimTransform.CreateNew( "AnimationClips/IntrestJiggle", true, false );
		interestIndicator.AddChild( aniJiggle2 );
		aniJiggle2.transform.localPosition = new Vector3( 0.16666666f, -0.16666666f, 0f );
		
		SpriteBase spriteFG = SpriteLoader.GetSpriteLoader().CreateSprite( "textures/UI/panels/BPanelSheet01",
					new Vector4 (273, 399, 341, 467), 1.133333333f, 1.133333333f );
		aniJiggle2.AddChild( spriteFG );
		spriteFG.transform.localPosition = new Vector3( -0.5f, -0.66666666f, 0.01f );
		
		Vector3	adjustVec = overlayCenterPoint - buildingButton.transform.localPosition;
		adjustVec.y += 20f;
		
		// Interest sits to the left of the overlay centre, half a sprite width off, and upgrade
		// sits to the right, both at z -0.3.
		interestIndicator.transform.localPosition = new Vector3( adjustVec.x-spriteBG.Width/2, adjustVec.y, -0.3f );
		
		// Each building passes its own value to Play, taken from its world x. For example, x 16
		// gives 2.
		float	offset	= interestIndicator.transform.position.x/8f;
		aniJiggle.Play( offset, true );
		aniJiggle2.Play( offset, true );
		
		upgradeIndicator = DDGameObject.CreateNew( 0f, 0f );
		buildingButton.AddChild( upgradeIndicator );
		
		AnimTransform aniUpgrade = AnimTransform.CreateNew( "AnimationClips/UpgradeBounce", true, false );
		upgradeIndicator.AddChild( aniUpgrade );
		aniUpgrade.transform.localPosition = new Vector3( 0f, 0f, 0f );
		
		SpriteBase spriteBGU = SpriteLoader.GetSpriteLoader().CreateSprite( "textures/UI/panels/BPanelSheet01",
					new Vector4 (344, 399, 412, 467), 1.133333333f, 1.133333333f );
		aniUpgrade.AddChild( spriteBGU );
		spriteBGU.transform.localPosition = new Vector3( -0.5f, -0.66666666f, 0f );
		
		AnimTransform aniUpgradeShadow = AnimTransform.CreateNew( "AnimationClips/UpgradeBounceShadow", true, false );
		upgradeIndicator.AddChild( aniUpgradeShadow );
		aniUpgradeShadow.transform.localPosition = new Vector3( 0f, 0f, 0f );
		
		SpriteBase spriteFGU = SpriteLoader.GetSpriteLoader().CreateSprite( "textures/UI/panels/BPanelSheet01",
					new Vector4 (415, 399, 483, 467), 1.133333333f, 1.133333333f );
		aniUpgradeShadow.AddChild( spriteFGU );
		spriteFGU.transform.localPosition = new Vector3( -0.33333333f, -0.83333333f, 0.01f );
		
		upgradeIndicator.transform.localPosition = new Vector3( adjustVec.x+spriteBGU.Width/2, adjustVec.y, -0.3f );
		
		offset	= upgradeIndicator.transform.position.x/8f;
		aniUpgrade.Play(  offset, true );
		aniUpgradeShadow.Play(  offset, true );
		
		interestIndicator.Visible = false;
		upgradeIndicator.Visible = false;
	}
	
	/// <summary>
	/// Queues codex entries by full type name for class types and race types. Pairs in
	/// raceClassTypes get no entry here.
	/// </summary>
	protected virtual void SetupCodexEntries()
	{
		foreach( Type tempType in classTypes )
		{
			EventManager.AddEvent( new CodexAddClassEntryEvent( tempType.ToString() ) );
		}
		foreach( Type tempType in raceTypes )
		{
			EventManager.AddEvent( new CodexAddRaceEntryEvent( tempType.ToString() ) );
		}
	}

	public virtual void AddShopPool()
	{
	}
	
	protected virtual void CreateBuildingPanel()
	{
		buildingPanel = BuildingPanel_Base.CreateNew( this );
	}
	
	/// <summary>
	/// With no panel, one is created. With _dontToggle and an existing panel, that panel is shown
	/// and refreshed. Otherwise an existing panel is destroyed and rebuilt from scratch.
	/// </summary>
	public virtual void ShowBuildingPanel( bool _dontToggle=false )
	{
		if( buildingPanel == null || _dontToggle )
		{
			if( buildingPanel != null )
			{
				buildingPanel.Visible = true;
				buildingPanel.RefreshPanel();
			}
			else
			{
				CreateBuildingPanel();
			}
		}
		else
		{
			buildingPanel.Destroy();
	
			CreateBuildingPanel();
		}
	}
	
	/// <summary>
	/// Only queues the hide event; the panel object is not destroyed here.
	/// </summary>
	public virtual void HideBuildingPanel()
	{
		EventManager.AddEvent( new UIHideBuildingPanelEvent() );
	}
	
	public virtual void ShowHelpPanel()
	{
	}
	
	public virtual void Upgrade()
	{
		// The next building's SetupSlots reloads these slots. The demolish event is keyed by this
		// building's type.
		InfoCarrier.GetInfoCarrier().UpgradeSlots = slots;
		EventManager.AddEvent( new BuildingDemolishEvent( this.GetType() ) );
		
		// Only open the building panel for the new upgrade if this wasn't loaded
		if( InfoCarrier.GetInfoCarrier().IsLoading == false )
			KingdomManager.kingdom.OpenNextBuilding = true;
	}
	
	public virtual void Demolish()
	{
		// Setting the flag first makes any later SetStateOverlay call return early.
		demolished	= true;
		if( buildingButton != null )
		{
			buildingButton.Destroy();
		}
		if( buildingPanel != null )
		{
			buildingPanel.Destroy();
			
			EventManager.AddEvent( new UIHideBuildingPanelEvent() );
		}
		
		FireDestroyAnimation();
	}
	
	/// <summary>
	/// Sets the various overlay stuff when the game state changes (uses game state event)
	/// </summary>
	public virtual void SetStateOverlay( KingdomState kingdomStates )
	{
		// Every call starts by resetting all overlays to off, hidden, disabled and z 2.0, and
		// hiding the backdrops and indicators. The switch then re-shows only what the state needs.
		if( demolished )
			return;
		
		// The cast yields null when the button is not a LayerToggleButton, and it is only used
		// null-checked.
		LayerToggleButton	tempButton = buildingButton as LayerToggleButton;
		
		bool	buttonEnabled = false;
		
		if( raceButtons != null )
		{
			foreach( PrepOverlayToggleButton button in raceButtons )
			{
				button.ToggledOn = false;
				button.Visible = false;
				button.ButtonEnabled = false;
				
				button.transform.localPosition = new Vector3( button.transform.localPosition.x,
															  button.transform.localPosition.y,
															  2.0f );
			}
		}
		if( classButtons != null )
		{
			foreach( PrepOverlayToggleButton button in classButtons )
			{
				button.ToggledOn = false;
				button.Visible = false;
				button.ButtonEnabled = false;
				
				button.transform.localPosition = new Vector3( button.transform.localPosition.x,
															  button.transform.localPosition.y,
															  2.0f );
			}
		}
		
		if( raceClassGrouping != null )
			raceClassGrouping.Visible = false;
		
		if( prepButtons != null )
		{
			foreach( PrepOverlayToggleButton button in prepButtons )
			{
				button.ToggledOn = false;
				button.Visible = false;
				button.ButtonEnabled = false;
				
				button.transform.localPosition = new Vector3( button.transform.localPosition.x,
															  button.transform.localPosition.y,
															  2.0f );
			}
		}
			
		if( prepGrouping != null )
			prepGrouping.Visible = false;
		
		upgradeIndicator.Visible = false;
		interestIndicator.Visible = false;

		switch( kingdomStates )
		{
		case KingdomState.Nightfall:
		case KingdomState.Building:
			
			// Only Nightfall and Building leave the building button enabled at the end of the
			// method.
			buttonEnabled = true;
			buildingButton.Visible = true;
			
			// Set notifications
			// Check item loot for items this building can sell
			if( InfoCarrier.GetInfoCarrier().LootData.loot != null )
			{
				foreach( InventoryItem tempItem in InfoCarrier.GetInfoCarrier().LootData.loot )
				{
					// Shows the interest indicator if any non-locker loot item matches the full
					// sales mask and the player can afford half its value. Integer division
					// applies here, so a value of 45 needs 22 gold.
					if( salesInteractionTypes != InventoryItemType.None &&
					   (tempItem.ItemType & salesInteractionTypes) == salesInteractionTypes &&
					   tempItem.FromLocker == false )
					{
						if( KingdomManager.kingdom.Gold >= tempItem.Value / 2 )
						{
							interestIndicator.Visible = true;
						}
					}
				}
			}
			
			// Check if upgrade is available
			if( canUpgrade && KingdomManager.kingdom.Gold >= upgradeCost )
			{
				upgradeIndicator.Visible = true;
			}
			
			if( buildingPanel != null )
				buildingPanel.FullRefresh();

			break;
		case KingdomState.RaceClassChoice:
			// Once race/class is sorted out, you can't change them
			if( KingdomManager.kingdom.RaceClassSelectionCollated )
				break;
			
			if( tempButton != null )
				tempButton.ShowDisabled = false;

			if( raceClassGrouping != null )
				raceClassGrouping.Visible = true;
			
			
			if( raceButtons != null )
			{
				foreach( PrepOverlayToggleButton button in raceButtons )
				{
					button.Visible = true;
					button.ButtonEnabled = true;
					
					// In Race Class Choice world, check race is allowed!
					if( InfoCarrier.GetInfoCarrier().ActiveQuest != null )
					{
						if( InfoCarrier.GetInfoCarrier().ActiveQuest.raceList.Count > 0 &&
						   InfoCarrier.GetInfoCarrier().ActiveQuest.raceList.Contains
						   ( button.raceClassType ) == false )
						{
							button.ButtonEnabled = false;
						}
					}
					
					if( InfoCarrier.GetInfoCarrier().RaceChoice == button.raceClassType )
					{
						button.ToggledOn = true;
						// MouseOut refreshes the button's look after toggling it on.
						button.MouseOut();
					}
					
					button.transform.localPosition = new Vector3( button.transform.localPosition.x,
														  button.transform.localPosition.y,
														  -0.4f );
				}
			}
			if( classButtons != null )
			{
				foreach( PrepOverlayToggleButton button in classButtons )
				{
					PlayerRace tempRace;
					if( InfoCarrier.GetInfoCarrier().RaceChoice == null 
						|| KingdomManager.kingdom.RestrictedRaceClassList.Contains( 
						                                                           InfoCarrier.GetInfoCarrier().RaceChoice ) )
					{
						tempRace = new RaceHuman( false );
					}
					else
					{
						tempRace = (PlayerRace)( InfoCarrier.GetInfoCarrier().RaceChoice.GetConstructor( new Type[]{typeof( bool ) } ).Invoke( new object[] { false } ) );
					}

					// The class icon is rebuilt on each entry to this state from the button's
					// raceClassType, which is a class type for pair buttons as well.
					PlayerClass tempClass = (PlayerClass)( InstanceBuilder.Build( button.raceClassType ) );
					button.OverlayIcon = SpriteLoader.GetSpriteLoader().GetSpriteFromNumber( tempClass.SpriteNumber, 1f, 1f );
					
					button.Visible = true;
					button.ButtonEnabled = true;
					
					if( InfoCarrier.GetInfoCarrier().ActiveQuest != null )
					{
						// When a dungeon is set, the viable classes come from the quest manager
						// instead of the quest's own classList. An empty result leaves every class
						// enabled.
						if( InfoCarrier.GetInfoCarrier().Dungeon != null )
						{
							List<Type>	tempClasses	= KingdomManager.questManager.GetViableClasses( InfoCarrier.GetInfoCarrier().ActiveQuest, InfoCarrier.GetInfoCarrier().Dungeon );
							
							if( tempClasses.Count > 0 && tempClasses.Contains( button.raceClassType ) == false )
							{
								button.ButtonEnabled = false;
							}
						}
						// In Race Class Choice world, check class is allowed!
						else if( InfoCarrier.GetInfoCarrier().ActiveQuest.classList.Count > 0 &&
						   InfoCarrier.GetInfoCarrier().ActiveQuest.classList.Contains
						   ( button.raceClassType ) == false )
						{
							button.ButtonEnabled = false;
						}
						
						// ClassGoatMan is always disabled while a quest is active.
						if( button.raceClassType == typeof( ClassGoatMan ) )
						{
							button.ButtonEnabled = false;
						}
					}
					
					if( InfoCarrier.GetInfoCarrier().ClassChoice == button.raceClassType )
					{
						button.ToggledOn = true;
						button.MouseOut();
					}
					
					button.transform.localPosition = new Vector3( button.transform.localPosition.x,
												  button.transform.localPosition.y,
												  -0.4f );
				}
			}
			
			break;
		case KingdomState.Preparation:
			
			bool	defMethod = true;
			List<Type>	preppedSlots = new List<Type>();
			
			if( InfoCarrier.GetInfoCarrier().ActiveQuest != null )
			{
				// prepListBan true makes prepList a ban list, so listed slots are disabled and the
				// rest are enabled. False makes it an allow list, so every button starts disabled
				// and only listed slots are enabled. With no quest, every button is enabled.
				defMethod = InfoCarrier.GetInfoCarrier().ActiveQuest.prepListBan;
				preppedSlots = new List<Type>( InfoCarrier.GetInfoCarrier().ActiveQuest.prepList );
			}
			
			if( prepGrouping != null )
				prepGrouping.Visible = true;
			
			foreach( PrepOverlayToggleButton button in prepButtons )
			{
				bool	add = false;
				// If AdvisorTutExplainPreparationQuest_2 is neither complete nor current, it is
				// queued, except on a PotionBuilding.
				foreach( Type tempCQuest in KingdomManager.questManager.CompleteQuests )
				{
					if( tempCQuest == typeof( AdvisorTutExplainPreparationQuest_2 ) )
					{
						add = true;
					}
				}
				foreach( QuestBase tempCQuest in KingdomManager.questManager.CurrentQuests )
				{
					if( tempCQuest.GetType() == typeof( AdvisorTutExplainPreparationQuest_2 ) )
					{
						add = true;
					}
				}
				if( !add && GetType() != typeof( PotionBuilding ) )
					EventManager.AddEvent( new QuestAddEvent( typeof( AdvisorTutExplainPreparationQuest_2 ) ) );
				
				button.ButtonEnabled = defMethod;
				if( defMethod && preppedSlots.Contains( button.slotType ) )
					button.ButtonEnabled = false;
				if( !defMethod && preppedSlots.Contains( button.slotType ) )
					button.ButtonEnabled = true;
				button.Visible = true;
				
				button.transform.localPosition = new Vector3( button.transform.localPosition.x,
															  button.transform.localPosition.y,
															  -0.4f );
				
				button.ToggledOn = false;
				if( currentPrep != null && button.slotType == currentPrep.GetType() )
				{
					button.ToggledOn = true;
					// Several locker and backpack buttons share one slot type, so the item type
					// must also match currentPrep's item.
					if( button.slotType == typeof( LockerSlot ) || button.slotType == typeof( BackpackSlot ) )
					{
						if( currentPrep.Item.GetType() != button.itemType )
						{
							button.ToggledOn = false;
						}
					}
				}

				if ( button.slotType == typeof( LockerSlot_reclaim ) )
				{// reclaim is "disable"
					// This only changes the look; the enabled state decided above is kept.
					button.LookDisabled();
				}

				BuildingSlot	currentSlot = null;
				// The slot of the same type is used, but a slot whose item type matches stops the
				// search early. For example, with LockerSlots holding a sword and a shield, the
				// shield button skips the sword slot and stops on the shield slot. At least one
				// slot of each button's type must still exist, otherwise the Cost line throws.
				foreach( BuildingSlot tempSlot in slots )
				{
					if( tempSlot.GetType() == button.slotType )
					{
						currentSlot = tempSlot;
						
						
						if( tempSlot.Item != null && tempSlot.Item.GetType() == button.itemType )
						{
							currentSlot = tempSlot;
							break;
						}
					}
				}
				button.Cost = currentSlot.Cost;
				
				button.MouseOut();
			}
			break;
		}

		// The building button always gets the disabled look and is then enabled only for Nightfall
		// or Building. MouseOut then refreshes its look.
		buildingButton.LookDisabled();
		buildingButton.ButtonEnabled = buttonEnabled;
		buildingButton.MouseOut();
	}
}
