/// <summary>
/// Stored by default; a full conversion bar gives the player its bonus.
/// </summary>
public class PlayerConvertBonusEvent : GameEvent
{
	public PlayerConvertBonusEvent()
	{
	}
}
