/*
 * A data-free event with storeEvent left true and a fixed ToString message.
 */
using Common;

public class EnemyPoisonCureEvent : GameEvent
{
	public EnemyPoisonCureEvent()
	{
	}

	public override string ToString()
	{
		return base.ToString() + " Enemies cured of poison";
	}
}
