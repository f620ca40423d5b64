using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Blood god whose boons trade max HP and curses for damage, lifesteal and resistance.
/// </summary>
public class GodDracul : GodBase
{
	/// <summary>
	/// Starts empty for each new instance of this god.
	/// </summary>
	public List<EnemyBase> enemyLifeStolen;

	public GodDracul()
		: base(TextManager.getTextManager().GetText("GodName_Dracul"), TextManager.getTextManager().GetText("GodDesc_Dracul"), typeof(DraculHandler))
	{
		enemyLifeStolen = new List<EnemyBase>();
		BoonInfo item = default(BoonInfo);
		BoonInfo item2 = default(BoonInfo);
		BoonInfo item3 = default(BoonInfo);
		BoonInfo item4 = default(BoonInfo);
		BoonInfo item5 = default(BoonInfo);
		spriteNumber = 16398;
		portraitNum = 18439;
		altarPanelBackgroundSpriteNumber = 69639;
		glowColor = new Color(0.9569f, 0f, 0f, 1f);
		punishCodex = TextManager.getTextManager().GetText("GodPunishCodex_Dracul");
		item.spriteNumber = 75812;
		// Free boon that can be taken once.
		item.cost = 0;
		item.boonEventType = typeof(BoonBloodCurseEvent);
		item.displayEffects = new BoonEffectManager();
		item.displayEffects.AddEffect(typeof(BloodCurseBoonEffect));
		item.name = TextManager.getTextManager().GetText("GodBoon_Dracul_BloodCurse_Name");
		item.description = TextManager.getTextManager().GetText("GodBoon_Dracul_BloodCurse_Description");
		item.used = false;
		item.repeatable = false;
		boons.Add(item);
		item2.spriteNumber = 75813;
		item2.cost = 10;
		item2.boonEventType = typeof(BoonBloodTitheEvent);
		item2.displayEffects = new BoonEffectManager();
		// The 5 max HP loss is why CanChoose needs max HP above 5.
		item2.displayEffects.AddEffectInstance(typeof(MaxHPLoseBoonEffect), new MaxHPLoseBoonEffect(item2.displayEffects, 5));
		item2.displayEffects.AddEffectInstance(typeof(GainSanguineBoonEffect), new GainSanguineBoonEffect(item2.displayEffects, 5));
		item2.displayEffects.AddEffectInstance(typeof(GainDamageBoonEffect), new GainDamageBoonEffect(item2.displayEffects, 1));
		item2.name = TextManager.getTextManager().GetText("GodBoon_Dracul_BloodTithe_Name");
		item2.description = TextManager.getTextManager().GetText("GodBoon_Dracul_BloodTithe_Description");
		item2.used = false;
		item2.repeatable = true;
		// Price rises 10, 25, 40, and so on.
		item2.costIncrease = 15;
		boons.Add(item2);
		item3.spriteNumber = 75814;
		item3.cost = 20;
		item3.boonEventType = typeof(BoonBloodHungerEvent);
		item3.displayEffects = new BoonEffectManager();
		item3.displayEffects.AddEffectInstance(typeof(PlayerLifeStealEffect), new PlayerLifeStealEffect(item3.displayEffects, 1));
		item3.displayEffects.AddEffect(typeof(LowerMaxResistBoonEffect));
		item3.displayEffects.AddEffectInstance(typeof(GainDamageBoonEffect), new GainDamageBoonEffect(item3.displayEffects, 1));
		item3.name = TextManager.getTextManager().GetText("GodBoon_Dracul_BloodHunger_Name");
		item3.description = TextManager.getTextManager().GetText("GodBoon_Dracul_BloodHunger_Description");
		item3.used = false;
		item3.repeatable = true;
		// Price rises 20, 45, 70, and so on.
		item3.costIncrease = 25;
		boons.Add(item3);
		item4.spriteNumber = 75815;
		item4.cost = 40;
		item4.boonEventType = typeof(BoonBloodShieldEvent);
		item4.displayEffects = new BoonEffectManager();
		item4.displayEffects.AddEffectInstance(typeof(PhysicalResistBoonEffect), new PhysicalResistBoonEffect(item4.displayEffects, 15));
		item4.displayEffects.AddEffectInstance(typeof(MagicResistBoonEffect), new MagicResistBoonEffect(item4.displayEffects, 15));
		item4.name = TextManager.getTextManager().GetText("GodBoon_Dracul_BloodShield_Name");
		item4.description = TextManager.getTextManager().GetText("GodBoon_Dracul_BloodShield_Description");
		item4.used = false;
		item4.repeatable = false;
		boons.Add(item4);
		item5.spriteNumber = 75816;
		item5.cost = 20;
		item5.boonEventType = typeof(BoonBloodSwellEvent);
		item5.displayEffects = new BoonEffectManager();
		item5.displayEffects.AddEffectInstance(typeof(HealthRestoreBoonEffect), new HealthRestoreBoonEffect(item5.displayEffects, 100));
		item5.displayEffects.AddEffect(typeof(CursedEffect));
		item5.name = TextManager.getTextManager().GetText("GodBoon_Dracul_BloodSwell_Name");
		item5.description = TextManager.getTextManager().GetText("GodBoon_Dracul_BloodSwell_Description");
		item5.used = false;
		item5.repeatable = true;
		// Price rises 20, 30, 40, and so on.
		item5.costIncrease = 10;
		boons.Add(item5);
		worshipBoon.cost = 0;
		worshipBoon.boonEventType = null;
		worshipBoon.displayEffects = new BoonEffectManager();
		worshipBoon.displayEffects.AddEffectInstance(typeof(GodWorshipBoonEffect), new GodWorshipBoonEffect(worshipBoon.displayEffects, 52231));
		worshipBoon.name = TextManager.getTextManager().GetText("God_Worship");
		worshipBoon.description = TextManager.getTextManager().GetText("GodWorship_Dracul");
		worshipBoon.used = false;
	}

	/// <summary>
	/// Sets the message before the base call, then removes one lifesteal instance and cuts max HP
	/// by 20.
	/// </summary>
	public override void InvokePunishment()
	{
		punishMessage = TextManager.getTextManager().GetText("GodPunish_Dracul");
		base.InvokePunishment();
		GameManager.player.Effects.RemoveEffectInstance(typeof(PlayerLifeStealEffect), new PlayerLifeStealEffect(GameManager.player.Effects, 1));
		GameManager.player.HealthMax -= 20;
		// Keeps health within the new maximum. For example, health 50 with max 60 becomes 40 with
		// max 40.
		if (GameManager.player.Health > GameManager.player.HealthMax)
		{
			GameManager.player.Health = GameManager.player.HealthMax;
		}
		// A hero left with no health dies, as after a blow.
		if (GameManager.player.Health <= 0)
		{
			EventManager.AddEvent(new PlayerDeathEvent(GameManager.player));
		}
		// Refreshes the tab panels so the lower health values show.
		EventManager.AddEvent(new UIRefreshTabPanelsEvent());
	}
}
