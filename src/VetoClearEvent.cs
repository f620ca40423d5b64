/*
 * Carries a veto index that can also be read and written through VetoIndexIndex. Only the int
 * constructor clears storeEvent.
 */
using Common;

public class VetoClearEvent : GameEvent
{
	public int vetoIndex;

	public VetoClearEvent()
	{
	}

    public VetoClearEvent(int _vetoIndex)
	{
		vetoIndex = _vetoIndex;
		storeEvent = false;
	}

	public int VetoIndexIndex { get { return vetoIndex; } set { vetoIndex = value; } }
}
