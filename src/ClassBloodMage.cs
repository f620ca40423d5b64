public class ClassBloodMage : PlayerClass
{
	public ClassBloodMage()
		: base("BloodMage", 22562, 53264)
	{
	}
}
