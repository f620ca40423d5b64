/*
 * Runs a three-step trade dialog held by an actor. WizardExeEvent asks a yes/no question, and Yes
 * carries the actor into WizardExeScanEvent. The scan checks the inventory for seven glyph types
 * in a fixed order and queues one yes/no panel per glyph type found, each Yes carrying that glyph
 * instance into WizardExeConvertEvent. With no glyph found, a fail bubble is shown instead. The
 * conversion removes the glyph and grants a fixed reward chosen by its exact runtime type. The
 * handler keeps no fields, so nothing carries over between dialogs.
 */
using UnityEngine;
using System.Collections.Generic;

public class WizardExeSubDungeonHandler : GameEventHandler
{
	
	
	/// <summary>
	/// Registers the three steps of the dialog; each added type has a matching ProcessGameEvent
	/// overload below.
	/// </summary>
	public WizardExeSubDungeonHandler()
		: base(5){
		typeList.Add(typeof(WizardExeEvent));
		typeList.Add(typeof(WizardExeScanEvent));
		typeList.Add(typeof(WizardExeConvertEvent));
	}
	
	/// <summary>
	/// Nothing here guards against repeats, so each WizardExeEvent that reaches this handler
	/// reopens the intro.
	/// </summary>
	public virtual void ProcessGameEvent(WizardExeEvent _event){
		List<ButtonBase> buttonList = new List<ButtonBase>();
		string messageString = TextManager.getTextManager().GetText("DungeonSign_WizardExe_Intro");
		SpriteBase portraitSprite = _event.actor.GetPortrait(2,2);
		// Anchors the bubble on the actor's tile; every panel in this file uses the same anchor.
		Vector2 spriteOffset = SpeechBubblePanel.ConvertGridPos(GameManager.gridManager.CurrentGrid,_event.actor.GridPosX,_event.actor.GridPosY);
		
		
		// The No button has no event attached, so declining queues nothing further from this
		// handler.
		PaperTextButton noButton = PaperTextButton.CreateNew(4,1,TextManager.getTextManager().GetText("No"),2,"fonts/DDCalli_18");
		buttonList.Add(noButton);
		PaperTextButton yesButton = PaperTextButton.CreateNew(4,1,TextManager.getTextManager().GetText("Yes"),2,"fonts/DDCalli_18");
		// Passing the actor lets the scan place its panels and portraits at the same tile.
		yesButton.AddEvent(InputEventType.MouseRelease,typeof(WizardExeScanEvent),_event.actor);
		buttonList.Add(yesButton);
		
		SpeechBubblePanel panel = SpeechBubblePanel.CreateNew(messageString,buttonList,portraitSprite,ImageAlign.left,spriteOffset);
		EventManager.AddEvent(new UIRegisterPopupPanelEvent(panel,0.3f));
	}
	
