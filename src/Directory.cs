/// <summary>
/// Resource folders of the interface art, ending in '/'.
/// </summary>
public static class Directory
{
	public const string UIpanels = "textures/UI/panels/";
}
