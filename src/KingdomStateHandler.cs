/// <summary>
/// Answers questions about the state of the kingdom for the kingdom's panels.
/// </summary>
public class KingdomStateHandler : GameEventHandler
{
	public KingdomStateHandler()
		: base(1)
	{
		typeList.Add(typeof(LoadRunsCompleteEvent));
	}

	/// <summary>
	/// The runs are the last thing a kingdom loads; from here on gold is checked and saves are made.
	/// </summary>
	public virtual void ProcessGameEvent(LoadRunsCompleteEvent _event)
	{
		InfoCarrier.GetInfoCarrier().IsLoading = false;
	}

	/// <summary>
	/// True when the kingdom holds a building of exactly this type; false outside the kingdom.
	/// </summary>
	public static bool BuildingExists(System.Type _buildingType)
	{
		if (KingdomManager.kingdom == null)
		{
			return false;
		}
		foreach (BuildingBase building in KingdomManager.kingdom.Buildings)
		{
			if (building != null && building.GetType() == _buildingType)
			{
				return true;
			}
		}
		return false;
	}
}
