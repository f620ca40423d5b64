/*
 * Declares a protected portrait sprite field and adds no behaviour of its own.
 */
using UnityEngine;

public class PlayerPortrait : DDGameObject
{
	protected SpriteBase portraitSprite;
	
	public PlayerPortrait()
	{
	}
}
