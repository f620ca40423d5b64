/// <summary>
/// Not stored for replay; sets the sprite of the custom fade, centred on the grid position.
/// </summary>
public class UISetCustomFadePanelEvent : GameEvent
{
	public SpriteBase newSprite;
	public GridPos pos;

	public UISetCustomFadePanelEvent(SpriteBase _newSprite, GridPos _pos)
	{
		newSprite = _newSprite;
		pos = _pos;
		storeEvent = false;
	}
}
