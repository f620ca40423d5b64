/*
 * Runs a one-shot sign. The first ExplodingSignEvent shows a bubble with one confirm button and
 * drops two items on the sign's tile, and later events are ignored. Confirming hits the player
 * with a fireball animation, a sound and 9999 non-lethal damage, removes the sign and queues a
 * MoveEvent on the player's own tile.
 */
using UnityEngine;
using System.Collections.Generic;

public class ExplodingSignHandler : GameEventHandler
{
    private bool triggered;
	
	public ExplodingSignHandler()
		: base(5){
		typeList.Add(typeof(ExplodingSignEvent));
		typeList.Add(typeof(ExplodingSignConfirmEvent));
	}
	
	public virtual void ProcessGameEvent(ExplodingSignEvent _event){
        if(!triggered){
            // Set before anything else and never reset, so every later sign event reaching this
            // handler instance is ignored.
            triggered = true;
		List<ButtonBase> buttonList = new List<ButtonBase>();
        string messageString = string.Empty;

        messageString = TextManager.getTextManager().GetText("DungeonSign_Exploding");
        SpriteBase portraitSprite = SpriteLoader.GetSpriteLoader().GetSpriteFromNumber(3082,1,1);
        // Centre of the sign's tile: a sign at (3,1) gives (3.5, 1.5), plus the grid's world
        // position.
        Vector2 spriteOffset = new Vector2(_event.item.gridX + 0.5f + GameManager.gridManager.CurrentGrid.transform.position.x, _event.item.gridY + 0.5f + GameManager.gridManager.CurrentGrid.transform.position.y);
        
        PaperTextButton confirmButton = PaperTextButton.CreateNew(4,1,TextManager.getTextManager().GetText("DungeonSign_Exploding_Confirm"),1);
        // The sign item rides on the button and comes back as _event.item in the confirm overload,
        // which kills it.
        confirmButton.AddEvent(InputEventType.MouseRelease,typeof(ExplodingSignConfirmEvent),_event.item);
        buttonList.Add(confirmButton);
        
        SpeechBubblePanel panel = SpeechBubblePanel.CreateNew(messageString,buttonList,portraitSprite,ImageAlign.left,spriteOffset);
        EventManager.AddEvent(new UIRegisterPopupPanelEvent(panel,0.3f));

        // Both items spawn as soon as the sign is read, whether or not the player confirms.
        EventManager.AddEvent(new ItemSpawnEvent(GameManager.gridManager.CurrentGrid,new GridPos(_event.item.gridX,_event.item.gridY),new DamageToManaPotionItem()));
        EventManager.AddEvent(new ItemSpawnEvent(GameManager.gridManager.CurrentGrid,new GridPos(_event.item.gridX,_event.item.gridY),new CompressionSealItem()));
		}
	}
	
	public virtual void ProcessGameEvent(ExplodingSignConfirmEvent _event){

        EventManager.AddEvent(new AnimFireballEvent(new GridPos(GameManager.player.GridPosX,GameManager.player.GridPosY),0.1f));
        EventManager.AddEvent(new AudioFireballHitEvent(0));
        GameManager.player.TakeNonLethalDamage(9999);

        _event.item.Kill();
        EventManager.AddEvent(new MoveEvent(GameManager.player.GridPosX, GameManager.player.GridPosY, false));
    }
}
