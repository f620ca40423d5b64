using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// The card listing the races that live in a building, each with its icon and description as tooltip.
/// </summary>
public class BuildingPanel_Races : BuildingSubPanel_Base
{
	protected static BuildingPanel_Races myPanel;

	protected List<ButtonBase>	raceIcons;

	public BuildingPanel_Races()
	{
	}

	public static BuildingPanel_Races CreateNew()
	{
		return ParkShared( ref myPanel );
	}

	/// <summary>
	/// Shared instance; each call rebinds the parent and rebuilds the card for its building.
	/// </summary>
	public static BuildingSubPanel_Base CreateNew( BuildingPanel_Base _parent )
	{
		return BindShared( ref myPanel, _parent );
	}

	protected override void PopulatePanel()
	{
		CreateTitle( "BuildingPanel_races" );

		raceIcons = new List<ButtonBase>();

		LayoutTitle( 1.6f );

		base.PopulatePanel();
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

		cardTitleText.NormalisePosition();
		cardHeaderSprite.NormalisePosition();
	}
}
