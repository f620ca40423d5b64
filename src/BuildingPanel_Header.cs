using UnityEngine;

/// <summary>
/// The top card of a building's panel: the building's name and description.
/// </summary>
public class BuildingPanel_Header : BuildingSubPanel_Base
{
	protected static BuildingPanel_Header myPanel;

	protected TextMeshBase	descText;

	public BuildingPanel_Header()
	{
	}

	public static BuildingPanel_Header CreateNew()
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
		CreateTitle( "BuildingPanel_header" );

		descText = CreateBodyText();
		descText.Text = string.Empty;
		descText.transform.localPosition = new Vector3( Width / 2f - descText.Width / 2f, 0.3f + descText.Height, -0.1f );

		LayoutTitle( descText.transform.localPosition.y );

		base.PopulatePanel();
	}

	public override void RefreshPanel()
	{
		base.RefreshPanel();

		BuildingBase building = parentPanel.Building;
		cardTitleText.Text = textManager.GetText( building.Name + "_Name" );
		descText.Text = textManager.GetText( building.Name + "_ToolTip" );
		descText.transform.localPosition = new Vector3( Width / 2f - descText.Width / 2f, 0.3f + descText.Height, -0.1f );
		cardHeaderSprite.ChangeSpriteTo( building.SpriteNum_Header );

		LayoutTitle( descText.transform.localPosition.y );

		cardTitleText.NormalisePosition();
		descText.NormalisePosition();
		cardHeaderSprite.NormalisePosition();
	}
}
