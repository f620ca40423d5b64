using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class PrepsTests
{
    // GameplayScene entered the way the kingdom does, with the carrier's preparations set first.
    internal static InfoCarrier Carrier()
    {
        Engine.LoadNow("");
        GameObject cam = new GameObject("Main Camera");
        cam.AddComponent<Camera>().orthographicSize = 10f;
        cam.AddComponent<MainCameraAttach>();
        InfoCarrier carrier = new GameObject("InfoCarrier").AddComponent<InfoCarrier>();
        carrier.Dungeon = typeof(StartingDungeon01);
        carrier.ClassChoice = typeof(ClassFighter);
        carrier.RaceChoice = typeof(RaceHuman);
        return carrier;
    }

    static List<T> Enter<T>(InfoCarrier _carrier, params BuildingSlot[] _preps) where T : PickupBase
    {
        _carrier.Preparations = new List<BuildingSlot>(_preps);
        new GameObject("GameManager").AddComponent<GameManager>();
        Engine.Frame();
        GridLevel grid = GameManager.gridManager.CurrentGrid;
        List<T> found = new List<T>();
        for (int i = 0; i < grid.xBlocks; i++)
            for (int j = 0; j < grid.yBlocks; j++)
                foreach (PickupBase pickup in grid.GetPickupList(i, j))
                    if (pickup is T)
                        found.Add((T)pickup);
        return found;
    }

    // A ChooseGod prep puts its god's altar in the dungeon, none for a god already there; the conjunction adds two gods not in the run.
    [Fact]
    public void ChurchPrepsPutAltarsInTheDungeonWithoutDuplicates()
    {
        InfoCarrier carrier = Carrier();
        carrier.GodTypes = new List<Type> { typeof(GodTaurog) };
        List<AltarInteraction> altars = Enter<AltarInteraction>(carrier, new Church_ChooseGod_Taurog(), new Church_ChooseGod_Dracul(), new Church_Conjunction());
        List<Type> gods = altars.ConvertAll(a => a.god.GetType());
        Assert.Contains(typeof(GodDracul), gods);
        Assert.Single(gods, typeof(GodTaurog));
        Assert.Equal(gods.Count, new HashSet<Type>(gods).Count);
        Assert.InRange(gods.Count, 3, 4);
    }

    // The Bazaar's and the Thieves' Den's shops sell from their pools (the tier-3 trader's holds the anger scroll; the apothecary's through PotionShopSpawnEvent, from the run's potions); the bear halves the prices of the shops placed with the pickups; no quest items, no quest shop.
    [Fact]
    public void ShopPrepsPlaceShopsOfTheirPools()
    {
        InfoCarrier carrier = Carrier();
        carrier.PotionItemTypes = new List<Type> { typeof(AntidotePotionItem) };
        carrier.ShopItemTypes = new List<Type> { typeof(FineSwordItem) };
        List<ShopInteraction> shops = Enter<ShopInteraction>(carrier, new Bazaar_SummonShop(), new Bazaar_Tier3Items(), new ThiefDen_Smugglers(), new Bazaar_Apothecary(), new Bazaar_QuestItems(), new ThiefDen_Bear());
        Assert.Equal(6, shops.Count);
        Assert.Single(shops, s => s.item is SummonGlyph);
        ShopInteraction tier3 = shops.Find(s => carrier.itemTier3.Contains(s.item.GetType()));
        Assert.Contains(typeof(AngerScrollItem), carrier.itemTier3);
        Assert.Equal(tier3.item.Value / 2, tier3.price);
        Assert.Single(shops, s => carrier.ViciousItemPool.Contains(s.item.GetType()));
        ShopInteraction potion = shops.Find(s => s.item is AntidotePotionItem);
        Assert.Equal(potion.item.Value, potion.price);
        Assert.Equal(typeof(UIAddPotionShopPanel), potion.pickupEventType);
    }

    // PlaceShops places the run's count of shops from its pool; without them two shops of tier 1.
    [Fact]
    public void DungeonShopsDrawFromTheRunsPool()
    {
        InfoCarrier carrier = Carrier();
        carrier.ShopCount = 3;
        carrier.ShopItemTypes = new List<Type> { typeof(KegOHealthItem) };
        List<ShopInteraction> shops = Enter<ShopInteraction>(carrier);
        Assert.Equal(3, shops.Count);
        Assert.All(shops, s => Assert.IsType<KegOHealthItem>(s.item));
        shops = Enter<ShopInteraction>(Carrier());
        Assert.Equal(2, shops.Count);
        Assert.All(shops, s => Assert.Contains(s.item.GetType(), carrier.itemTier1));
    }

    // The swaps turn the dungeon's health potions into strength potions, then its mana potions into health potions, through the run's EnchantmentHandler; the blacksmith's big sword and bear mace reach the pack.
    [Fact]
    public void SwapAndBlacksmithPrepsChangeTheItems()
    {
        List<PickupInteraction> pickups = Enter<PickupInteraction>(Carrier(), new PickupSwap_HealthForAttack(), new PickupSwap_ManaForHealth(), new BlackSmith_ReallyBigSword(), new BlackSmith_BearMace());
        Assert.Equal(3, pickups.FindAll(p => p.item is StrengthPotionItem).Count);
        Assert.Equal(3, pickups.FindAll(p => p.item is HealthPotionItem).Count);
        Assert.DoesNotContain(pickups, p => p.item is ManaPotionItem);
        Assert.True(EventManager.HandlerExists<EnchantmentHandler>());
        Engine.Frame();
        Assert.True(GameManager.player.Inventory.HasItemType(typeof(WhurrSwordItem)));
        Assert.True(GameManager.player.Inventory.HasItemType(typeof(CorrosiveStickItem)));
    }
}
