using UnityEngine;

/// <summary>
/// An effect on a player, an enemy or an item. Effects of one type stack in a single instance:
/// adding another instance adds its EffectCount, removing one takes its EffectCount away.
/// Codex texts come from the text table under "EffectCodex_" and "EffectCodexShort_" + type name.
/// </summary>
public class AppliedEffect
{
	protected EffectManager manager;
	protected int effectCount;
	protected int spriteNumber;

	public AppliedEffect(EffectManager _manager, int _effectCount, int _spriteNumber)
	{
		manager = _manager;
		effectCount = _effectCount;
		spriteNumber = _spriteNumber;
	}

	public EffectManager Manager
	{
		get { return manager; }
	}

	public int EffectCount
	{
		get { return effectCount; }
	}

	public int SpriteNumber
	{
		get { return spriteNumber; }
	}

	public virtual string CodexDescription
	{
		get { return TextManager.getTextManager().GetText("EffectCodex_" + GetType().Name); }
	}

	public virtual string CodexShortDescription
	{
		get { return TextManager.getTextManager().GetText("EffectCodexShort_" + GetType().Name); }
	}

	public SpriteBase GetSprite()
	{
		return SpriteLoader.GetSpriteLoader().GetSpriteFromNumber(spriteNumber, 22f / 30, 22f / 30);
	}

	/// <summary>
	/// Folds another instance of the same type into this one.
	/// </summary>
	public virtual void Combine(AppliedEffect _other)
	{
		effectCount += _other.effectCount;
	}

	/// <summary>
	/// Takes another instance's share away; true when nothing is left and the effect should go.
	/// </summary>
	public virtual bool Separate(AppliedEffect _other)
	{
		effectCount -= _other.effectCount;
		return effectCount <= 0;
	}
}
