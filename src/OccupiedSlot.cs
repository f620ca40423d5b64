/// <summary>
/// A slot holding a preparation. Clicking it while the kingdom prepares a run makes it the
/// building's current preparation; clicking the chosen one again drops it.
/// </summary>
public class OccupiedSlot : BuildingSlot
{
	public OccupiedSlot()
	{
		name = "OccupiedSlot";
	}

	public override void Activate( BuildingBase _building, InfoPanelBase _panel )
	{
		if( KingdomManager.kingdom.CurrentState != KingdomState.Preparation )
			return;

		if( _building.CurrentPrep == this )
			_building.CurrentPrep = null;
		else
			_building.CurrentPrep = this;

		_building.SetStateOverlay( KingdomManager.kingdom.CurrentState );
		KingdomManager.interfaceManager.RefreshPanels();
	}

	/// <summary>
	/// Gives the hero a new item of the given type when the run starts.
	/// </summary>
	protected void GiveItem( InventoryItem _item )
	{
		EventManager.AddEvent( new InventoryAddItemEvent( GameManager.player, _item ) );
	}
}
