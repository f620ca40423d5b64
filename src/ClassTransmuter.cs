/// <summary>
/// Transmuter player class with a might stacking trait and a chemist handler.
/// </summary>
public class ClassTransmuter : PlayerClass
{
	public ClassTransmuter()
		: base("Transmuter", 22573, 53274)
	{
		traits.Add(typeof(ChemistMightStackingEffect));
		handlers.Add(typeof(ClassChemistHandler));
	}
}
