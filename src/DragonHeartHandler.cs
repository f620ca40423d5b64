/*
 * When a DragonHeartItem enters the inventory, queues a DragonHeartEnemy spawn at tile (2,2) and a
 * speech bubble that offers only a refuse button. The spawned enemy is remembered from the
 * matching EnemySpawnEvent and forgotten again when it dies or is petrified. Converting a
 * DragonHeartItem afterwards deals 999 damage to the remembered enemy, and does nothing if none is
 * recorded.
 */
using UnityEngine;
using System.Collections.Generic;

public class DragonHeartHandler : GameEventHandler {
    EnemyBase enemy;

	public DragonHeartHandler() : base(10){
		typeList.Add(typeof(InventoryAddItemEvent));
		typeList.Add(typeof(EnemySpawnEvent));
		typeList.Add(typeof(EnemyDeathEvent));
		typeList.Add(typeof(EnemyPetrifyEvent));
		typeList.Add(typeof(PlayerConvertItemEvent));
	}

	public virtual void ProcessGameEvent(InventoryAddItemEvent _event) {
		if (_event.item.GetType() == typeof(DragonHeartItem)) {
			// The spawn is only queued here; the enemy reference is picked up later by the
			// EnemySpawnEvent overload below.
			EventManager.AddEvent(new EnemySpawnEvent(typeof(DragonHeartEnemy), 9, GameManager.gridManager.CurrentGrid, new GridPos(2, 2), null));

			List<ButtonBase> buttonList = new List<ButtonBase>();
            string messageString = string.Empty;

            messageString = TextManager.getTextManager().GetText("DungeonSign_DragonHeart_Draco");
			string spritepath = "textures/Portraits/Enemy/DragonSpawn";
			SpriteBase portraitSprite = SpriteLoader.GetSpriteLoader().CreateSprite(spritepath, new Vector4(0, 0, 128, 128), 2, 2, 0.83f);
            // 2.5 is tile 2 plus half a tile, so the portrait sits over the spawn tile (2,2),
            // shifted by the grid's world position.
            Vector2 spriteOffset = new Vector2(2.5f + GameManager.gridManager.CurrentGrid.transform.position.x, 2.5f + GameManager.gridManager.CurrentGrid.transform.position.y);

			// No event is attached to this button, so pressing it queues nothing from this
			// handler.
			PaperTextButton refuseButton = PaperTextButton.CreateNew(4, 1, TextManager.getTextManager().GetText("DungeonSign_DragonHeart_Refuse"), 1);
			buttonList.Add(refuseButton);

			SpeechBubblePanel panel = SpeechBubblePanel.CreateNew(messageString, buttonList, portraitSprite, ImageAlign.left, spriteOffset);
			EventManager.AddEvent(new UIRegisterPopupPanelEvent(panel, 0.3f));
		}
	}

	public virtual void ProcessGameEvent(EnemySpawnEvent _event) {
		if (_event.enemyType == typeof(DragonHeartEnemy)) {
			enemy = _event.parentLevel.GetEnemy(_event.gridX, _event.gridY);
		}
	}

	public virtual void ProcessGameEvent(EnemyDeathEvent _event) {
		if (_event.enemy.GetType() == typeof(DragonHeartEnemy)) {
			enemy = null;
		}
	}

	public virtual void ProcessGameEvent(EnemyPetrifyEvent _event) {
		if (_event.enemy.GetType() == typeof(DragonHeartEnemy)) {
			enemy = null;
		}
	}

    public virtual void ProcessGameEvent(PlayerConvertItemEvent _event) {
        // Without the null check, a conversion after the enemy died or was petrified would damage
        // a stale reference.
        if (_event.item.GetType() == typeof(DragonHeartItem) && enemy != null) {
            enemy.TakeDamage(999);
        }
    }
}
