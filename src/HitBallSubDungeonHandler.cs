/*
 * Runs a three-round fighting challenge in the current grid, driven by the single progress
 * counter. A HitBallSubDungeonEvent shows the actor's dialogue for the current round, and its Yes
 * button queues a HitBallArenaEvent that spawns that round's opponent. When an EnemyDeathEvent
 * reports one of the three opponent types, progress moves to the next round and rewards and a
 * victory bubble are queued. Once progress reaches 3 the dialogue has no buttons, so no further
 * round starts from it.
 */
using UnityEngine;
using System.Collections.Generic;
public class HitBallSubDungeonHandler : GameEventHandler
{
    /// <summary>
    /// Round counter: 0, 1 and 2 select which opponent the dialogue offers and the arena spawns,
    /// and 3 means every round is won. It starts at the int default of 0 and is written only by the
    /// death handler, which assigns fixed values rather than incrementing.
    /// </summary>
    private int progress;
    //************************
    //Con
    public HitBallSubDungeonHandler() : base(HandlerManager.Layer.Game)
    {
        // The handler receives only the event types listed here, and each has a matching
        // ProcessGameEvent overload below.
        typeList.Add(typeof(HitBallSubDungeonEvent));
        typeList.Add(typeof(HitBallArenaEvent));
        typeList.Add(typeof(EnemyDeathEvent));
    }
    #region Process
    /// <summary>
    /// Chooses the dialogue by progress; the branches are exclusive because progress holds one
    /// value, and a value outside 0 to 3 shows nothing.
    /// </summary>
    public virtual void ProcessGameEvent(HitBallSubDungeonEvent _event)
    {
        // Rounds 0 to 2 build the same Yes/No bubble and differ only in the text key, Intro01 to
        // Intro03.
        if(progress == 0)
        {
            List<ButtonBase> buttonList = new List<ButtonBase>();
            string textString = TextManager.getTextManager().GetText("DungeonSign_Hitball_Intro01");
            SpriteBase image = _event.actor.GetPortrait(2.0f, 2.0f);
            Vector2 pos = SpeechBubblePanel.ConvertGridPos(GameManager.gridManager.CurrentGrid, _event.actor.GridPosX, _event.actor.GridPosY);
            // The No button gets no event attached here, so only Yes leads on to the arena.
            PaperTextButton decline = PaperTextButton.CreateNew(4.0f, 1.0f, TextManager.getTextManager().GetText("No"), 2, "fonts/DDCalli_18");
            buttonList.Add(decline);
            PaperTextButton accept = PaperTextButton.CreateNew(4.0f, 1.0f, TextManager.getTextManager().GetText("Yes"), 2, "fonts/DDCalli_18");
            // Pressing Yes raises a HitBallArenaEvent on mouse release; that handler reads
            // progress again at that moment to pick the opponent.
            accept.AddEvent(InputEventType.MouseRelease, typeof(HitBallArenaEvent));
            buttonList.Add(accept);
            SpeechBubblePanel panel = SpeechBubblePanel.CreateNew(textString, buttonList, image, ImageAlign.left, pos, SpeechBubbleAlign.none, SpeechBubbleType.speech);
            // The panel is queued through the event system rather than shown directly, with 0.3f
            // passed alongside it.
            EventManager.AddEvent(new UIRegisterPopupPanelEvent(panel, 0.3f));
        }
        if(progress == 1)
        {
            List<ButtonBase> buttonList = new List<ButtonBase>();
            string textString = TextManager.getTextManager().GetText("DungeonSign_Hitball_Intro02");
            SpriteBase image = _event.actor.GetPortrait(2.0f, 2.0f);
            Vector2 pos = SpeechBubblePanel.ConvertGridPos(GameManager.gridManager.CurrentGrid, _event.actor.GridPosX, _event.actor.GridPosY);
            PaperTextButton decline = PaperTextButton.CreateNew(4.0f, 1.0f, TextManager.getTextManager().GetText("No"), 2, "fonts/DDCalli_18");
            buttonList.Add(decline);
            PaperTextButton accept = PaperTextButton.CreateNew(4.0f, 1.0f, TextManager.getTextManager().GetText("Yes"), 2, "fonts/DDCalli_18");
            accept.AddEvent(InputEventType.MouseRelease, typeof(HitBallArenaEvent));
            buttonList.Add(accept);
            SpeechBubblePanel panel = SpeechBubblePanel.CreateNew(textString, buttonList, image, ImageAlign.left, pos, SpeechBubbleAlign.none, SpeechBubbleType.speech);
            EventManager.AddEvent(new UIRegisterPopupPanelEvent(panel, 0.3f));
        }
        if(progress == 2)
        {
            List<ButtonBase> buttonList = new List<ButtonBase>();
            string textString = TextManager.getTextManager().GetText("DungeonSign_Hitball_Intro03");
            SpriteBase image = _event.actor.GetPortrait(2.0f, 2.0f);
            Vector2 pos = SpeechBubblePanel.ConvertGridPos(GameManager.gridManager.CurrentGrid, _event.actor.GridPosX, _event.actor.GridPosY);
            PaperTextButton decline = PaperTextButton.CreateNew(4.0f, 1.0f, TextManager.getTextManager().GetText("No"), 2, "fonts/DDCalli_18");
            buttonList.Add(decline);
            PaperTextButton accept = PaperTextButton.CreateNew(4.0f, 1.0f, TextManager.getTextManager().GetText("Yes"), 2, "fonts/DDCalli_18");
            accept.AddEvent(InputEventType.MouseRelease, typeof(HitBallArenaEvent));
            buttonList.Add(accept);
            SpeechBubblePanel panel = SpeechBubblePanel.CreateNew(textString, buttonList, image, ImageAlign.left, pos, SpeechBubbleAlign.none, SpeechBubbleType.speech);
            EventManager.AddEvent(new UIRegisterPopupPanelEvent(panel, 0.3f));
        }
        // Final state: a plain bubble without buttons, so this dialogue can no longer queue a
        // HitBallArenaEvent.
        if(progress == 3)
        {
            string textString = TextManager.getTextManager().GetText("DungeonSign_Hitball_Intro04");
            SpriteBase image = _event.actor.GetPortrait(2.0f, 2.0f);
            Vector2 pos = SpeechBubblePanel.ConvertGridPos(GameManager.gridManager.CurrentGrid, _event.actor.GridPosX, _event.actor.GridPosY);
            SpeechBubblePanel panel = SpeechBubblePanel.CreateNew(textString, image, ImageAlign.left, pos, SpeechBubbleAlign.none, SpeechBubbleType.speech);
            EventManager.AddEvent(new UIRegisterPopupPanelEvent(panel, 0.3f));
        }
    }
    /// <summary>
    /// Sets up the current round: queues MoveEvent(3, 4, false), spawns the round's opponent at (3,
    /// 2) at the player's level, and blinks both cells. At progress 3 nothing is queued.
    /// </summary>
    public virtual void ProcessGameEvent(HitBallArenaEvent _event)
    {
        if(progress == 0)
        {
            // The three rounds differ only in the spawned type (HitBaller1, 2 or 3); the cells and
            // the order of events are the same.
            EventManager.AddEvent(new MoveEvent(3, 4, false));
            EventManager.AddEvent(new EnemySpawnEvent(typeof(HitBaller1), GameManager.player.Level, GameManager.gridManager.CurrentGrid, new GridPos(3, 2)));
            EventManager.AddEvent(new AnimBlinkEvent(new GridPos(3, 4)));
            EventManager.AddEvent(new AnimBlinkEvent(new GridPos(3, 2)));
        }
        if(progress == 1)
        {
            EventManager.AddEvent(new MoveEvent(3, 4, false));
            EventManager.AddEvent(new EnemySpawnEvent(typeof(HitBaller2), GameManager.player.Level, GameManager.gridManager.CurrentGrid, new GridPos(3, 2)));
            EventManager.AddEvent(new AnimBlinkEvent(new GridPos(3, 4)));
            EventManager.AddEvent(new AnimBlinkEvent(new GridPos(3, 2)));
        }
        if(progress == 2)
        {
            EventManager.AddEvent(new MoveEvent(3, 4, false));
            EventManager.AddEvent(new EnemySpawnEvent(typeof(HitBaller3), GameManager.player.Level, GameManager.gridManager.CurrentGrid, new GridPos(3, 2)));
            EventManager.AddEvent(new AnimBlinkEvent(new GridPos(3, 4)));
            EventManager.AddEvent(new AnimBlinkEvent(new GridPos(3, 2)));
        }
    }
    /// <summary>
    /// Matches the dead enemy's exact runtime type, so a subclass of a HitBaller type does not
    /// count. Example: killing HitBaller2 sets progress to 2, drops a ManaPotionItem at (2, 8),
    /// grants 10 gold and shows Victory02; the next dialogue then offers round 3.
    /// </summary>
    public virtual void ProcessGameEvent(EnemyDeathEvent _event)
    {
        if(_event.enemy.GetType() == typeof(HitBaller1))
        {
            // Set before the rewards are queued, so any dialogue opened afterwards already
            // reflects the won round.
            progress = 1;
            // Each win queues MoveEvent(3, 8, false) and blinks (3, 8), with the potion dropped
            // beside it at (2, 8).
            EventManager.AddEvent(new MoveEvent(3, 8, false));
            EventManager.AddEvent(new AnimBlinkEvent(new GridPos(3, 8)));
            EventManager.AddEvent(new ItemSpawnEvent(GameManager.gridManager.CurrentGrid, new GridPos(2, 8), new HealthPotionItem()));
            // The gold reward grows by round: 5, then 10, then 15.
            EventManager.AddEvent(new EarnGoldEvent(GameManager.player, 5));

            string textString = TextManager.getTextManager().GetText("DungeonSign_Hitball_Victory01");
            // The victory portrait is loaded from this fixed path instead of from the dead enemy.
            string imageString = "textures/Portraits/Enemy/Bandit";
            SpriteBase image = SpriteLoader.GetSpriteLoader().CreateSprite(imageString, new Vector4(0, 0, 128, 128), 2.0f, 2.0f);
            // Placed at a fixed offset of (1.5, 8.5) from the grid's world position; for a grid at
            // (10, 0) the bubble sits at (11.5, 8.5).
            Vector2 pos = new Vector2(1.5f + GameManager.gridManager.CurrentGrid.transform.position.x, 8.5f + GameManager.gridManager.CurrentGrid.transform.position.y);
            SpeechBubblePanel panel = SpeechBubblePanel.CreateNew(textString, image, ImageAlign.left, pos, SpeechBubbleAlign.none, SpeechBubbleType.speech);
            EventManager.AddEvent(new UIRegisterPopupPanelEvent(panel, 0.3f));
        }
        if(_event.enemy.GetType() == typeof(HitBaller2))
        {
            progress = 2;
            EventManager.AddEvent(new MoveEvent(3, 8, false));
            EventManager.AddEvent(new AnimBlinkEvent(new GridPos(3, 8)));
            EventManager.AddEvent(new ItemSpawnEvent(GameManager.gridManager.CurrentGrid, new GridPos(2, 8), new ManaPotionItem()));
            EventManager.AddEvent(new EarnGoldEvent(GameManager.player, 10));

            string textString = TextManager.getTextManager().GetText("DungeonSign_Hitball_Victory02");
            string imageString = "textures/Portraits/Enemy/Bandit";
            SpriteBase image = SpriteLoader.GetSpriteLoader().CreateSprite(imageString, new Vector4(0, 0, 128, 128), 2.0f, 2.0f);
            Vector2 pos = new Vector2(1.5f + GameManager.gridManager.CurrentGrid.transform.position.x, 8.5f + GameManager.gridManager.CurrentGrid.transform.position.y);
            SpeechBubblePanel panel = SpeechBubblePanel.CreateNew(textString, image, ImageAlign.left, pos, SpeechBubbleAlign.none, SpeechBubbleType.speech);
            EventManager.AddEvent(new UIRegisterPopupPanelEvent(panel, 0.3f));
        }
        if(_event.enemy.GetType() == typeof(HitBaller3))
        {
            // Progress 3 ends the sequence, and the dialogue switches to its buttonless Intro04
            // text.
            progress = 3;
            EventManager.AddEvent(new MoveEvent(3, 8, false));
            EventManager.AddEvent(new AnimBlinkEvent(new GridPos(3, 8)));
            EventManager.AddEvent(new ItemSpawnEvent(GameManager.gridManager.CurrentGrid, new GridPos(2, 8), new ReflexPotionItem()));
            EventManager.AddEvent(new EarnGoldEvent(GameManager.player, 15));

            string textString = TextManager.getTextManager().GetText("DungeonSign_Hitball_Victory03");
            string imageString = "textures/Portraits/Enemy/Bandit";
            SpriteBase image = SpriteLoader.GetSpriteLoader().CreateSprite(imageString, new Vector4(0, 0, 128, 128), 2.0f, 2.0f);
            Vector2 pos = new Vector2(1.5f + GameManager.gridManager.CurrentGrid.transform.position.x, 8.5f + GameManager.gridManager.CurrentGrid.transform.position.y);
            SpeechBubblePanel panel = SpeechBubblePanel.CreateNew(textString, image, ImageAlign.left, pos, SpeechBubbleAlign.none, SpeechBubbleType.speech);
            EventManager.AddEvent(new UIRegisterPopupPanelEvent(panel, 0.3f));
        }
    }
    #endregion
}