	public virtual void ProcessGameEvent(WizardExeScanEvent _event){
		// Records whether any glyph check matched, which decides at the end between showing the
		// offers and the fail bubble.
		bool foundItem = false;
		
		// WallBlastGlyph is traded for one ExeArmourItem in the conversion overload.
		if (GameManager.player.Inventory.HasItemType(typeof(WallBlastGlyph))){
			List<ButtonBase> buttonList = new List<ButtonBase>();
			// Each offer uses its own text key, so each glyph type gets separate wording.
			string messageString = TextManager.getTextManager().GetText("DungeonSign_WizardExe_WallBlast");
			SpriteBase portraitSprite = _event.actor.GetPortrait(2,2);
			Vector2 spriteOffset = SpeechBubblePanel.ConvertGridPos(GameManager.gridManager.CurrentGrid,_event.actor.GridPosX,_event.actor.GridPosY);
			
			
			PaperTextButton noButton = PaperTextButton.CreateNew(4,1,TextManager.getTextManager().GetText("No"),2,"fonts/DDCalli_18");
			buttonList.Add(noButton);
			PaperTextButton yesButton = PaperTextButton.CreateNew(4,1,TextManager.getTextManager().GetText("Yes"),2,"fonts/DDCalli_18");
			// The glyph is looked up now, while the panel is built, and that instance is the one
			// the conversion later removes.
			yesButton.AddEvent(InputEventType.MouseRelease,typeof(WizardExeConvertEvent),GameManager.player.Inventory.GetItemByType(typeof(WallBlastGlyph)));
			buttonList.Add(yesButton);
			
			SpeechBubblePanel panel = SpeechBubblePanel.CreateNew(messageString,buttonList,portraitSprite,ImageAlign.left,spriteOffset);
			EventManager.AddEvent(new UIRegisterPopupPanelEvent(panel,0.3f));
			foundItem = true;
		}if (GameManager.player.Inventory.HasItemType(typeof(HealGlyph))){
			List<ButtonBase> buttonList = new List<ButtonBase>();
			string messageString = TextManager.getTextManager().GetText("DungeonSign_WizardExe_Heal");
			SpriteBase portraitSprite = _event.actor.GetPortrait(2,2);
			Vector2 spriteOffset = SpeechBubblePanel.ConvertGridPos(GameManager.gridManager.CurrentGrid,_event.actor.GridPosX,_event.actor.GridPosY);
			
			PaperTextButton noButton = PaperTextButton.CreateNew(4,1,TextManager.getTextManager().GetText("No"),2,"fonts/DDCalli_18");
			buttonList.Add(noButton);
			PaperTextButton yesButton = PaperTextButton.CreateNew(4,1,TextManager.getTextManager().GetText("Yes"),2,"fonts/DDCalli_18");
			yesButton.AddEvent(InputEventType.MouseRelease,typeof(WizardExeConvertEvent),GameManager.player.Inventory.GetItemByType(typeof(HealGlyph)));
			buttonList.Add(yesButton);
			
			SpeechBubblePanel panel = SpeechBubblePanel.CreateNew(messageString,buttonList,portraitSprite,ImageAlign.left,spriteOffset);
			EventManager.AddEvent(new UIRegisterPopupPanelEvent(panel,0.3f));
			foundItem = true;
		}if (GameManager.player.Inventory.HasItemType(typeof(DeathProtectionGlyph))){
			List<ButtonBase> buttonList = new List<ButtonBase>();
			string messageString = TextManager.getTextManager().GetText("DungeonSign_WizardExe_DeathProtect");
			SpriteBase portraitSprite = _event.actor.GetPortrait(2,2);
			Vector2 spriteOffset = SpeechBubblePanel.ConvertGridPos(GameManager.gridManager.CurrentGrid,_event.actor.GridPosX,_event.actor.GridPosY);
			
			PaperTextButton noButton = PaperTextButton.CreateNew(4,1,TextManager.getTextManager().GetText("No"),2,"fonts/DDCalli_18");
			buttonList.Add(noButton);
			PaperTextButton yesButton = PaperTextButton.CreateNew(4,1,TextManager.getTextManager().GetText("Yes"),2,"fonts/DDCalli_18");
			yesButton.AddEvent(InputEventType.MouseRelease,typeof(WizardExeConvertEvent),GameManager.player.Inventory.GetItemByType(typeof(DeathProtectionGlyph)));
			buttonList.Add(yesButton);
			
			SpeechBubblePanel panel = SpeechBubblePanel.CreateNew(messageString,buttonList,portraitSprite,ImageAlign.left,spriteOffset);
			EventManager.AddEvent(new UIRegisterPopupPanelEvent(panel,0.3f));
			foundItem = true;
		}if (GameManager.player.Inventory.HasItemType(typeof(SummonGlyph))){
			List<ButtonBase> buttonList = new List<ButtonBase>();
			string messageString = TextManager.getTextManager().GetText("DungeonSign_WizardExe_Summon");
			SpriteBase portraitSprite = _event.actor.GetPortrait(2,2);
			Vector2 spriteOffset = SpeechBubblePanel.ConvertGridPos(GameManager.gridManager.CurrentGrid,_event.actor.GridPosX,_event.actor.GridPosY);
			
			PaperTextButton noButton = PaperTextButton.CreateNew(4,1,TextManager.getTextManager().GetText("No"),2,"fonts/DDCalli_18");
			buttonList.Add(noButton);
			PaperTextButton yesButton = PaperTextButton.CreateNew(4,1,TextManager.getTextManager().GetText("Yes"),2,"fonts/DDCalli_18");
			yesButton.AddEvent(InputEventType.MouseRelease,typeof(WizardExeConvertEvent),GameManager.player.Inventory.GetItemByType(typeof(SummonGlyph)));
			buttonList.Add(yesButton);
			
			SpeechBubblePanel panel = SpeechBubblePanel.CreateNew(messageString,buttonList,portraitSprite,ImageAlign.left,spriteOffset);
			EventManager.AddEvent(new UIRegisterPopupPanelEvent(panel,0.3f));
			foundItem = true;
		}if (GameManager.player.Inventory.HasItemType(typeof(BloodPowerGlyph))){
			List<ButtonBase> buttonList = new List<ButtonBase>();
			string messageString = TextManager.getTextManager().GetText("DungeonSign_WizardExe_BloodPower");
			SpriteBase portraitSprite = _event.actor.GetPortrait(2,2);
			Vector2 spriteOffset = SpeechBubblePanel.ConvertGridPos(GameManager.gridManager.CurrentGrid,_event.actor.GridPosX,_event.actor.GridPosY);
			
			PaperTextButton noButton = PaperTextButton.CreateNew(4,1,TextManager.getTextManager().GetText("No"),2,"fonts/DDCalli_18");
			buttonList.Add(noButton);
			PaperTextButton yesButton = PaperTextButton.CreateNew(4,1,TextManager.getTextManager().GetText("Yes"),2,"fonts/DDCalli_18");
			yesButton.AddEvent(InputEventType.MouseRelease,typeof(WizardExeConvertEvent),GameManager.player.Inventory.GetItemByType(typeof(BloodPowerGlyph)));
			buttonList.Add(yesButton);
			
			SpeechBubblePanel panel = SpeechBubblePanel.CreateNew(messageString,buttonList,portraitSprite,ImageAlign.left,spriteOffset);
			EventManager.AddEvent(new UIRegisterPopupPanelEvent(panel,0.3f));
			foundItem = true;
		}if (GameManager.player.Inventory.HasItemType(typeof(PetrifyGlyph))){
			List<ButtonBase> buttonList = new List<ButtonBase>();
			string messageString = TextManager.getTextManager().GetText("DungeonSign_WizardExe_Petrify");
			SpriteBase portraitSprite = _event.actor.GetPortrait(2,2);
			Vector2 spriteOffset = SpeechBubblePanel.ConvertGridPos(GameManager.gridManager.CurrentGrid,_event.actor.GridPosX,_event.actor.GridPosY);
			
			PaperTextButton noButton = PaperTextButton.CreateNew(4,1,TextManager.getTextManager().GetText("No"),2,"fonts/DDCalli_18");
			buttonList.Add(noButton);
			PaperTextButton yesButton = PaperTextButton.CreateNew(4,1,TextManager.getTextManager().GetText("Yes"),2,"fonts/DDCalli_18");
			yesButton.AddEvent(InputEventType.MouseRelease,typeof(WizardExeConvertEvent),GameManager.player.Inventory.GetItemByType(typeof(PetrifyGlyph)));
			buttonList.Add(yesButton);
			
			SpeechBubblePanel panel = SpeechBubblePanel.CreateNew(messageString,buttonList,portraitSprite,ImageAlign.left,spriteOffset);
			EventManager.AddEvent(new UIRegisterPopupPanelEvent(panel,0.3f));
			foundItem = true;
		}if (GameManager.player.Inventory.HasItemType(typeof(RevealGlyph))){
			List<ButtonBase> buttonList = new List<ButtonBase>();
			string messageString = TextManager.getTextManager().GetText("DungeonSign_WizardExe_Reveal");
			SpriteBase portraitSprite = _event.actor.GetPortrait(2,2);
			Vector2 spriteOffset = SpeechBubblePanel.ConvertGridPos(GameManager.gridManager.CurrentGrid,_event.actor.GridPosX,_event.actor.GridPosY);
			
			PaperTextButton noButton = PaperTextButton.CreateNew(4,1,TextManager.getTextManager().GetText("No"),2,"fonts/DDCalli_18");
			buttonList.Add(noButton);
			PaperTextButton yesButton = PaperTextButton.CreateNew(4,1,TextManager.getTextManager().GetText("Yes"),2,"fonts/DDCalli_18");
			yesButton.AddEvent(InputEventType.MouseRelease,typeof(WizardExeConvertEvent),GameManager.player.Inventory.GetItemByType(typeof(RevealGlyph)));
			buttonList.Add(yesButton);
			SpeechBubblePanel panel = SpeechBubblePanel.CreateNew(messageString,buttonList,portraitSprite,ImageAlign.left,spriteOffset);
			EventManager.AddEvent(new UIRegisterPopupPanelEvent(panel,0.3f));
			foundItem = true;
		}
		
		// foundItem is still false here only when none of the seven glyph types is in the
		// inventory.
		if (!foundItem){
			string messageString = TextManager.getTextManager().GetText("DungeonSign_WizardExe_Fail");
			SpriteBase portraitSprite = _event.actor.GetPortrait(2,2);
			Vector2 spriteOffset = SpeechBubblePanel.ConvertGridPos(GameManager.gridManager.CurrentGrid,_event.actor.GridPosX,_event.actor.GridPosY);
			
			// This overload takes no button list, so the fail bubble offers no choice and starts
			// no conversion.
			SpeechBubblePanel panel = SpeechBubblePanel.CreateNew(messageString,portraitSprite,ImageAlign.left,spriteOffset);
			EventManager.AddEvent(new UIRegisterPopupPanelEvent(panel,0.3f));
		}
	}
	
