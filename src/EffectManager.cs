using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// The effects on one owner (a PlayerObject, an EnemyBase, or an item's added/removed lists).
/// An effect type appears at most once; more of it stacks into that instance. With a portrait
/// set, the effects are drawn there as a row of icons.
/// </summary>
public class EffectManager
{
	protected object owner;
	protected List<AppliedEffect> effects;
	protected DDGameObject portrait;
	protected bool redrawPortrait;
	protected List<SpriteBase> portraitIcons;

	public EffectManager(object _owner)
	{
		owner = _owner;
		effects = new List<AppliedEffect>();
		portraitIcons = new List<SpriteBase>();
	}

	public object Owner
	{
		get { return owner; }
	}

	public int Count
	{
		get { return effects.Count; }
	}

	/// <summary>
	/// The owner's object in the dungeon, or null when the owner has none.
	/// </summary>
	public DDGameObject InGameObject
	{
		get
		{
			if (owner is EnemyBase)
				return ((EnemyBase)owner).InGameObject;
			if (owner is PlayerObject)
				return ((PlayerObject)owner).InGameObject;
			return null;
		}
	}

	public DDGameObject Portrait
	{
		get { return portrait; }
	}

	public bool CheckEffect(Type _type)
	{
		return GetEffectInstance(_type) != null;
	}

	public AppliedEffect GetEffectInstance(Type _type)
	{
		foreach (AppliedEffect effect in effects)
		{
			if (effect.GetType() == _type)
				return effect;
		}
		return null;
	}

	/// <summary>
	/// Adds one instance built from the type's (EffectManager) constructor.
	/// </summary>
	public void AddEffect(Type _type)
	{
		AddEffectInstance(_type, (AppliedEffect)Activator.CreateInstance(_type, new object[] { this }));
	}

	public void AddEffectInstance(Type _type, AppliedEffect _effect)
	{
		AppliedEffect existing = GetEffectInstance(_type);
		if (existing != null)
			existing.Combine(_effect);
		else
			effects.Add(_effect);
		// an effect met on the player or on an enemy the player has met unlocks its codex text; the
		// player's may complete RoboCop
		if (owner is PlayerObject)
		{
			EventManager.AddEvent(new CodexAddEffectPlayerEntryEvent("EffectCodex_" + _type.Name));
			EventManager.AddEvent(new TestRoboCopEvent());
		}
		else if (owner is EnemyBase && ((EnemyBase)owner).IsRevealed)
			EventManager.AddEvent(new CodexAddEffectEnemyEntryEvent("EffectCodex_" + _type.Name));
		EffectsChanged();
	}

	/// <summary>
	/// The player meets the enemy that owns these effects: they unlock their codex texts.
	/// </summary>
	public void AddEnemyCodexEntries()
	{
		foreach (AppliedEffect effect in effects)
			EventManager.AddEvent(new CodexAddEffectEnemyEntryEvent("EffectCodex_" + effect.GetType().Name));
	}

	public void RemoveEffect(Type _type)
	{
		AppliedEffect existing = GetEffectInstance(_type);
		if (existing != null)
		{
			effects.Remove(existing);
			EffectsChanged();
		}
	}

	public void RemoveEffectInstance(Type _type, AppliedEffect _effect)
	{
		AppliedEffect existing = GetEffectInstance(_type);
		if (existing == null)
			return;
		if (existing.Separate(_effect))
			effects.Remove(existing);
		EffectsChanged();
	}

	public void SetPortrait(DDGameObject _portrait)
	{
		SetPortrait(_portrait, true);
	}

	/// <summary>
	/// Draws the effect icons into _portrait, left to right. With _redraw the icons follow later
	/// changes; without it they show the effects as they are now.
	/// </summary>
	public void SetPortrait(DDGameObject _portrait, bool _redraw)
	{
		ClearPortrait();
		portrait = _portrait;
		redrawPortrait = _redraw;
		DrawPortrait();
	}

	public void ClearPortrait()
	{
		foreach (SpriteBase icon in portraitIcons)
		{
			icon.Destroy();
		}
		portraitIcons.Clear();
		portrait = null;
	}

	protected void EffectsChanged()
	{
		if (portrait != null && redrawPortrait)
		{
			DDGameObject target = portrait;
			ClearPortrait();
			portrait = target;
			DrawPortrait();
		}
	}

	protected void DrawPortrait()
	{
		for (int i = 0; i < effects.Count; i++)
		{
			SpriteBase icon = effects[i].GetSprite();
			portrait.AddChild(icon);
			icon.transform.localPosition = new Vector3(i * 22f / 30, 0, -0.1f);
			portraitIcons.Add(icon);
		}
	}
}
