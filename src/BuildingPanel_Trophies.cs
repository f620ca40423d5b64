using UnityEngine;

/// <summary>
/// The Taxidermist card where trophies are sold.
/// </summary>
public class BuildingPanel_Trophies : BuildingSubPanel_Base
{
	protected static BuildingPanel_Trophies myPanel;

	// One line a trophy of the last run's loot: its name and a button selling it for its price.
	protected System.Collections.Generic.List<DDGameObject>	rows = new System.Collections.Generic.List<DDGameObject>();

	public BuildingPanel_Trophies()
	{
	}

	public static BuildingPanel_Trophies CreateNew()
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
		CreateTitle( "BuildingPanel_trophies" );

		LayoutTitle( 1f );

		base.PopulatePanel();
	}

	public override void RefreshPanel()
	{
		base.RefreshPanel();
		ClearRows( rows );

		float y = 0.3f;
		if( InfoCarrier.GetInfoCarrier().LootData.loot != null )
		{
			foreach( InventoryItem item in InfoCarrier.GetInfoCarrier().LootData.loot )
			{
				if( ( item.ItemType & InventoryItemType.Trophy ) == 0 )
					continue;
				int price = SalesHandler.TrophyPrice( item );
				TextMeshBase itemText = TextMeshBase.CreateNew( "fonts/DDcalli_18", TextManager.DefaultTextColour );
				AddChild( itemText );
				itemText.Text = item.Name;
				itemText.transform.localPosition = new Vector3( 0.5f, y + 0.8f, -0.15f );
				PaperTextButton sellButton = PaperTextButton.CreateNew( 3f, 1f, textManager.GetText( "BuildingPanel_sell" ) + price, 1 );
				AddChild( sellButton );
				sellButton.transform.localPosition = new Vector3( baseWidth - sellButton.Width - 0.5f, y, -0.15f );
				sellButton.AddEvent( InputEventType.MouseRelease, typeof( SellTrophyEvent ), item, price );
				rows.Add( itemText );
				rows.Add( sellButton );
				y += 1.2f;
			}
		}
		LayoutTitle( y );
	}
}
