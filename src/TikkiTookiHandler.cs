/*
 * Turns game events into piety changes for worshippers of GodTikkiTooki and carries out that god's
 * boons. Rewards and penalties go through LogPietyEffect, and most are paired with a queued codex
 * entry. Two collections on the god object carry state between events: enemyPoisoned, so only an
 * enemy's first poisoning earns piety, and enemyDealtDamage, so an enemy's first damaging melee
 * hit goes unpunished; both drop an enemy when it dies or is quietly removed. Boon events mark the
 * boon used, pay a cost in gold, potions or piety, and spawn items, add effects or grant gold.
 */
using System;
using System.Collections.Generic;

public class TikkiTookiHandler : BaseGodHandler
{
    public TikkiTookiHandler(GodBase _god)
        : base(_god)
    {
        this.typeList.Add(typeof(EnemyQuietRemoveEvent));
        this.typeList.Add(typeof(EnemyDeathEvent));
        this.typeList.Add(typeof(PlayerDodgeEvent));
        this.typeList.Add(typeof(SummonGlyphCastEvent));
        this.typeList.Add(typeof(SwapGlyphCastEvent));
        this.typeList.Add(typeof(EnemyPoisonedEvent));
        this.typeList.Add(typeof(EnemyDealMeleeDamageEvent));
        this.typeList.Add(typeof(DeathProtectionRemoveEvent));

        this.typeList.Add(typeof(BoonTributeEvent));
        this.typeList.Add(typeof(BoonQuickSilverEvent));
        this.typeList.Add(typeof(BoonReflexEvent));
        this.typeList.Add(typeof(BoonDodgingEvent));
        this.typeList.Add(typeof(BoonPoisonEvent));
        this.typeList.Add(typeof(BoonLearningEvent));

        this.typeList.Add(typeof(OnWorshipEvent));
    }

    /// <summary>
    /// Forgets the enemy in both collections so neither its first-hit allowance nor its poisoned
    /// status is kept after it leaves.
    /// </summary>
    public virtual void ProcessGameEvent(EnemyQuietRemoveEvent _event)
    {
        if (((GodTikkiTooki)this.god).enemyDealtDamage.Contains(_event.enemy))
        {
            ((GodTikkiTooki)this.god).enemyDealtDamage.Remove(_event.enemy);
        }

        if (((GodTikkiTooki)this.god).enemyPoisoned.Contains(_event.enemy))
        {
            ((GodTikkiTooki)this.god).enemyPoisoned.Remove(_event.enemy);
        }
    }

    public virtual void ProcessGameEvent(EnemyDeathEvent _event)
    {
        // Piety for a kill needs the enemy's level strictly below the player's and no
        // NoExperienceEffect on the enemy. Example: an enemy at level 3 killed by a level 5 player
        // earns it; both at level 5 does not.
        if (_event.enemy.Level < _event.player.Level && !_event.enemy.Effects.CheckEffect(typeof(NoExperienceEffect)))
        {
            this.LogPietyEffect(new TikkiEnemyKillPiety());
            EventManager.AddEvent(new CodexAddGodLikeEntryEvent("GodHappy_TikkiTooki_01"));
        }

        // This cleanup runs whether or not the kill earned piety.
        if (((GodTikkiTooki)this.god).enemyDealtDamage.Contains(_event.enemy))
        {
            ((GodTikkiTooki)this.god).enemyDealtDamage.Remove(_event.enemy);
        }

        if (((GodTikkiTooki)this.god).enemyPoisoned.Contains(_event.enemy))
        {
            ((GodTikkiTooki)this.god).enemyPoisoned.Remove(_event.enemy);
        }
    }

    public virtual void ProcessGameEvent(PlayerDodgeEvent _event)
    {
        this.LogPietyEffect(new TikkiDodgePiety());
        EventManager.AddEvent(new CodexAddGodLikeEntryEvent("GodHappy_TikkiTooki_02"));
    }

    public virtual void ProcessGameEvent(SummonGlyphCastEvent _event)
    {
        this.LogPietyEffect(new TikkiTeleportPiety());
        EventManager.AddEvent(new CodexAddGodLikeEntryEvent("GodHappy_TikkiTooki_03"));
    }

