/*
 * Offers a RevealGlyph from the actor for 25 gold. Until the offer is accepted, each
 * SolitudeSubDungeonEvent repeats it, with a Yes button present only when the player has at least
 * 25 gold; Yes raises a SolitudeEnlightEvent carrying the actor, which sets triggered, spends the
 * gold and grants the glyph. After that the actor only says a random line.
 */
using UnityEngine;
using System.Collections.Generic;
public class SolitudeSubDungeonHandler : GameEventHandler
{
    /// <summary>
    /// Set only when the offer is accepted, so declining or lacking gold keeps the offer coming
    /// back.
    /// </summary>
    private bool triggered;
    //************************
    //Con
    public SolitudeSubDungeonHandler() : base(HandlerManager.Layer.Game)
    {
        typeList.Add(typeof(SolitudeSubDungeonEvent));
        typeList.Add(typeof(SolitudeEnlightEvent));
        triggered = false;
    }
    #region Process
    public virtual void ProcessGameEvent(SolitudeSubDungeonEvent _event)
    {
        if(triggered == false)
        {
            List<ButtonBase> buttonList = new List<ButtonBase>();
            string textString = TextManager.getTextManager().GetText("DungeonSign_SaintSolitudeOffer");
            SpriteBase image = _event.actor.GetPortrait(2.0f, 2.0f);
            Vector2 pos = SpeechBubblePanel.ConvertGridPos(GameManager.gridManager.CurrentGrid, _event.actor.GridPosX, _event.actor.GridPosY);
            PaperTextButton reject = PaperTextButton.CreateNew(3.0f, 1.0f, TextManager.getTextManager().GetText("No"), 2, "fonts/DDCalli_18");
            buttonList.Add(reject);

            // Gold is checked when the bubble opens, and the spend is queued only later, on
            // acceptance.
            if(GameManager.player.Gold >= 25)
            {
                PaperTextButton accept = PaperTextButton.CreateNew(3.0f, 1.0f, TextManager.getTextManager().GetText("Yes"), 2, "fonts/DDCalli_18");
                // Passes the actor as the event's argument; the acceptance handler takes its
                // portrait and grid position from _event.actor.
                accept.AddEvent(InputEventType.MouseRelease, typeof(SolitudeEnlightEvent), new object[] { _event.actor });
                buttonList.Add(accept);
            }
            SpeechBubblePanel panel = SpeechBubblePanel.CreateNew(textString, buttonList, image, ImageAlign.left, pos, SpeechBubbleAlign.none, SpeechBubbleType.speech);
            EventManager.AddEvent(new UIRegisterPopupPanelEvent(panel, 0.3f));
        }
        else
        {
            // Gives 0 to 11, and single digits are padded to two characters, so 5 becomes "05" and
            // 11 stays "11", giving the keys DungeonSign_SaintSolitude00 to 11.
            string randomString = Mathf.FloorToInt(Random.Range(0, 12)).ToString();
            if(randomString.Length < 2)
            {
                randomString = "0" + randomString;
            }
            string thetext = "DungeonSign_SaintSolitude" + randomString;
            string textString = TextManager.getTextManager().GetText(thetext);
            SpriteBase image = _event.actor.GetPortrait(2.0f, 2.0f);
            Vector2 pos = SpeechBubblePanel.ConvertGridPos(GameManager.gridManager.CurrentGrid, _event.actor.GridPosX, _event.actor.GridPosY);
            SpeechBubblePanel panel = SpeechBubblePanel.CreateNew(textString, image, ImageAlign.left, pos, SpeechBubbleAlign.none, SpeechBubbleType.speech);
            EventManager.AddEvent(new UIRegisterPopupPanelEvent(panel, 0.3f));
        }
    }
    public virtual void ProcessGameEvent(SolitudeEnlightEvent _event)
    {
        // Set before the follow-up events are queued, so the next dialogue uses the random-line
        // branch.
        triggered = true;
        EventManager.AddEvent(new SpendGoldEvent(GameManager.player, 25));
        EventManager.AddEvent(new InventoryAddItemEvent(GameManager.player, new RevealGlyph()));

        string textString = TextManager.getTextManager().GetText("DungeonSign_SaintSolitudeAccepted");
        SpriteBase image = _event.actor.GetPortrait(2.0f, 2.0f);
        Vector2 pos = SpeechBubblePanel.ConvertGridPos(GameManager.gridManager.CurrentGrid, _event.actor.GridPosX, _event.actor.GridPosY);
        SpeechBubblePanel panel = SpeechBubblePanel.CreateNew(textString, image, ImageAlign.left, pos, SpeechBubbleAlign.none, SpeechBubbleType.speech);
        EventManager.AddEvent(new UIRegisterPopupPanelEvent(panel, 0.3f));
    }
    #endregion
}