	/// <summary>
	/// Dispatches on the exact runtime type of the carried glyph, so a subclass of any glyph
	/// matches none of the branches and nothing happens. In every branch, the glyph's removal is
	/// queued before its reward.
	/// </summary>
	public virtual void ProcessGameEvent(WizardExeConvertEvent _event){
		if (_event.item.GetType() == typeof(WallBlastGlyph)){
			EventManager.AddEvent(new InventoryRemoveItemEvent(GameManager.player,_event.item));
			EventManager.AddEvent(new InventoryAddItemEvent(GameManager.player,new ExeArmourItem()));
		}
		// The branches are independent ifs, but the carried item has a single type, so at most one
		// branch runs per event.
		if (_event.item.GetType() == typeof(HealGlyph)){
			EventManager.AddEvent(new InventoryRemoveItemEvent(GameManager.player,_event.item));
			// Two separate events each add a new HealthPotionItem instance, giving two potions for
			// one glyph.
			EventManager.AddEvent(new InventoryAddItemEvent(GameManager.player,new HealthPotionItem()));
			EventManager.AddEvent(new InventoryAddItemEvent(GameManager.player,new HealthPotionItem()));
		}
		if (_event.item.GetType() == typeof(DeathProtectionGlyph)){
			EventManager.AddEvent(new InventoryRemoveItemEvent(GameManager.player,_event.item));
			// A single ExeBadgeItem, one item for one glyph like the ExeArmourItem trade.
			EventManager.AddEvent(new InventoryAddItemEvent(GameManager.player,new ExeBadgeItem()));
		}
		if (_event.item.GetType() == typeof(SummonGlyph)){
			EventManager.AddEvent(new InventoryRemoveItemEvent(GameManager.player,_event.item));
			// Two events, each with its own new WhistleItem instance.
			EventManager.AddEvent(new InventoryAddItemEvent(GameManager.player,new WhistleItem()));
			EventManager.AddEvent(new InventoryAddItemEvent(GameManager.player,new WhistleItem()));
		}
		if (_event.item.GetType() == typeof(BloodPowerGlyph)){
			EventManager.AddEvent(new InventoryRemoveItemEvent(GameManager.player,_event.item));
			// Two events, each with its own new ManaPotionItem instance.
			EventManager.AddEvent(new InventoryAddItemEvent(GameManager.player,new ManaPotionItem()));
			EventManager.AddEvent(new InventoryAddItemEvent(GameManager.player,new ManaPotionItem()));
		}
		if (_event.item.GetType() == typeof(PetrifyGlyph)){
			EventManager.AddEvent(new InventoryRemoveItemEvent(GameManager.player,_event.item));
			// The effect is added directly instead of through an event, so it applies at once
			// while the glyph's removal is still only queued.
			GameManager.player.Effects.AddEffect(typeof(LearningEffect));
		}
		if (_event.item.GetType() == typeof(RevealGlyph)){
			EventManager.AddEvent(new InventoryRemoveItemEvent(GameManager.player,_event.item));
			// Three events, one for each seal type: compression, translocation and transmutation.
			EventManager.AddEvent(new InventoryAddItemEvent(GameManager.player,new CompressionSealItem()));
			EventManager.AddEvent(new InventoryAddItemEvent(GameManager.player,new TranslocationSealItem()));
			EventManager.AddEvent(new InventoryAddItemEvent(GameManager.player,new TransmutationSealItem()));
		}
	}
}
