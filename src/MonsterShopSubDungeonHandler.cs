/*
 * Sells one random monster at a time for 3 gold. A MonsterShopSubDungeonEvent captures the current
 * grid and, if no bought monster is alive, shows a random offer whose Yes button raises
 * MonsterShopBuyEvent; buying spends the gold and spawns a random type at (2, 1). Spawn events on
 * the captured grid record the enemy at (2, 1), and death, petrification or quiet removal of that
 * enemy clears the record, which reopens the shop.
 */
using UnityEngine;
using System.Collections.Generic;

public class MonsterShopSubDungeonHandler : GameEventHandler
{
    private GridLevel grid;
    /// <summary>
    /// Monster from the last purchase; while it is non-null the shop dialogue is not shown.
    /// </summary>
    private EnemyBase enemy;

    //************************
    //Con
    public MonsterShopSubDungeonHandler() : base(HandlerManager.Layer.Game)
    {
        typeList.Add(typeof(MonsterShopSubDungeonEvent));
        typeList.Add(typeof(MonsterShopBuyEvent));
        typeList.Add(typeof(EnemySpawnEvent));
        typeList.Add(typeof(EnemyDeathEvent));
        typeList.Add(typeof(EnemyPetrifyEvent));
        typeList.Add(typeof(EnemyQuietRemoveEvent));
    }
    #region Process
    public virtual void ProcessGameEvent(MonsterShopSubDungeonEvent _event)
    {
        grid = GameManager.gridManager.CurrentGrid;
        if(enemy == null)
        {
            List<ButtonBase> buttonList = new List<ButtonBase>();
            // The int overload of Random.Range excludes its upper bound, so this yields 0 to 6 and
            // the keys DungeonSign_MonsterShop00 to 06.
            string randomString = Mathf.FloorToInt(Random.Range(0, 7)).ToString();
            string thetext = "DungeonSign_MonsterShop0" + randomString;
            string textString = TextManager.getTextManager().GetText(thetext);
            SpriteBase image =SpriteLoader.GetSpriteLoader().GetSpriteFromNumber(3078, 1.0f, 1.0f);
            Vector2 pos = new Vector2(_event.item.gridX + 0.5f + GameManager.gridManager.CurrentGrid.transform.position.x, _event.item.gridY + 0.5f + GameManager.gridManager.CurrentGrid.transform.position.y);

            PaperTextButton decline = PaperTextButton.CreateNew(3.0f, 1.0f, TextManager.getTextManager().GetText("No"), 2, "fonts/DDCalli_18");
            buttonList.Add(decline);
            // Gold is checked only when the bubble is built; with under 3 gold the bubble offers
            // only No.
            if(GameManager.player.Gold >= 3)
            {
                PaperTextButton accept = PaperTextButton.CreateNew(3.0f, 1.0f, TextManager.getTextManager().GetText("Yes"), 2, "fonts/DDCalli_18");
                accept.AddEvent(InputEventType.MouseRelease, typeof(MonsterShopBuyEvent));
                buttonList.Add(accept);
            }

            SpeechBubblePanel panel = SpeechBubblePanel.CreateNew(textString, buttonList, image, ImageAlign.left, pos, SpeechBubbleAlign.none, SpeechBubbleType.speech);
            EventManager.AddEvent(new UIRegisterPopupPanelEvent(panel, 0.3f));
        }

    }
    /// <summary>
    /// Returns one of nine enemy types, indexing the list with Recipe.Range between 0 and its count
    /// under RandomType.EnemyChoice.
    /// </summary>
    private System.Type PickEnemy()
    {
        List<System.Type> typeList = new List<System.Type>();
        //adds enemy types to a list
        typeList.Add(typeof(Zombie));
        typeList.Add(typeof(Warlock));
        typeList.Add(typeof(Serpent));
        typeList.Add(typeof(MeatMan));
        typeList.Add(typeof(Bandit));
        typeList.Add(typeof(Wraith));
        typeList.Add(typeof(Goblin));
        typeList.Add(typeof(DragonSpawn));
        typeList.Add(typeof(Gorgon));
        //returns a random one
        return typeList[Recipe.Range(0, typeList.Count, RandomType.EnemyChoice)];
    }
    public virtual void ProcessGameEvent(MonsterShopBuyEvent _event)
    {
        EventManager.AddEvent(new SpendGoldEvent(GameManager.player, 3));
        // The spawn cell (2, 1) must match the cell read back in the EnemySpawnEvent handler.
        EventManager.AddEvent(new EnemySpawnEvent(PickEnemy(), GameManager.player.Level, GameManager.gridManager.CurrentGrid, new GridPos(2, 1)));
        EventManager.AddEvent(new AnimBlinkEvent(new GridPos(2, 1)));
    }
    public virtual void ProcessGameEvent(EnemySpawnEvent _event)
    {
        // Ignores spawns before any shop dialogue and spawns on other grids; otherwise the enemy
        // field is refreshed from cell (2, 1), whichever spawn triggered it.
        if(grid != null && _event.parentLevel == grid)
        {
            enemy = GameManager.gridManager.CurrentGrid.GetEnemy(2, 1);
        }
    }
    public virtual void ProcessGameEvent(EnemyDeathEvent _event)
    {
        if(_event.enemy == enemy)
        {
            enemy = null;
        }
    }
    public virtual void ProcessGameEvent(EnemyPetrifyEvent _event)
    {
        if(_event.enemy == enemy)
        {
            enemy = null;
        }
    }
    public virtual void ProcessGameEvent(EnemyQuietRemoveEvent _event)
    {
        if(_event.enemy == enemy)
        {
            enemy = null;
        }
    }
    #endregion
}
