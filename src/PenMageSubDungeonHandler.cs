/*
 * Shows a one-time meeting dialogue with the actor that also gives the player a KnockBackGlyph,
 * then a random line on every later PenMageSubDungeonEvent. The triggered flag is the only state
 * and separates the two.
 */
using UnityEngine;
using System.Collections.Generic;

public class PenMageSubDungeonHandler : GameEventHandler
{
    private bool triggered;
    public PenMageSubDungeonHandler() : base(HandlerManager.Layer.Game)
    {
        typeList.Add(typeof(PenMageSubDungeonEvent));

        triggered = false;
    }

    #region Process
    public virtual void ProcessGameEvent(PenMageSubDungeonEvent _event)
    {
        // The flag is set as soon as the first dialogue opens, so the meeting and the glyph happen
        // once whichever button is pressed.
        if(triggered == false)
        {
            triggered = true;
            List<ButtonBase> buttonList = new List<ButtonBase>();
            string textString = TextManager.getTextManager().GetText("DungeonSign_PenMageDragonMeet");
            SpriteBase image = _event.actor.GetPortrait(2.0f, 2.0f);
            Vector2 pos = SpeechBubblePanel.ConvertGridPos(GameManager.gridManager.CurrentGrid, _event.actor.GridPosX, _event.actor.GridPosY);
            // Neither button is given an event here.
            PaperTextButton accept = PaperTextButton.CreateNew(3.0f, 1.0f, TextManager.getTextManager().GetText("DungeonSign_PenMageDragonYes"), 2, "fonts/DDCalli_18");
            buttonList.Add(accept);
            PaperTextButton reject = PaperTextButton.CreateNew(3.0f, 1.0f, TextManager.getTextManager().GetText("DungeonSign_PenMageDragonYes"), 2, "fonts/DDCalli_18");
            buttonList.Add(reject);
            SpeechBubblePanel panel = SpeechBubblePanel.CreateNew(textString, buttonList, image, ImageAlign.left, pos, SpeechBubbleAlign.none, SpeechBubbleType.speech);
            EventManager.AddEvent(new UIRegisterPopupPanelEvent(panel, 0.3f));

            // The glyph is queued together with the panel, not tied to a button, so the player
            // receives it even without answering.
            EventManager.AddEvent(new InventoryAddItemEvent(GameManager.player, new KnockBackGlyph()));
        }
        else
        {
            // Random.Range with int bounds gives 0 to 9, so the keys run from
            // DungeonSign_PenMageDragon00 to 09.
            string randomString = Mathf.FloorToInt(Random.Range(0, 10)).ToString();
            string thetext = "DungeonSign_PenMageDragon0" + randomString;
            string textString = TextManager.getTextManager().GetText(thetext);
            SpriteBase image = _event.actor.GetPortrait(2.0f, 2.0f);
            Vector2 pos = SpeechBubblePanel.ConvertGridPos(GameManager.gridManager.CurrentGrid, _event.actor.GridPosX, _event.actor.GridPosY);
            SpeechBubblePanel panel = SpeechBubblePanel.CreateNew(textString, image, ImageAlign.left, pos, SpeechBubbleAlign.none, SpeechBubbleType.speech);
            EventManager.AddEvent(new UIRegisterPopupPanelEvent(panel, 0.3f));
        }
    }
    #endregion
}
