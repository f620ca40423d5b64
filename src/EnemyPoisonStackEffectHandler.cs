/*
 * Shows a poison-stack marker over an enemy's graphic and, while the mouse moves over the grid,
 * swaps it for an "off" marker when the planned move would reveal enough tiles. The constructor
 * attaches both marker sprites and PostRemovalHook destroys them, so the sprites live exactly as
 * long as the handler stays registered.
 */
using UnityEngine;


public class EnemyPoisonStackEffectHandler : GameEventHandler {
	protected DDGameObject enemyGraphic;
	protected PoisonStackEnemyEffect effect;
	protected SpriteBase poisonEffectSprite;
	protected SpriteBase poisonEffectSpriteOff;
	
	public EnemyPoisonStackEffectHandler(DDGameObject _enemyGraphic, PoisonStackEnemyEffect _effect)
	{
        // The parameterless base constructor leaves priority at 0, so it is set here.
        priority = 15;
		typeList.Clear();
		typeList.Add(typeof(MouseOverGridEvent));
		enemyGraphic = _enemyGraphic;
		effect = _effect;
		// Both sprites are scaled to a third and placed at the same corner offset, slightly in
		// front of the enemy (z -0.001); only one is visible at a time.
		poisonEffectSprite = SpriteLoader.GetSpriteLoader().GetSpriteFromNumber(6171, 1.0f/3.0f, 1.0f/3.0f);
		poisonEffectSpriteOff = SpriteLoader.GetSpriteLoader().GetSpriteFromNumber(6173, 1.0f / 3.0f, 1.0f / 3.0f);
		enemyGraphic.AddChild(poisonEffectSprite);
		enemyGraphic.AddChild(poisonEffectSpriteOff);
		poisonEffectSprite.transform.localPosition = new Vector3(2.0f/3.0f, 2.0f/3.0f, -0.001f);
		poisonEffectSpriteOff.transform.localPosition = new Vector3(2.0f/3.0f, 2.0f/3.0f, -0.001f);
		poisonEffectSpriteOff.Visible = false;
	}
	
	public virtual void ProcessGameEvent(MouseOverGridEvent _event)
	{
		// After PostRemovalHook the sprites are null, so mouse events that arrive late do nothing.
		if (poisonEffectSprite == null)
			return;
		poisonEffectSprite.Visible = true;
		poisonEffectSpriteOff.Visible = false;
		if (GameManager.interfaceManager.pathManager.IsValid)
		{
			GridPos moveDest = new GridPos(GameManager.interfaceManager.pathManager.CurrentDestination);
			if (GameManager.gridManager.CurrentGrid.IsRevealed(moveDest.x, moveDest.y))
			{
				// Counts the unrevealed in-bounds tiles in the 3x3 block centred on the revealed
				// destination. Example: numTiles 3 and four unrevealed tiles around the
				// destination shows the off marker.
				int unrevealedTiles = 0;
				for (int j = -1; j < 2; j++)
				{
					for (int i = -1; i < 2; i ++)
					{
						int newX = moveDest.x + i;
						int newY = moveDest.y + j;
						
						if (GameManager.gridManager.CurrentGrid.InBounds(newX, newY) && 
						    !GameManager.gridManager.CurrentGrid.IsRevealed(newX, newY))
						{
							unrevealedTiles ++;
						}
					}
				}
				// The > 0 check keeps a numTiles of zero or less from showing the off marker when
				// nothing would be revealed.
				if (unrevealedTiles >= effect.numTiles && unrevealedTiles > 0)
				{
					// show the effect is off on this tile
					poisonEffectSprite.Visible = false;
					poisonEffectSpriteOff.Visible = true;
				}
			}
		}
	}
	
    public override void PostRemovalHook()
	{
        base.PostRemovalHook();
		if (poisonEffectSprite != null)
		{
			poisonEffectSprite.Destroy();
			poisonEffectSprite = null;
			poisonEffectSpriteOff.Destroy();
			poisonEffectSpriteOff = null;
		}
		enemyGraphic = null;
	}
}