    public virtual void ProcessGameEvent(SwapGlyphCastEvent _event)
    {
        this.LogPietyEffect(new TikkiTeleportPiety());
        EventManager.AddEvent(new CodexAddGodLikeEntryEvent("GodHappy_TikkiTooki_03"));
    }

    public virtual void ProcessGameEvent(EnemyPoisonedEvent _event)
    {
        // A repeat poisoning of a tracked enemy returns before any piety; the enemy is recorded
        // after its first poisoning.
        if (((GodTikkiTooki)this.god).enemyPoisoned.Contains(_event.enemy))
        {
            return;
        }
        this.LogPietyEffect(new TikkiPoisonPiety());
        ((GodTikkiTooki)this.god).enemyPoisoned.Add(_event.enemy);
        EventManager.AddEvent(new CodexAddGodLikeEntryEvent("GodHappy_TikkiTooki_04"));
    }

    public virtual void ProcessGameEvent(EnemyDealMeleeDamageEvent _event)
    {
        // Only hits with dealsDamage set and damage above 0 count. An enemy's first such hit is
        // just recorded, and its second and later hits log TikkiDamagePiety. While a
        // TikkiProtectionHandler exists, every damaging hit logs the penalty and the enemy is not
        // recorded. Example: enemy A hits for 3 (recorded), then for 2 (penalty).
        if (_event.dealsDamage && _event.damage > 0)
        {
            if (((GodTikkiTooki)this.god).enemyDealtDamage.Contains(_event.enemy) || EventManager.GetHandlerByType(typeof(TikkiProtectionHandler)) != null)
            {
                this.LogPietyEffect(new TikkiDamagePiety());
                EventManager.AddEvent(new CodexAddGodLikeEntryEvent("GodAngry_TikkiTooki_02"));
            }
            else
            {
                ((GodTikkiTooki)this.god).enemyDealtDamage.Add(_event.enemy);
            }
        }
    }

    public virtual void ProcessGameEvent(DeathProtectionRemoveEvent _event)
    {
        this.LogPietyEffect(new TikkiProtectionPiety());
        EventManager.AddEvent(new CodexAddGodLikeEntryEvent("GodAngry_TikkiTooki_01"));
    }

    public virtual void ProcessGameEvent(BoonTributeEvent _event)
    {
        // Needs at least 15 gold; with less, the boon is not marked used and nothing is spent.
        // Unlike the other boons, its piety entry uses a fixed 10 rather than the negated
        // pietyCost.
        if (GameManager.player.Gold >= 15)
        {
            _event.god.SetBoonUsed(_event);
            EventManager.AddEvent(new SpendGoldEvent(GameManager.player, 15));
            this.LogPietyEffect(new BoonCostPietyEffect(10, 52307, _event.boonName));
        }
    }

    public virtual void ProcessGameEvent(BoonQuickSilverEvent _event)
    {
        // Needs a mana potion. One charge is taken by decrementing Charges when above 1, otherwise
        // the item is removed; example: 3 charges become 2, while 1 charge removes the potion.
        if (GameManager.player.Inventory.HasItemType(typeof(ManaPotionItem)))
        {
            _event.god.SetBoonUsed(_event);
            InventoryItem itemByType = GameManager.player.Inventory.GetItemByType(typeof(ManaPotionItem));
            if (itemByType.Charges > 1)
            {
                itemByType.Charges--;
            }
            else
            {
                EventManager.AddEvent(new InventoryRemoveItemEvent(GameManager.player, GameManager.player.Inventory.GetItemByType(typeof(ManaPotionItem))));
            }
            // The dodge potion is spawned on the player's cell, and the same-cell MoveEvent makes
            // InterfaceHandler refresh the current panel without closing panels.
            EventManager.AddEvent(new ItemSpawnEvent(GameManager.gridManager.CurrentGrid, new GridPos(GameManager.player.GridPosX, GameManager.player.GridPosY), new DodgePotionItem()));
            EventManager.AddEvent(new MoveEvent(GameManager.player.GridPosX, GameManager.player.GridPosY, false));
            this.LogPietyEffect(new BoonCostPietyEffect(-_event.pietyCost));
        }
    }

