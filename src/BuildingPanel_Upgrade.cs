/*
 * Shows one shared card for upgrading the building it is bound to. PopulatePanel builds the
 * button, cost sprite and cost text once, and RefreshPanel reruns each time BindShared binds the
 * card to a parent. The button is enabled only when the building can upgrade and the kingdom's
 * gold covers the cost, and its click queues a BuildingUpgradeEvent naming the building's type.
 */
using UnityEngine;

/// <summary>
/// The card offering a building's next level for its upgrade cost.
/// </summary>
public class BuildingPanel_Upgrade : BuildingSubPanel_Base
{
	protected static BuildingPanel_Upgrade myPanel;

	protected PaperTextButton	upgradeButton;
	protected SpriteBase	costSprite;
	protected TextMeshBase	costText;

	public BuildingPanel_Upgrade()
	{
	}

	public static BuildingPanel_Upgrade CreateNew()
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
		CreateTitle( "BuildingPanel_upgrade" );

		upgradeButton = PaperTextButton.CreateNew( 3f, 1f, textManager.GetText( "BuildingPanel_upgrade" ), 0 );
		AddChild( upgradeButton );
		// The button's right edge sits on the card's middle; the cost sprite and text go to its
		// right.
		upgradeButton.transform.localPosition = new Vector3( Width / 2f - upgradeButton.Width, 0.3f, -0.15f );
		upgradeButton.LockVisibility = true;

		costSprite = SpriteLoader.GetSpriteLoader().GetSpriteFromNumber( 3072, 0.75f, 0.75f );
		AddChild( costSprite );
		costSprite.transform.localPosition = new Vector3( Width / 2f + 0.2f, upgradeButton.transform.localPosition.y + upgradeButton.Height / 2f - costSprite.Height / 2f, -0.1f );

		costText = TextMeshBase.CreateNew( "fonts/Arial 28" );
		costText.DefaultColor = new Color( 0.24f, 0.12f, 0f );
		AddChild( costText );
		costText.Text = "0";
		// Text is placed by its top edge, as in LayoutBody, so adding half its height centres it
		// on the button.
		costText.transform.localPosition = new Vector3( costSprite.transform.localPosition.x + costSprite.Width + 0.2f, upgradeButton.transform.localPosition.y + upgradeButton.Height / 2f + costText.Height / 2f, -0.1f );

		LayoutTitle( upgradeButton.transform.localPosition.y + upgradeButton.Height );

		// This is called last so the collider matches the background LayoutTitle just sized.
		base.PopulatePanel();
	}

	public override void RefreshPanel()
	{
		base.RefreshPanel();

		BuildingBase building = parentPanel.Building;
		int cost = building.UpgradeCost;

		// Events are cleared so the upgrade is not queued twice across refreshes.
		upgradeButton.ClearAllEvents();
		costText.Text = cost.ToString();

		// With a cost of 100 and 99 gold, the button stays disabled and has no event.
		if( building.CanUpgrade && KingdomManager.kingdom.Gold >= cost )
		{
			upgradeButton.ButtonEnabled = true;
			upgradeButton.AddEvent( InputEventType.MouseRelease, typeof( BuildingUpgradeEvent ), building.GetType() );
		}
		else
		{
			upgradeButton.ButtonEnabled = false;
			// The price is marked as unaffordable.
			costText.Text = "!#a#!" + costText.Text;
		}

		// The cost text may have just changed, and Update only snaps text after the card moves, so
		// every piece is snapped here.
		cardTitleText.NormalisePosition();
		costText.NormalisePosition();
		costSprite.NormalisePosition();
		cardHeaderSprite.NormalisePosition();
	}
}
