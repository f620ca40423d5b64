/// <summary>
/// Present while a targeted glyph is being aimed: the next grid click casts it on that cell. It
/// stands in for the click handler, which comes back when it goes, and previews the glyph on a
/// hovered enemy.
/// </summary>
public class GlyphClickHandler : GameEventHandler
{
	protected GlyphItem glyph;
	protected GameEventHandler clickHandler;

	public GlyphClickHandler(GlyphItem _glyph)
		: base(2)
	{
		glyph = _glyph;
		typeList.Add(typeof(GridClickEvent));
		typeList.Add(typeof(EnemyPredictionEvent));
	}

	public GlyphItem Glyph
	{
		get { return glyph; }
	}

	/// <summary>
	/// A glyph already being aimed is let go first.
	/// </summary>
	public override void PreAdditionHook()
	{
		EventManager.RemoveHandler(EventManager.GetHandlerByType(typeof(GlyphClickHandler)));
		clickHandler = EventManager.GetHandlerByType(typeof(ClickHandler));
		EventManager.RemoveHandler(clickHandler);
	}

	public override void PostRemovalHook()
	{
		EventManager.AddHandler(clickHandler);
	}

	public void RemoveHandler()
	{
		EventManager.RemoveHandler(this);
	}

	public virtual void ProcessGameEvent(EnemyPredictionEvent _event)
	{
		glyph.DoEnemyPrediction(_event.player, _event.enemy);
	}

	/// <summary>
	/// An enemy the glyph can take (never a boss for a NotBoss glyph) or a destructible wall for a
	/// wall glyph is cast on; any other click only ends the aiming.
	/// </summary>
	public virtual void ProcessGameEvent(GridClickEvent _event)
	{
		GridLevel level = GameManager.gridManager.CurrentGrid;
		GridPos pos = _event.mousePos;
		PlayerObject player = glyph.Owner;
		EnemyBase enemy = level.GetEnemy(pos.x, pos.y);
		GameEvent castEvent = null;
		if (enemy != null && glyph.CanBeUsedOnEnemy(enemy) && !(enemy.IsBoss && (glyph.UseType & InventoryItemUseInfo.NotBoss) > 0))
		{
			if (glyph is PoisonGlyph)
				castEvent = new PoisonGlyphCastEvent(player, (PoisonGlyph)glyph, enemy);
			else if (glyph is PetrifyGlyph)
				castEvent = new PetrifyGlyphCastEvent(player, (PetrifyGlyph)glyph, enemy);
			else if (glyph is KnockBackGlyph)
				castEvent = new KnockBackGlyphCastEvent(player, (KnockBackGlyph)glyph, enemy, new AttackInfoObject(player, enemy));
			else if (glyph is SwapGlyph)
				castEvent = new SwapGlyphCastEvent(player, (SwapGlyph)glyph, enemy);
			else if (glyph is FireballGlyph)
				castEvent = new FireballGlyphCastEvent(player, (FireballGlyph)glyph, enemy);
		}
		else if (glyph is WallBlastGlyph && level.InBounds(pos) && level.IsWall(pos.x, pos.y) && (level.GetGridFlags(pos) & GridFlags.Destructible) > 0)
		{
			castEvent = new WallBlastGlyphCastEvent(player, (WallBlastGlyph)glyph, pos);
		}
		if (castEvent != null)
		{
			GlyphHandler.Cast(player, glyph, castEvent);
		}
		RemoveHandler();
	}
}
