using System;

/// <summary>
/// Present while a targeted glyph is being aimed: the next grid click casts it on that cell.
/// </summary>
public class GlyphClickHandler : GameEventHandler
{
	protected GlyphItem glyph;

	public GlyphClickHandler(GlyphItem _glyph)
		: base(2)
	{
		glyph = _glyph;
		typeList.Add(typeof(GridClickEvent));
	}

	public GlyphItem Glyph
	{
		get { return glyph; }
	}

	public void RemoveHandler()
	{
		EventManager.RemoveHandler(this);
	}

	public virtual void ProcessGameEvent(GridClickEvent _event)
	{
		throw new NotImplementedException("J44");
	}
}
