using UnityEngine;

/// <summary>
/// A mana potion handler that keeps the base potion behaviour and may add a sanguine effect after a
/// quaff.
/// </summary>
public class BloodmageManaPotionHandler : ManaPotionHandler {
	
	public BloodmageManaPotionHandler() : base() {
		
	}
	
	public override void PreAdditionHook() {
		// When this hook runs, it removes the handler the manager returns for the base mana potion
		// type.
		GameEventHandler handler = EventManager.GetHandlerByType( typeof(ManaPotionHandler) );
		if( handler != null ) {
			EventManager.RemoveHandler( handler );
		}
	}
	
	public override void ProcessGameEvent(QuaffManaPotionEvent _event) {
		// The base effect of the quaff runs first.
		base.ProcessGameEvent(_event);
		
		// The power-hungry effect is checked on the global player, but the new effect is added to
		// the event's player.
		if( GameManager.player.Effects.CheckEffect(typeof(BloodMagePowerHungryEffect)) ) {
			_event.player.Effects.AddEffectInstance( typeof(SanguineEffect), new SanguineEffect( _event.player.Effects, 0.02f ) );
		}
	}
	
	public override void ProcessSimulatedGameEvent(QuaffManaPotionEvent _event) {
		base.ProcessSimulatedGameEvent(_event);
	}
}