    public virtual void ProcessGameEvent(BoonReflexEvent _event)
    {
        // Same exchange as BoonQuickSilverEvent with a health potion, spawning both a reflex
        // potion and a dodge potion on the player's cell.
        if (GameManager.player.Inventory.HasItemType(typeof(HealthPotionItem)))
        {
            _event.god.SetBoonUsed(_event);
            InventoryItem itemByType = GameManager.player.Inventory.GetItemByType(typeof(HealthPotionItem));
            if (itemByType.Charges > 1)
            {
                itemByType.Charges--;
            }
            else
            {
                EventManager.AddEvent(new InventoryRemoveItemEvent(GameManager.player, GameManager.player.Inventory.GetItemByType(typeof(HealthPotionItem))));
            }
            EventManager.AddEvent(new ItemSpawnEvent(GameManager.gridManager.CurrentGrid, new GridPos(GameManager.player.GridPosX, GameManager.player.GridPosY), new ReflexPotionItem()));
            EventManager.AddEvent(new ItemSpawnEvent(GameManager.gridManager.CurrentGrid, new GridPos(GameManager.player.GridPosX, GameManager.player.GridPosY), new DodgePotionItem()));
            EventManager.AddEvent(new MoveEvent(GameManager.player.GridPosX, GameManager.player.GridPosY, false));
            this.LogPietyEffect(new BoonCostPietyEffect(-_event.pietyCost, 52310, _event.boonName));
        }
    }

    public virtual void ProcessGameEvent(BoonDodgingEvent _event)
    {
        // Has no requirement: it always marks the boon used, adds a DodgeEffect built with 10,
        // grants 10 gold and logs the negated pietyCost.
        _event.god.SetBoonUsed(_event);
        GameManager.player.Effects.AddEffectInstance(typeof(DodgeEffect), new DodgeEffect(GameManager.player.Effects, 10));
        EventManager.AddEvent(new EarnGoldEvent(GameManager.player, 10));
        this.LogPietyEffect(new BoonCostPietyEffect(-_event.pietyCost, 47118, _event.boonName));
    }

    public virtual void ProcessGameEvent(BoonPoisonEvent _event)
    {
        // Has no requirement; adds a PoisonStackStrikeEffect built with 1.
        _event.god.SetBoonUsed(_event);
        GameManager.player.Effects.AddEffectInstance(typeof(PoisonStackStrikeEffect), new PoisonStackStrikeEffect(GameManager.player.Effects, 1));
        this.LogPietyEffect(new BoonCostPietyEffect(-_event.pietyCost, 52309, _event.boonName));
    }

    public virtual void ProcessGameEvent(BoonLearningEvent _event)
    {
        // Has no requirement; adds LearningEffect by type and grants 10 gold.
        _event.god.SetBoonUsed(_event);
        GameManager.player.Effects.AddEffect(typeof(LearningEffect));
        EventManager.AddEvent(new EarnGoldEvent(GameManager.player, 10));
        this.LogPietyEffect(new BoonCostPietyEffect(-_event.pietyCost, 52308, _event.boonName));
    }

    public override void ShowConversionMessage(int _pietyCost)
    {
        // Logs the conversion cost as a negative piety entry.
        this.LogPietyEffect(new ConversionPietyEffect(-_pietyCost, 52238));
    }

    public virtual void ProcessGameEvent(OnWorshipEvent _event)
    {
        // When worship starts, a FirstStrikeGlyph with Value and ConversionValue set to 0 is
        // spawned on the player's cell, a same-cell MoveEvent is queued, and a TikkiOnWorshipPiety
        // of 0 is logged.
        PlayerObject player = GameManager.player;
        FirstStrikeGlyph glyph = new FirstStrikeGlyph();
        glyph.ConversionValue = 0;
        glyph.Value = 0;
        EventManager.AddEvent(new ItemSpawnEvent(GameManager.gridManager.CurrentGrid, new GridPos(player.GridPosX, player.GridPosY), glyph));
        EventManager.AddEvent(new MoveEvent(player.GridPosX, player.GridPosY, false));
        this.LogPietyEffect(new TikkiOnWorshipPiety(0));
    }
}
