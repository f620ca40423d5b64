/// <summary>
/// Whether a building sub-panel has already been attached to a panel. Sub-panels are made for one
/// building panel only, so having a parent means being one of its children.
/// </summary>
public static class GetChildren
{
	public static bool Contains(BuildingSubPanel_Base _panel)
	{
		return _panel != null && _panel.transform.parent != null;
	}
}
