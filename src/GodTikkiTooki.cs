/*
 * Defines the trickster god. Its constructor fills GodBase's fields with localized text, the
 * TikkiTookiHandler type, display numbers, a yellow glow, six boons and the worship boon, and it
 * also creates two enemy lists. The lists are public; this class only creates them empty and never
 * reads or clears them. InvokePunishment puts in this god's message before calling the base
 * punishment.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The trickster god: likes kills of weaker enemies, dodges, poison and teleports; dislikes being hit twice by one enemy.
/// </summary>
public class GodTikkiTooki : GodBase
{
	/// <summary>
	/// Enemies that have hit the player once; a second hit from one of them costs piety.
	/// </summary>
	public List<EnemyBase> enemyDealtDamage;

	/// <summary>
	/// Enemies already poisoned, so each gives poison piety only once.
	/// </summary>
	public List<EnemyBase> enemyPoisoned;

	public GodTikkiTooki()
		: base(TextManager.getTextManager().GetText("GodName_TikkiTooki"), TextManager.getTextManager().GetText("GodDesc_TikkiTooki"), typeof(TikkiTookiHandler))
	{
		// Created first, so both lists exist and are empty by the time the rest of the constructor
		// runs.
		enemyDealtDamage = new List<EnemyBase>();
		enemyPoisoned = new List<EnemyBase>();
		spriteNumber = 16402;
		portraitNum = 18441;
		altarPanelBackgroundSpriteNumber = 69641;
		glowColor = new Color(0.9f, 0.7f, 0.1f, 1f);
		punishCodex = TextManager.getTextManager().GetText("GodPunishCodex_TikkiTooki");
		// Tribute is free and repeatable, but unlike the other repeatable boons here it sets no
		// costIncrease, so that field keeps its default.
		BoonInfo boon1 = default(BoonInfo);
		boon1.spriteNumber = 75836;
		boon1.cost = 0;
		boon1.boonEventType = typeof(BoonTributeEvent);
		boon1.displayEffects = new BoonEffectManager();
		boon1.name = TextManager.getTextManager().GetText("GodBoon_TikkiTooki_Tribute_Name");
		boon1.description = TextManager.getTextManager().GetText("GodBoon_TikkiTooki_Tribute_Description");
		boon1.used = false;
		boon1.repeatable = true;
		boons.Add(boon1);
		// QuickSilver and Reflex are both repeatable but step differently: QuickSilver starts at
		// 10 with costIncrease 5, and Reflex starts at 15 with costIncrease 10.
		BoonInfo boon2 = default(BoonInfo);
		boon2.spriteNumber = 75837;
		boon2.cost = 10;
		boon2.boonEventType = typeof(BoonQuickSilverEvent);
		boon2.displayEffects = new BoonEffectManager();
		boon2.name = TextManager.getTextManager().GetText("GodBoon_TikkiTooki_QuickSilver_Name");
		boon2.description = TextManager.getTextManager().GetText("GodBoon_TikkiTooki_QuickSilver_Description");
		boon2.used = false;
		boon2.repeatable = true;
		boon2.costIncrease = 5;
		boons.Add(boon2);
		BoonInfo boon3 = default(BoonInfo);
		boon3.spriteNumber = 75838;
		boon3.cost = 15;
		boon3.boonEventType = typeof(BoonReflexEvent);
		boon3.displayEffects = new BoonEffectManager();
		boon3.name = TextManager.getTextManager().GetText("GodBoon_TikkiTooki_Reflex_Name");
		boon3.description = TextManager.getTextManager().GetText("GodBoon_TikkiTooki_Reflex_Description");
		boon3.used = false;
		boon3.repeatable = true;
		boon3.costIncrease = 10;
		boons.Add(boon3);
		// From Dodging on, the boons are not repeatable and cost more: 20, then 25 for Poison and
		// 35 for Learning.
		BoonInfo boon4 = default(BoonInfo);
		boon4.spriteNumber = 75839;
		boon4.cost = 20;
		boon4.boonEventType = typeof(BoonDodgingEvent);
		boon4.displayEffects = new BoonEffectManager();
		boon4.name = TextManager.getTextManager().GetText("GodBoon_TikkiTooki_Dodging_Name");
		boon4.description = TextManager.getTextManager().GetText("GodBoon_TikkiTooki_Dodging_Description");
		boon4.used = false;
		boon4.repeatable = false;
		boons.Add(boon4);
		BoonInfo boon5 = default(BoonInfo);
		boon5.spriteNumber = 75840;
		boon5.cost = 25;
		boon5.boonEventType = typeof(BoonPoisonEvent);
		boon5.displayEffects = new BoonEffectManager();
		boon5.name = TextManager.getTextManager().GetText("GodBoon_TikkiTooki_Poison_Name");
		boon5.description = TextManager.getTextManager().GetText("GodBoon_TikkiTooki_Poison_Description");
		boon5.used = false;
		boon5.repeatable = false;
		boons.Add(boon5);
		BoonInfo boon6 = default(BoonInfo);
		boon6.spriteNumber = 75841;
		boon6.cost = 35;
		boon6.boonEventType = typeof(BoonLearningEvent);
		boon6.displayEffects = new BoonEffectManager();
		boon6.name = TextManager.getTextManager().GetText("GodBoon_TikkiTooki_Learning_Name");
		boon6.description = TextManager.getTextManager().GetText("GodBoon_TikkiTooki_Learning_Description");
		boon6.used = false;
		boon6.repeatable = false;
		boons.Add(boon6);
		// The worship boon sits outside boons and is the only boon here whose display manager gets
		// an effect.
		worshipBoon.cost = 0;
		worshipBoon.displayEffects = new BoonEffectManager();
		// The effect is built with the same manager it is registered in, so displayEffects must be
		// assigned on the line above.
		worshipBoon.displayEffects.AddEffectInstance(typeof(GodWorshipBoonEffect), new GodWorshipBoonEffect(worshipBoon.displayEffects, 52237));
		worshipBoon.name = TextManager.getTextManager().GetText("God_Worship");
		worshipBoon.description = TextManager.getTextManager().GetText("GodWorship_TikkiTooki");
		worshipBoon.used = false;
	}

	public override void InvokePunishment()
	{
		// Set before the base call, so the base punishment runs with TikkiTooki's message.
		punishMessage = TextManager.getTextManager().GetText("GodPunish_TikkiTooki");
		base.InvokePunishment();
	}
}
