/*
 * Runs the SeaWarrior encounter. The first reveal or blink of a SeaWarrior raises a
 * SeaWarriorEvent, which shows the boss speech, records the actor's level in myGrid and queues a
 * discovery animation at (7, 7). Afterwards, while the current grid is that level, knockback,
 * melee or spell damage on the SeaWarrior raises a SeaWarriorReactEvent, and if it still has
 * health every enemy on the grid that is not slowed is blinked.
 */
using UnityEngine;
using System.Collections.Generic;
public class SeaWarriorSubDungeonHandler : GameEventHandler
{
    /// <summary>
    /// Null until the speech has shown; the damage and knockback handlers check it, so this handler
    /// queues no reaction before then.
    /// </summary>
    private GridLevel myGrid;
    /// <summary>
    /// Keeps the speech from repeating; once set by a reveal or a blink, neither path raises it
    /// again.
    /// </summary>
    private bool hasTalked;
    //************************
    //Con
    public SeaWarriorSubDungeonHandler() : base(HandlerManager.Layer.Game)
    {
        typeList.Add(typeof(SeaWarriorEvent));
        typeList.Add(typeof(SeaWarriorReactEvent));
        typeList.Add(typeof(PlayerDealMeleeDamageEvent));
        typeList.Add(typeof(PlayerDealSpellDamageEvent));
        typeList.Add(typeof(EnemyKnockBackEvent));
        typeList.Add(typeof(EnemyDeathEvent));
        typeList.Add(typeof(RevealEvent));
        typeList.Add(typeof(EnemyBlinkEvent));
        hasTalked = false;
    }
    #region Process
    public virtual void ProcessGameEvent(EnemyDeathEvent _event)
    {
    }
    /// <summary>
    /// Scans every cell of myGrid; this handler queues reactions only when myGrid is set.
    /// </summary>
    public virtual void ProcessGameEvent(SeaWarriorReactEvent _event)
    {
        // Only an actor with positive Health triggers the blinks.
        if(_event.actor.Health > 0)
        {
            for(int i = 0; i < myGrid.xBlocks; i++)
            {
                for(int j = 0; j < myGrid.yBlocks; j++)
                {
                    EnemyBase target = myGrid.GetEnemy(i, j);
                    if(target == null)
                    {
                        continue;
                    }
                    // Enemies carrying SlowedEffect are skipped; the SeaWarrior itself is included
                    // when it is not slowed.
                    if(target.Effects.CheckEffect(typeof(SlowedEffect)) == false)
                    {
                        // Each blink passes a default GridPos and true; these EnemyBlinkEvents
                        // also reach the blink handler below, which ignores a SeaWarrior once
                        // hasTalked is set.
                        EventManager.AddEvent(new EnemyBlinkEvent(target, new GridPos(), true));
                    }
                }
            }
        }
    }
    public virtual void ProcessGameEvent(EnemyKnockBackEvent _event)
    {
        if(myGrid != null && GameManager.gridManager.CurrentGrid == myGrid)
        {
            // Exact type comparison, so subclasses of SeaWarrior do not react.
            if(_event.enemy.GetType() == typeof(SeaWarrior))
            {
                EventManager.AddEvent(new SeaWarriorReactEvent(_event.enemy));
            }
        }
    }
    public virtual void ProcessGameEvent(PlayerDealMeleeDamageEvent _event)
    {
        if(myGrid != null && GameManager.gridManager.CurrentGrid == myGrid)
        {
            if(_event.enemy.GetType() == typeof(SeaWarrior))
            {
                EventManager.AddEvent(new SeaWarriorReactEvent(_event.enemy));
            }
        }
    }
    public virtual void ProcessGameEvent(PlayerDealSpellDamageEvent _event)
    {
        if(myGrid != null && GameManager.gridManager.CurrentGrid == myGrid)
        {
            if(_event.enemy.GetType() == typeof(SeaWarrior))
            {
                EventManager.AddEvent(new SeaWarriorReactEvent(_event.enemy));
            }
        }
    }
    public virtual void ProcessGameEvent(RevealEvent _event)
    {
        EnemyBase targetEnemy = null;
        // IsEnemy is checked before GetEnemy, so a reveal of an empty cell leaves targetEnemy null
        // and does nothing.
        if(_event.grid.IsEnemy(_event.xGridPos, _event.yGridPos))
        {
            targetEnemy = _event.grid.GetEnemy(_event.xGridPos, _event.yGridPos);
        }
        if(targetEnemy != null)
        {
            if(targetEnemy.GetType() == typeof(SeaWarrior) && hasTalked == false)
            {
                EventManager.AddEvent(new SeaWarriorEvent(targetEnemy));
                hasTalked = true;
            }
        }
    }
    public virtual void ProcessGameEvent(EnemyBlinkEvent _event)
    {
        if(_event.enemy.GetType() == typeof(SeaWarrior) && hasTalked == false)
        {
            EventManager.AddEvent(new SeaWarriorEvent(_event.enemy));
            hasTalked = true;
        }
    }
    public virtual void ProcessGameEvent(SeaWarriorEvent _event)
    {
        myGrid = _event.actor.ParentLevel;
        List<ButtonBase> buttonList = new List<ButtonBase>();
        string bossSpeechText = string.Empty;
        bossSpeechText = TextManager.getTextManager().GetText("EnemyBossSpeech_SeaWarrior");
        SpriteBase bossPortrait = _event.actor.GetPortrait(2.0f, 2.0f);
        Vector2 bossPosition = new Vector2(_event.actor.GridPosX + 0.5f + GameManager.gridManager.CurrentGrid.transform.position.x, _event.actor.GridPosY + 0.5f + GameManager.gridManager.CurrentGrid.transform.position.y);
        PaperTextButton damnIt = PaperTextButton.CreateNew(4.0f, 1.0f, TextManager.getTextManager().GetText("System_Button_OK"), 2, "fonts/DDCalli_18");
        buttonList.Add(damnIt);
        SpeechBubblePanel panel = SpeechBubblePanel.CreateNew(bossSpeechText, buttonList, bossPortrait, ImageAlign.left, bossPosition, SpeechBubbleAlign.none, SpeechBubbleType.speech);
        EventManager.AddEvent(new UIRegisterPopupPanelEvent(panel, 0.3f));
        EventManager.AddEvent(new AnimGodDiscoveryEvent(new GridPos(7, 7), 0.01f));
    }
    #endregion
}
