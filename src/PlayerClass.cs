using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A class the adventurer can take. Subclasses set the names, the icon and building sprites, the
/// portrait and the class traits (effect types the codex lists and the player starts with).
/// </summary>
public class PlayerClass
{
	protected string name;
	protected string description;
	protected string flavourText;
	protected string portraitName;
	protected int spriteNumber;
	protected int buildingSpriteNum;
	protected List<Type> traits;
	protected List<Type> handlers;

	public string Name { get { return name; } }
	public string Description { get { return description; } }
	public string FlavourText { get { return flavourText; } }
	public string PortraitName { get { return portraitName; } }
	public int SpriteNumber { get { return spriteNumber; } }
	public int BuildingSpriteNum { get { return buildingSpriteNum; } }
	public List<Type> Traits { get { return traits; } }

	/// <summary>
	/// Reads the class's texts from the text table under "ClassName_"/"ClassDesc_"/"ClassFlavour_"
	/// + _key.
	/// </summary>
	protected PlayerClass(string _key, int _spriteNumber, int _buildingSpriteNum)
	{
		TextManager text = TextManager.getTextManager();
		name = text.GetText("ClassName_" + _key);
		description = text.GetText("ClassDesc_" + _key);
		flavourText = text.GetText("ClassFlavour_" + _key);
		portraitName = _key;
		spriteNumber = _spriteNumber;
		buildingSpriteNum = _buildingSpriteNum;
		traits = new List<Type>();
		handlers = new List<Type>();
	}

	/// <summary>
	/// The class icon at 1x1; greyed out it is tinted grey.
	/// </summary>
	public SpriteBase GetSprite(bool _greyedOut)
	{
		SpriteBase sprite = SpriteLoader.GetSpriteLoader().GetSpriteFromNumber(spriteNumber, 1f, 1f);
		if (_greyedOut)
		{
			sprite.SetColor(Color.gray);
		}
		return sprite;
	}

	/// <summary>
	/// Gives the player the class traits and adds the class's handlers. Runs once the scene's own
	/// handlers are in, since some class handlers replace a standard one.
	/// </summary>
	public void Setup(PlayerObject _player)
	{
		foreach (Type trait in traits)
		{
			_player.Effects.AddEffect(trait);
		}
		foreach (Type handler in handlers)
		{
			EventManager.AddHandler((GameEventHandler)Activator.CreateInstance(handler));
		}
	}
}
