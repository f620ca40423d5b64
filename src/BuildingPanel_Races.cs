using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// The card listing the races that live in a building, each with its icon and description as tooltip.
/// </summary>
public class BuildingPanel_Races : BuildingSubPanel_Base
{
	protected static BuildingPanel_Races myPanel;

	protected SpriteBase	headerSprite;
	protected TextMeshBase	titleText;
	protected List<ButtonBase>	raceIcons;

	public BuildingPanel_Races()
	{
	}

	public override void Update()
	{
		base.Update();

		//This is to avoid messy drawing of pixel fonts when text is changed
		if( stoppedMoving && !normalisedText )
		{
			normalisedText = true;
			titleText.NormalisePosition();
			headerSprite.NormalisePosition();
		}
	}

	public static BuildingPanel_Races CreateNew()
	{
		if( myPanel == null )
		{
			GameObject go = new GameObject();
			myPanel = (BuildingPanel_Races)go.AddComponent( typeof( BuildingPanel_Races ) );
			myPanel.PopulatePanel();
		}
		myPanel.transform.localPosition = new Vector3( -100f, -100f, 0f );
		return myPanel;
	}

	/// <summary>
	/// Shared instance; each call rebinds the parent and rebuilds the card for its building.
	/// </summary>
	public static BuildingSubPanel_Base CreateNew( BuildingPanel_Base _parent )
	{
		if( myPanel == null )
		{
			GameObject go = new GameObject();
			myPanel = (BuildingPanel_Races)go.AddComponent( typeof( BuildingPanel_Races ) );
			myPanel.PopulatePanel();
		}
		myPanel.parentPanel = _parent;
		myPanel.DestroySidePanel();
		myPanel.RefreshPanel();
		return myPanel;
	}

	protected override void PopulatePanel()
	{
		headerSprite = SpriteLoader.GetSpriteLoader().GetSpriteFromNumber( 51207, 6.6666665f, 1.3f );
		AddChild( headerSprite );

		titleText = TextMeshBase.CreateNew( "fonts/PortCred_20" );
		titleText.DefaultColor = Color.black;
		AddChild( titleText );
		titleText.Text = textManager.GetText( "BuildingPanel_races" );
		titleText.Width = 5f;

		raceIcons = new List<ButtonBase>();

		LayoutTitle( 1.6f );

		base.PopulatePanel();
	}

	/// <summary>
	/// Puts the header above the contents and sizes the paper background to them.
	/// </summary>
	protected void LayoutTitle( float _contentTop )
	{
		headerSprite.transform.localPosition = new Vector3( Width / 2f - headerSprite.Width / 2f, _contentTop + 0.2f, -0.1f );
		titleText.transform.localPosition = new Vector3( Width / 2f - titleText.Width / 2f, headerSprite.transform.localPosition.y + headerSprite.Height - 0.23333333f, -0.15f );

		SpriteBase background = SpriteLoader.GetSpriteLoader().CreatePaperSprite( baseWidth, titleText.transform.localPosition.y + 0.3f, 1 );
		SetBackground( background );
	}

	public override void RefreshPanel()
	{
		base.RefreshPanel();

		foreach( ButtonBase icon in raceIcons )
			icon.Destroy();
		raceIcons.Clear();

		List<Type> races = parentPanel.Building.RaceTypes;
		// Icons are spread evenly: icon i sits at (i+1)*Width/(count+1).
		for( int i = 0; i < races.Count; i++ )
		{
			PlayerRace race = (PlayerRace)InstanceBuilder.Build( races[i], new object[] { false } );
			GhostButton icon = GhostButton.CreateNew( 1f, 1f );
			icon.AddChild( SpriteLoader.GetSpriteLoader().GetSpriteFromNumber( race.SpriteNum, 1f, 1f ) );
			icon.ToolTip = "!#a#!" + race.Name + "\n\n!#w#!" + race.Description;
			AddChild( icon );
			icon.transform.localPosition = new Vector3( ( i + 1f ) * ( Width / ( races.Count + 1f ) ) - 0.5f, 0.3f, -0.2f );
			raceIcons.Add( icon );
		}

		titleText.NormalisePosition();
		headerSprite.NormalisePosition();
	}
}
