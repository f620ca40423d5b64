/*
 * Keeps a chemist potion mode through ChemistHealthModeEffect or ChemistManaModeEffect. A health
 * potion moves one point of regeneration from mana to health, a mana potion does the reverse, and
 * the player sprite is tinted to match. Any other potion, or a level-up, undoes the mode and
 * restores white. It also adds a potion shop to root dungeon builders and keeps MightGlyph mana
 * costs in step: doubled on a glyph cast, reset on a melee hit, and levelled to the highest cost
 * when a glyph is added.
 */
using UnityEngine;
using System.Collections.Generic;

public class ClassChemistHandler : GameEventHandler
{
    protected int regenState = 0;//0=no regen mod, 1=health changed, -1 = mana changed

    public ClassChemistHandler() : base(15)
    {
        typeList.Add(typeof(QuaffHealthPotionEvent));
        typeList.Add(typeof(QuaffManaPotionEvent));
        typeList.Add(typeof(QuaffAnyPotionEvent));
        typeList.Add(typeof(ItemGenerationEvent));
        typeList.Add(typeof(MightGlyphCastEvent));
        typeList.Add(typeof(PlayerDealMeleeDamageEvent));
        typeList.Add(typeof(InventoryAddItemEvent));
        typeList.Add(typeof(LevelUpEvent));
    }

    /// <summary>
    /// Undoes whichever mode is active. For example, base regen of 2 health and 3 mana becomes 3/2
    /// in health mode, and a level-up returns it to 2/3.
    /// </summary>
    public void ProcessGameEvent(LevelUpEvent _event)
    {
        regenState = 0;

        PlayerObject player = GameManager.player;
        if (player.Effects.CheckEffect(typeof(ChemistHealthModeEffect)))
        {
            player.HealthRegen--;
            player.ManaRegen++;
        }
        if (player.Effects.CheckEffect(typeof(ChemistManaModeEffect)))
        {
            player.HealthRegen++;
            player.ManaRegen--;
        }
        player.Effects.RemoveEffect(typeof(ChemistHealthModeEffect));
        player.Effects.RemoveEffect(typeof(ChemistManaModeEffect));
        player.PlayerSprite.SetColor(Color.white, 0);

    }

    public void ProcessGameEvent(QuaffHealthPotionEvent _event)
    {
        regenState = 1;

        // Leaving mana mode is undone first, and health mode is applied only if not already
        // active, so repeated health potions do not stack. For example, with a base of 2/3, mana
        // mode gives 1/4; a health potion undoes that to 2/3 and then applies 3/2.
        if (_event.player.Effects.CheckEffect(typeof(ChemistManaModeEffect)))
        {
            GameManager.player.ManaRegen--;
            GameManager.player.HealthRegen++;
        }
        if (!_event.player.Effects.CheckEffect(typeof(ChemistHealthModeEffect)))
        {
            _event.player.Effects.AddEffect(typeof(ChemistHealthModeEffect));
            GameManager.player.HealthRegen++;
            GameManager.player.ManaRegen--;
        }
        // Removed only after its regen change has been undone above.
        _event.player.Effects.RemoveEffect(typeof(ChemistManaModeEffect));

        _event.player.PlayerSprite.SetColor(new Color(1, 0.7f, 0.7f, 1), 0);
    }

    public void ProcessGameEvent(QuaffManaPotionEvent _event)
    {
        regenState = -1;

        // This mirrors the health-potion case: health mode is undone, then mana mode is applied
        // once.
        if (_event.player.Effects.CheckEffect(typeof(ChemistHealthModeEffect)))
        {
            GameManager.player.HealthRegen -= 1;
            GameManager.player.ManaRegen++;
        }
        if (!_event.player.Effects.CheckEffect(typeof(ChemistManaModeEffect)))
        {
            _event.player.Effects.AddEffect(typeof(ChemistManaModeEffect));
            GameManager.player.HealthRegen -= 1f;
            GameManager.player.ManaRegen++;
        }
        _event.player.Effects.RemoveEffect(typeof(ChemistHealthModeEffect));
        _event.player.PlayerSprite.SetColor(new Color(0.7f, 0.7f, 1, 1), 0);
    }

    public void ProcessGameEvent(QuaffAnyPotionEvent _event)
    {
        // Only potions other than the mana and health potions reset the mode, by the same undo
        // steps as a level-up.
        if (_event.item.GetType() != typeof(ManaPotionItem) && _event.item.GetType() != typeof(HealthPotionItem))
        {
            regenState = 0;

            PlayerObject player = GameManager.player;
            if (player.Effects.CheckEffect(typeof(ChemistHealthModeEffect)))
            {
                player.HealthRegen--;
                player.ManaRegen++;
            }
            if (player.Effects.CheckEffect(typeof(ChemistManaModeEffect)))
            {
                player.HealthRegen++;
                player.ManaRegen--;
            }
            player.Effects.RemoveEffect(typeof(ChemistHealthModeEffect));
            player.Effects.RemoveEffect(typeof(ChemistManaModeEffect));
            player.PlayerSprite.SetColor(Color.white, 0);
        }
    }

    public void ProcessGameEvent(ItemGenerationEvent _event)
    {
        DungeonBuilderBase parentBuilder = _event.parentBuilder;
        // Only the root builder gets the potion shop spawn.
        if (parentBuilder.IsRoot)
        {
            parentBuilder.AddItemEvent(typeof(PotionShopSpawnEvent));
        }
    }

    public void ProcessGameEvent(MightGlyphCastEvent _event)
    {
        // Every MightGlyph in the inventory has its cost doubled on a cast, so 2 becomes 4 and a
        // second cast makes it 8.
        List<InventoryItem> items = GameManager.player.Inventory.GetAllItems();
        for (int i = 0; i < items.Count; i++)
        {
            if (items[i] as MightGlyph != null)
            {
                ((MightGlyph)items[i]).ManaCost*=2;
               
            }
        }
        
    }

    /// <summary>
    /// A melee hit resets every glyph's cost to 4 with MysticBalanceEffect, or to 2 otherwise,
    /// clearing any doubling.
    /// </summary>
    public void ProcessGameEvent(PlayerDealMeleeDamageEvent _event)
    {

        List<InventoryItem> items = GameManager.player.Inventory.GetAllItems();
        for (int i = 0; i < items.Count; i++)
        {
            if (items[i] as MightGlyph != null)
            {
                if(_event.player.Effects.CheckEffect(typeof(MysticBalanceEffect)))
                {
                    ((MightGlyph)items[i]).ManaCost = 4;
                }else
                {
                    ((MightGlyph)items[i]).ManaCost = 2;
                }
               
            }
        }
    }

    public void ProcessGameEvent(InventoryAddItemEvent _event)
    {
        // When a glyph is added, every glyph is set to the highest cost found among those returned
        // by GetAllItems; for example, costs of 2 and 8 both become 8.
        MightGlyph item = _event.item as MightGlyph;
        if (item != null)
        {
            List<InventoryItem> items = GameManager.player.Inventory.GetAllItems();
            int maxManaCost = 0;
            for (int i = 0; i < items.Count; i++)
            {
                if (items[i] as MightGlyph != null)
                {
                    if (((MightGlyph)items[i]).ManaCost > maxManaCost)
                    {
                        maxManaCost = ((MightGlyph)items[i]).ManaCost;
                    }

                }
            }
            for (int i = 0; i < items.Count; i++)
            {
                if (items[i] as MightGlyph != null)
                {
                    ((MightGlyph)items[i]).ManaCost = maxManaCost;
                }
            }
        }
    }
}
