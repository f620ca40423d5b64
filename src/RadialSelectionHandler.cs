using System;

/// <summary>
/// Present while the radial menu is open on a grid cell; closing the menu removes it.
/// </summary>
public class RadialSelectionHandler : GameEventHandler
{
	protected GridPos gridPos;
	protected RadialTargetType targetType;

	public RadialSelectionHandler(GridPos _gridPos, RadialTargetType _targetType)
		: base(800)
	{
		gridPos = _gridPos;
		targetType = _targetType;
		typeList.Add(typeof(CloseRadialSelectionEvent));
	}

	public GridPos GridPos
	{
		get { return gridPos; }
	}

	public RadialTargetType TargetType
	{
		get { return targetType; }
	}

	/// <summary>
	/// Builds the menu of what can be used on the target.
	/// </summary>
	public override void PreAdditionHook()
	{
		throw new NotImplementedException("J37");
	}

	public virtual void ProcessGameEvent(CloseRadialSelectionEvent _event)
	{
		EventManager.RemoveHandler(this);
	}
}
