/*
 * Runs a donation shrine. Until a donation is made, each KnowledgeGroveEvent opens a bubble with a
 * dismiss button plus one donate button for each gold threshold the player meets (5, 15, 35). A
 * player with 20 gold sees dismiss and the 5 and 15 options. Each reply sets triggered, grants its
 * reward, queues the matching SpendGoldEvent and shows a reply bubble at the actor. Gold is
 * checked only when the panel is built, and the replies spend without checking it again.
 */
using UnityEngine;
using System.Collections.Generic;

public class KnowledgeGroveHandler : GameEventHandler
{
	/// <summary>
	/// Set only by a reply, so dismissing leaves the grove usable; once set, it is never cleared.
	/// </summary>
	private bool triggered;
	
	public KnowledgeGroveHandler()
		: base(5){
		typeList.Add(typeof(KnowledgeGroveEvent));
		typeList.Add(typeof(KnowledgeGroveEvent_Reply01));
		typeList.Add(typeof(KnowledgeGroveEvent_Reply02));
		typeList.Add(typeof(KnowledgeGroveEvent_Reply03));
	}
	
	public virtual void ProcessGameEvent(KnowledgeGroveEvent _event){
		if (!triggered){
			List<ButtonBase> buttonList = new List<ButtonBase>();
			string messageString = string.Empty;

			messageString = TextManager.getTextManager().GetText("DungeonSign_KnowledgeGrove");
			SpriteBase portraitSprite = _event.actor.GetPortrait(2,2);
			// Anchors the bubble on the actor's tile; every reply repeats the same conversion.
			Vector2 spriteOffset = SpeechBubblePanel.ConvertGridPos(GameManager.gridManager.CurrentGrid,_event.actor.GridPosX,_event.actor.GridPosY);
			
			
			// No event is attached, so pressing it queues nothing and leaves triggered false.
			PaperTextButton dismissButton = PaperTextButton.CreateNew(3,1,TextManager.getTextManager().GetText("DungeonSign_KnowledgeGrove_Donate00"),2,"fonts/DDCalli_18");
			buttonList.Add(dismissButton);
			
			if (GameManager.player.Gold >= 5){
				PaperTextButton donateButton1 = PaperTextButton.CreateNew(2,1,TextManager.getTextManager().GetText("DungeonSign_KnowledgeGrove_Donate01"),2,"fonts/DDCalli_18");
				// The actor is carried on the button so that the reply can place its own bubble at
				// the same tile.
				donateButton1.AddEvent(InputEventType.MouseRelease,typeof(KnowledgeGroveEvent_Reply01),_event.actor);
				buttonList.Add(donateButton1);
			}
			
			if (GameManager.player.Gold >= 15){
				PaperTextButton donateButton2 = PaperTextButton.CreateNew(2,1,TextManager.getTextManager().GetText("DungeonSign_KnowledgeGrove_Donate02"),2,"fonts/DDCalli_18");
				donateButton2.AddEvent(InputEventType.MouseRelease,typeof(KnowledgeGroveEvent_Reply02),_event.actor);
				buttonList.Add(donateButton2);
			}
			
			if (GameManager.player.Gold >= 35){
				PaperTextButton donateButton3 = PaperTextButton.CreateNew(2,1,TextManager.getTextManager().GetText("DungeonSign_KnowledgeGrove_Donate03"),2,"fonts/DDCalli_18");
				donateButton3.AddEvent(InputEventType.MouseRelease,typeof(KnowledgeGroveEvent_Reply03),_event.actor);
				buttonList.Add(donateButton3);
			}
			
			SpeechBubblePanel panel = SpeechBubblePanel.CreateNew(messageString,buttonList,portraitSprite,ImageAlign.left,spriteOffset);
			EventManager.AddEvent(new UIRegisterPopupPanelEvent(panel,0.3f));
		}
	}
	
	public virtual void ProcessGameEvent(KnowledgeGroveEvent_Reply01 _event){
		// Set first in every reply, which closes the grove to further KnowledgeGroveEvents.
		triggered = true;

        // For 5 gold, adds a PetrifyExperienceEffect built here with argument 1, through
        // AddEffectInstance rather than the type-only AddEffect used in the 15-gold reply.
        GameManager.player.Effects.AddEffectInstance(typeof(PetrifyExperienceEffect), new PetrifyExperienceEffect(GameManager.player.Effects,1));
        EventManager.AddEvent(new SpendGoldEvent(GameManager.player,5));

        string messageString = string.Empty;

        messageString = TextManager.getTextManager().GetText("DungeonSign_KnowledgeGrove_Reply01");
        SpriteBase portraitSprite = _event.actor.GetPortrait(2,2);
        Vector2 spriteOffset = SpeechBubblePanel.ConvertGridPos(GameManager.gridManager.CurrentGrid,_event.actor.GridPosX,_event.actor.GridPosY);

        // This overload takes no button list, so the reply bubble offers no choices.
        SpeechBubblePanel panel = SpeechBubblePanel.CreateNew(messageString,portraitSprite,ImageAlign.left,spriteOffset);
        EventManager.AddEvent(new UIRegisterPopupPanelEvent(panel,0.3f));
	}
	
	public virtual void ProcessGameEvent(KnowledgeGroveEvent_Reply02 _event){
		triggered = true;

        // For 15 gold, adds LearningEffect by type.
        GameManager.player.Effects.AddEffect(typeof(LearningEffect));
        EventManager.AddEvent(new SpendGoldEvent(GameManager.player,15));

        string messageString = string.Empty;

        messageString = TextManager.getTextManager().GetText("DungeonSign_KnowledgeGrove_Reply02");
        SpriteBase portraitSprite = _event.actor.GetPortrait(2,2);
        Vector2 spriteOffset = SpeechBubblePanel.ConvertGridPos(GameManager.gridManager.CurrentGrid,_event.actor.GridPosX,_event.actor.GridPosY);

        SpeechBubblePanel panel = SpeechBubblePanel.CreateNew(messageString,portraitSprite,ImageAlign.left,spriteOffset);
        EventManager.AddEvent(new UIRegisterPopupPanelEvent(panel,0.3f));
	}
	
	public virtual void ProcessGameEvent(KnowledgeGroveEvent_Reply03 _event){
		triggered = true;

        // For 35 gold, queues 50 experience directly, with null as the second argument.
        EventManager.AddEvent(new ExperienceEvent(GameManager.player,null,50));
        EventManager.AddEvent(new SpendGoldEvent(GameManager.player,35));

        string messageString = string.Empty;

        messageString = TextManager.getTextManager().GetText("DungeonSign_KnowledgeGrove_Reply03");
        SpriteBase portraitSprite = _event.actor.GetPortrait(2,2);
        Vector2 spriteOffset = SpeechBubblePanel.ConvertGridPos(GameManager.gridManager.CurrentGrid,_event.actor.GridPosX,_event.actor.GridPosY);

        SpeechBubblePanel panel = SpeechBubblePanel.CreateNew(messageString,portraitSprite,ImageAlign.left,spriteOffset);
        EventManager.AddEvent(new UIRegisterPopupPanelEvent(panel,0.3f));
	}
}
