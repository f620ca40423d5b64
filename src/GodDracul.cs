/*
 * Defines the god Dracul. The constructor creates the enemyLifeStolen list and adds five blood
 * boons, several of them repeatable with a rising cost, plus a worship boon. Its punishment
 * override sets the spoken text before GodBase.InvokePunishment runs. It then removes the player's
 * life-steal effect, cuts maximum health by 20, clamps current health and raises a death event
 * when no health is left.
 */
using System.Collections.Generic;
using UnityEngine;

public class GodDracul : GodBase
{
	/// <summary>
	/// Created empty here; nothing in this class reads or fills it.
	/// </summary>
	public List<EnemyBase> enemyLifeStolen;

	public GodDracul()
		: base(TextManager.getTextManager().GetText("GodName_Dracul"), TextManager.getTextManager().GetText("GodDesc_Dracul"), typeof(DraculHandler))
	{
		enemyLifeStolen = new List<EnemyBase>();
		BoonInfo boon1 = default(BoonInfo);
		BoonInfo boon2 = default(BoonInfo);
		BoonInfo boon3 = default(BoonInfo);
		BoonInfo boon4 = default(BoonInfo);
		BoonInfo boon5 = default(BoonInfo);
		spriteNumber = 16398;
		portraitNum = 18439;
		altarPanelBackgroundSpriteNumber = 69639;
		glowColor = new Color(0.9569f, 0f, 0f, 1f);
		punishCodex = TextManager.getTextManager().GetText("GodPunishCodex_Dracul");
		boon1.spriteNumber = 75812;
		// Costs no piety and has no CanChoose rule, so it stays available until used.
		boon1.cost = 0;
		boon1.boonEventType = typeof(BoonBloodCurseEvent);
		boon1.displayEffects = new BoonEffectManager();
		boon1.displayEffects.AddEffect(typeof(BloodCurseBoonEffect));
		boon1.name = TextManager.getTextManager().GetText("GodBoon_Dracul_BloodCurse_Name");
		boon1.description = TextManager.getTextManager().GetText("GodBoon_Dracul_BloodCurse_Description");
		boon1.used = false;
		boon1.repeatable = false;
		boons.Add(boon1);
		boon2.spriteNumber = 75813;
		boon2.cost = 10;
		// CanChoose allows Blood Tithe only while HealthMax exceeds 5, the amount its
		// MaxHPLoseBoonEffect shows.
		boon2.boonEventType = typeof(BoonBloodTitheEvent);
		boon2.displayEffects = new BoonEffectManager();
		boon2.displayEffects.AddEffectInstance(typeof(MaxHPLoseBoonEffect), new MaxHPLoseBoonEffect(boon2.displayEffects, 5));
		boon2.displayEffects.AddEffectInstance(typeof(GainSanguineBoonEffect), new GainSanguineBoonEffect(boon2.displayEffects, 5));
		boon2.displayEffects.AddEffectInstance(typeof(GainDamageBoonEffect), new GainDamageBoonEffect(boon2.displayEffects, 1));
		boon2.name = TextManager.getTextManager().GetText("GodBoon_Dracul_BloodTithe_Name");
		boon2.description = TextManager.getTextManager().GetText("GodBoon_Dracul_BloodTithe_Description");
		boon2.used = false;
		boon2.repeatable = true;
		// Each use adds 15, so the cost runs 10, 25, 40 and so on.
		boon2.costIncrease = 15;
		boons.Add(boon2);
		boon3.spriteNumber = 75814;
		boon3.cost = 20;
		boon3.boonEventType = typeof(BoonBloodHungerEvent);
		boon3.displayEffects = new BoonEffectManager();
		boon3.displayEffects.AddEffectInstance(typeof(PlayerLifeStealEffect), new PlayerLifeStealEffect(boon3.displayEffects, 1));
		boon3.displayEffects.AddEffect(typeof(LowerMaxResistBoonEffect));
		boon3.displayEffects.AddEffectInstance(typeof(GainDamageBoonEffect), new GainDamageBoonEffect(boon3.displayEffects, 1));
		boon3.name = TextManager.getTextManager().GetText("GodBoon_Dracul_BloodHunger_Name");
		boon3.description = TextManager.getTextManager().GetText("GodBoon_Dracul_BloodHunger_Description");
		boon3.used = false;
		boon3.repeatable = true;
		// Each use adds 25, so the cost runs 20, 45, 70.
		boon3.costIncrease = 25;
		boons.Add(boon3);
		boon4.spriteNumber = 75815;
		boon4.cost = 40;
		boon4.boonEventType = typeof(BoonBloodShieldEvent);
		boon4.displayEffects = new BoonEffectManager();
		boon4.displayEffects.AddEffectInstance(typeof(PhysicalResistBoonEffect), new PhysicalResistBoonEffect(boon4.displayEffects, 15));
		boon4.displayEffects.AddEffectInstance(typeof(MagicResistBoonEffect), new MagicResistBoonEffect(boon4.displayEffects, 15));
		boon4.name = TextManager.getTextManager().GetText("GodBoon_Dracul_BloodShield_Name");
		boon4.description = TextManager.getTextManager().GetText("GodBoon_Dracul_BloodShield_Description");
		boon4.used = false;
		boon4.repeatable = false;
		boons.Add(boon4);
		boon5.spriteNumber = 75816;
		boon5.cost = 20;
		boon5.boonEventType = typeof(BoonBloodSwellEvent);
		boon5.displayEffects = new BoonEffectManager();
		boon5.displayEffects.AddEffectInstance(typeof(HealthRestoreBoonEffect), new HealthRestoreBoonEffect(boon5.displayEffects, 100));
		boon5.displayEffects.AddEffect(typeof(CursedEffect));
		boon5.name = TextManager.getTextManager().GetText("GodBoon_Dracul_BloodSwell_Name");
		boon5.description = TextManager.getTextManager().GetText("GodBoon_Dracul_BloodSwell_Description");
		boon5.used = false;
		boon5.repeatable = true;
		// Each use adds 10, so the cost runs 20, 30, 40.
		boon5.costIncrease = 10;
		boons.Add(boon5);
		worshipBoon.cost = 0;
		// Null replaces the WorshipGodEvent type from GodBase, as in GodBinlor; repeatable is left
		// at its default of false.
		worshipBoon.boonEventType = null;
		worshipBoon.displayEffects = new BoonEffectManager();
		worshipBoon.displayEffects.AddEffectInstance(typeof(GodWorshipBoonEffect), new GodWorshipBoonEffect(worshipBoon.displayEffects, 52231));
		worshipBoon.name = TextManager.getTextManager().GetText("God_Worship");
		worshipBoon.description = TextManager.getTextManager().GetText("GodWorship_Dracul");
		worshipBoon.used = false;
	}

	public override void InvokePunishment()
	{
		punishMessage = TextManager.getTextManager().GetText("GodPunish_Dracul");
		base.InvokePunishment();
		GameManager.player.Effects.RemoveEffectInstance(typeof(PlayerLifeStealEffect), new PlayerLifeStealEffect(GameManager.player.Effects, 1));
		// Example: HealthMax 30 and Health 28 become 10 and 10, since the clamp below pulls health
		// down to the new maximum.
		GameManager.player.HealthMax -= 20;
		if (GameManager.player.Health > GameManager.player.HealthMax)
		{
			GameManager.player.Health = GameManager.player.HealthMax;
		}
		// A hero left with no health dies, as after a blow.
		if (GameManager.player.Health <= 0)
		{
			EventManager.AddEvent(new PlayerDeathEvent(GameManager.player));
		}
		// Queued last, so the tab panels refresh after the health changes.
		EventManager.AddEvent(new UIRefreshTabPanelsEvent());
	}
}
