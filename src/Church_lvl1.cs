/// <summary>
/// The Church trains paladins and guides heroes to the gods.
/// </summary>
public class Church_lvl1 : BuildingBase
{
	/// <summary>
	/// KingdomManager.interfaceManager must already be set, because the base reads its kingdom
	/// panel here.
	/// </summary>
	public Church_lvl1() : base( KingdomManager.interfaceManager.KingdomPanel )
	{
		name				= "Church_lvl1";
		layerButtonName		= "Church";
		level				= 1;
		upgradeCost			= 1500;
		canUpgrade			= true;
		// The level 1 and level 3 Churches each list the other in their series.
		seriesBuildings.Add( typeof( Church_lvl3 ) );
		classTypes.Add( typeof( ClassPaladin ) );
		possibleClassTypes.Add( typeof( ClassPaladin ) );
		// Starts with the GlowingGuardian blessing already in place and two empty slots.
		slots.Add( new Church_ChooseGod_GlowingGuardian() );
		slots.Add( new BuildingSlot() );
		slots.Add( new BuildingSlot() );
		// Seven god choices are offered; GlowingGuardian is left out because it already fills a
		// slot.
		slotTypes.Add( typeof( Church_ChooseGod_Binlor ) );
		slotTypes.Add( typeof( Church_ChooseGod_Dracul ) );
		slotTypes.Add( typeof( Church_ChooseGod_Earthmother ) );
		slotTypes.Add( typeof( Church_ChooseGod_Jehora ) );
		slotTypes.Add( typeof( Church_ChooseGod_Mystera ) );
		slotTypes.Add( typeof( Church_ChooseGod_Taurog ) );
		slotTypes.Add( typeof( Church_ChooseGod_TikkiTooki ) );
	}

	public override void Upgrade()
	{
		base.Upgrade();
		// The base upgrade runs first, then the level 3 Church is spawned through the event queue.
		EventManager.AddEvent( new BuildingSpawnEvent( typeof( Church_lvl3 ) ) );
	}
}
