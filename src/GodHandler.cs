using System;

/// <summary>
/// Puts gods into the kingdom, whose altars then appear in the dungeons. In a dungeon it keeps the
/// god the player worships: worship and conversion add that god's handler, piety changes are
/// applied here and piety below zero brings the god's punishment.
/// </summary>
public class GodHandler : GameEventHandler
{
	protected BaseGodHandler godHandler;
	protected BaseGodHandler leavingHandler;
	protected bool excommunicated;

	public GodHandler()
		: base(1)
	{
		typeList.Add(typeof(AddGodToKingdomEvent));
		typeList.Add(typeof(WorshipGodEvent));
		typeList.Add(typeof(ConvertGodEvent));
		typeList.Add(typeof(PlayerPietyEvent));
		typeList.Add(typeof(GodPunishmentEvent));
		typeList.Add(typeof(PlayerExcommunicateEvent));
		typeList.Add(typeof(GodCanPunishEvent));
		typeList.Add(typeof(AltarSmashEvent));
		typeList.Add(typeof(AltarSmashLocationEvent));
		typeList.Add(typeof(UIAddAltarPanel));
	}

	/// <summary>
	/// The handler of the god worshipped, or null.
	/// </summary>
	public BaseGodHandler CurrentGodHandler
	{
		get { return godHandler; }
	}

	public virtual void ProcessGameEvent(AddGodToKingdomEvent _event)
	{
		if (!InfoCarrier.GetInfoCarrier().GodTypes.Contains(_event.godType))
		{
			InfoCarrier.GetInfoCarrier().GodTypes.Add(_event.godType);
		}
		KingdomManager.AddSaveEvent(_event);
	}

	/// <summary>
	/// The god's handler (its HandlerType, built with the god) now runs its likes, dislikes and
	/// boons; its altars are activated and OnWorshipEvent gives the initial piety.
	/// </summary>
	public virtual void ProcessGameEvent(WorshipGodEvent _event)
	{
		if (excommunicated || godHandler != null)
		{
			return;
		}
		// the god converted away from leaves once its conversion message is shown
		EventManager.RemoveHandler(leavingHandler);
		leavingHandler = null;
		godHandler = (BaseGodHandler)Activator.CreateInstance(_event.godHandlerType, _event.god);
		EventManager.AddHandler(godHandler);
		_event.god.ActivateAltar();
		EventManager.AddEvent(new OnWorshipEvent());
		EventManager.AddEvent(new CodexAddGodMainEntryEvent(_event.god.GetType()));
	}

	/// <summary>
	/// The old god logs the cost and leaves; the new god is worshipped. Piety left over stays.
	/// </summary>
	public virtual void ProcessGameEvent(ConvertGodEvent _event)
	{
		if (godHandler == null || GameManager.player.Piety < _event.pietyCost)
		{
			return;
		}
		EventManager.AddEvent(new ConvertGodMessageEvent(godHandler, _event.pietyCost));
		leavingHandler = godHandler;
		godHandler = null;
		EventManager.AddEvent(new WorshipGodEvent(_event.godHandlerType, _event.god));
	}

	/// <summary>
	/// An excommunicated player gains no piety. Dropping below zero brings the punishment.
	/// </summary>
	public virtual void ProcessGameEvent(PlayerPietyEvent _event)
	{
		if (excommunicated && _event.pietyChange > 0)
		{
			return;
		}
		_event.player.Piety += _event.pietyChange;
		if (_event.player.Piety < 0 && godHandler != null)
		{
			EventManager.AddEvent(new GodPunishmentEvent(_event.player));
		}
	}

	public virtual void ProcessGameEvent(GodPunishmentEvent _event)
	{
		if (godHandler != null)
		{
			godHandler.God.TryInvokePunishment();
		}
	}

	/// <summary>
	/// The god leaves for good and its altars no longer take the player.
	/// </summary>
	public virtual void ProcessGameEvent(PlayerExcommunicateEvent _event)
	{
		excommunicated = true;
		if (godHandler != null)
		{
			godHandler.God.TryInvokePunishment();
			EventManager.RemoveHandler(godHandler);
			godHandler = null;
		}
	}

	public virtual void ProcessGameEvent(GodCanPunishEvent _event)
	{
		_event.god.CanPunish = true;
	}

	/// <summary>
	/// The altar is gone. Smashing the altar of the player's own god is excommunication; any other
	/// god punishes when badShitHappens.
	/// </summary>
	public virtual void ProcessGameEvent(AltarSmashEvent _event)
	{
		AltarInteraction altar = _event.altar;
		altar.Kill();
		EventManager.AddEvent(new PickupRefreshEvent());
		if (godHandler != null && godHandler.GodType == altar.god.GetType())
		{
			EventManager.AddEvent(new PlayerExcommunicateEvent(_event.player));
		}
		else if (_event.badShitHappens)
		{
			altar.god.TryInvokePunishment();
		}
	}

	public virtual void ProcessGameEvent(AltarSmashLocationEvent _event)
	{
		foreach (PickupBase pickup in _event.grid.GetPickupList(_event.pos.x, _event.pos.y))
		{
			if (pickup is AltarInteraction)
			{
				EventManager.AddEvent(new AltarSmashEvent(GameManager.player, (AltarInteraction)pickup, _event.badShitHappens));
			}
		}
	}

	/// <summary>
	/// The Pactmaker deals with anyone at its altar, worshipped or not.
	/// </summary>
	public virtual void ProcessGameEvent(UIAddAltarPanel _event)
	{
		GodBase god = _event.altar.god;
		if (god is GodPactmaker && EventManager.GetHandlerByType(god.HandlerType) == null)
		{
			EventManager.AddHandler(new PactmakerHandler(god));
		}
	}
}
