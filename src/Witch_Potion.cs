using System;

/// <summary>
/// One potion the Witch brews, picked through the WitchPanel. Picking it makes it the Witch's
/// single current preparation, replacing the potion picked before; its toggle shows whether it is
/// the one chosen.
/// </summary>
public class Witch_Potion : OccupiedSlot
{
	protected Type	potionType;
	protected bool	toggle;

	public Witch_Potion() : this( typeof( DodgePotionItem ), 60 )
	{
	}

	public Witch_Potion( Type _potionType, int _cost )
	{
		name		= "Witch_Potion";
		potionType	= _potionType;
		cost		= _cost;
		item		= (InventoryItem)InstanceBuilder.Build( potionType );
	}

	public bool Toggle	{ get{ return toggle; } set{ toggle = value; } }

	/// <summary>
	/// A potion stays toggled only while it is among the chosen preparations.
	/// </summary>
	public void CheckToggle()
	{
		toggle = InfoCarrier.GetInfoCarrier().Preparations.Contains( this );
	}

	public override void Activate( BuildingBase _building, InfoPanelBase _panel )
	{
		if( KingdomManager.kingdom.CurrentState != KingdomState.Preparation )
			return;
		WitchPanel.CreateNew( _building );
	}

	public override void PostPlacementEffect( DungeonBuilderBase _builder )
	{
		GiveItem( (InventoryItem)InstanceBuilder.Build( potionType ) );
	}
}
