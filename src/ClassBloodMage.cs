/// <summary>
/// Blood mage player class with one trait effect and two added handler types.
/// </summary>
public class ClassBloodMage : PlayerClass
{
	public ClassBloodMage()
		: base("BloodMage", 22562, 53264)
	{
		traits.Add(typeof(BloodMagePowerHungryEffect));
		handlers.Add(typeof(ClassBloodmageHandler));
		handlers.Add(typeof(BloodmageManaPotionHandler));
	}
}
