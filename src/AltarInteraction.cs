/// <summary>
/// A god's altar. It is active once the player worships its god.
/// </summary>
public class AltarInteraction : PickupBase
{
	public GodBase god;

	protected bool active;

	public AltarInteraction(GodBase _god)
		: base(typeof(UIAddAltarPanel), _god.SpriteNumber)
	{
		god = _god;
		active = false;
		_god.AddAltar(this);
	}

	public bool IsActive
	{
		get { return active; }
	}

	public void Activate()
	{
		active = true;
	}

	public override InfoPanelBase CreateInfoPanel()
	{
		return AltarInfoPanel.CreateNew(this);
	}
}
