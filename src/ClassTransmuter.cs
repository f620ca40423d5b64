public class ClassTransmuter : PlayerClass
{
	public ClassTransmuter()
		: base("Transmuter", 22573, 53274)
	{
	}
}
