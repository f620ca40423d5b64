/*
 * Defines the war god by filling GodBase's fields in its constructor: localized name and
 * description, the TaurogHandler type, display numbers, an orange glow, punishment codex text, ten
 * priced boons and the worship boon. Each boon is a default BoonInfo whose fields are set and then
 * appended to boons, so the list keeps the order written here. Prices never fall along that order:
 * 15 for each of the first five, then 20, 25, 25, 30 and 50. InvokePunishment puts in this god's
 * message before running the base punishment.
 */
using UnityEngine;

/// <summary>
/// The war god: likes melee kills, hates magic.
/// </summary>
public class GodTaurog : GodBase
{
	/// <summary>
	/// The name and description strings are looked up by key through TextManager while the god is
	/// constructed.
	/// </summary>
	public GodTaurog()
		: base(TextManager.getTextManager().GetText("GodName_Taurog"), TextManager.getTextManager().GetText("GodDesc_Taurog"), typeof(TaurogHandler))
	{
		// Display numbers for the sprite, the portrait and the altar background panel.
		spriteNumber = 16400;
		portraitNum = 18440;
		altarPanelBackgroundSpriteNumber = 69640;
		glowColor = new Color(0.8f, 0.4f, 0.1f, 1f);
		punishCodex = TextManager.getTextManager().GetText("GodPunishCodex_Taurog");
		// The first five boons follow one pattern: each costs 15, is not repeatable and gets an
		// empty display effect manager.
		BoonInfo boon1 = default(BoonInfo);
		boon1.spriteNumber = 75826;
		boon1.cost = 15;
		boon1.boonEventType = typeof(BoonTaurogBladeEvent);
		boon1.displayEffects = new BoonEffectManager();
		boon1.name = TextManager.getTextManager().GetText("GodBoon_Taurog_TaurogBlade_Name");
		boon1.description = TextManager.getTextManager().GetText("GodBoon_Taurog_TaurogBlade_Description");
		boon1.used = false;
		boon1.repeatable = false;
		boons.Add(boon1);
		BoonInfo boon2 = default(BoonInfo);
		boon2.spriteNumber = 75827;
		boon2.cost = 15;
		boon2.boonEventType = typeof(BoonTaurogArmourEvent);
		boon2.displayEffects = new BoonEffectManager();
		boon2.name = TextManager.getTextManager().GetText("GodBoon_Taurog_TaurogArmour_Name");
		boon2.description = TextManager.getTextManager().GetText("GodBoon_Taurog_TaurogArmour_Description");
		boon2.used = false;
		boon2.repeatable = false;
		boons.Add(boon2);
		BoonInfo boon3 = default(BoonInfo);
		boon3.spriteNumber = 75828;
		boon3.cost = 15;
		boon3.boonEventType = typeof(BoonTaurogShieldEvent);
		boon3.displayEffects = new BoonEffectManager();
		boon3.name = TextManager.getTextManager().GetText("GodBoon_Taurog_TaurogShield_Name");
		boon3.description = TextManager.getTextManager().GetText("GodBoon_Taurog_TaurogShield_Description");
		boon3.used = false;
		boon3.repeatable = false;
		boons.Add(boon3);
		BoonInfo boon4 = default(BoonInfo);
		boon4.spriteNumber = 75829;
		boon4.cost = 15;
		boon4.boonEventType = typeof(BoonTaurogHelmetEvent);
		boon4.displayEffects = new BoonEffectManager();
		boon4.name = TextManager.getTextManager().GetText("GodBoon_Taurog_TaurogHelmet_Name");
		boon4.description = TextManager.getTextManager().GetText("GodBoon_Taurog_TaurogHelmet_Description");
		boon4.used = false;
		boon4.repeatable = false;
		boons.Add(boon4);
		BoonInfo boon5 = default(BoonInfo);
		boon5.spriteNumber = 75830;
		boon5.cost = 15;
		boon5.boonEventType = typeof(BoonTaurogBootsEvent);
		boon5.displayEffects = new BoonEffectManager();
		boon5.name = TextManager.getTextManager().GetText("GodBoon_Taurog_TaurogBoots_Name");
		boon5.description = TextManager.getTextManager().GetText("GodBoon_Taurog_TaurogBoots_Description");
		boon5.used = false;
		boon5.repeatable = false;
		boons.Add(boon5);
		// Rage is this god's only repeatable boon. It starts at 20 and carries costIncrease 10.
		BoonInfo boon6 = default(BoonInfo);
		boon6.spriteNumber = 75831;
		boon6.cost = 20;
		boon6.boonEventType = typeof(BoonRageEvent);
		boon6.displayEffects = new BoonEffectManager();
		boon6.name = TextManager.getTextManager().GetText("GodBoon_Taurog_Rage_Name");
		boon6.description = TextManager.getTextManager().GetText("GodBoon_Taurog_Rage_Description");
		boon6.used = false;
		boon6.repeatable = true;
		boon6.costIncrease = 10;
		boons.Add(boon6);
		// Penetration and Mageshield share the price 25, and neither is repeatable.
		BoonInfo boon7 = default(BoonInfo);
		boon7.spriteNumber = 75832;
		boon7.cost = 25;
		boon7.boonEventType = typeof(BoonPenetrationEvent);
		boon7.displayEffects = new BoonEffectManager();
		boon7.name = TextManager.getTextManager().GetText("GodBoon_Taurog_Penetration_Name");
		boon7.description = TextManager.getTextManager().GetText("GodBoon_Taurog_Penetration_Description");
		boon7.used = false;
		boon7.repeatable = false;
		boons.Add(boon7);
		BoonInfo boon8 = default(BoonInfo);
		boon8.spriteNumber = 75833;
		boon8.cost = 25;
		boon8.boonEventType = typeof(BoonMageshieldEvent);
		boon8.displayEffects = new BoonEffectManager();
		boon8.name = TextManager.getTextManager().GetText("GodBoon_Taurog_Mageshield_Name");
		boon8.description = TextManager.getTextManager().GetText("GodBoon_Taurog_Mageshield_Description");
		boon8.used = false;
		boon8.repeatable = false;
		boons.Add(boon8);
		BoonInfo boon9 = default(BoonInfo);
		boon9.spriteNumber = 75834;
		boon9.cost = 30;
		boon9.boonEventType = typeof(BoonCommandEvent);
		boon9.displayEffects = new BoonEffectManager();
		boon9.name = TextManager.getTextManager().GetText("GodBoon_Taurog_Command_Name");
		boon9.description = TextManager.getTextManager().GetText("GodBoon_Taurog_Command_Description");
		boon9.used = false;
		boon9.repeatable = false;
		boons.Add(boon9);
		// Fury is this god's dearest boon, at 50, and is not repeatable.
		BoonInfo boon10 = default(BoonInfo);
		boon10.spriteNumber = 75835;
		boon10.cost = 50;
		boon10.boonEventType = typeof(BoonFuryEvent);
		boon10.displayEffects = new BoonEffectManager();
		boon10.name = TextManager.getTextManager().GetText("GodBoon_Taurog_Fury_Name");
		boon10.description = TextManager.getTextManager().GetText("GodBoon_Taurog_Fury_Description");
		boon10.used = false;
		boon10.repeatable = false;
		boons.Add(boon10);
		// The worship boon lives outside boons and costs 0. It is the only boon of this god whose
		// displayEffects gets an entry: a GodWorshipBoonEffect with this god's own number.
		worshipBoon.cost = 0;
		worshipBoon.displayEffects = new BoonEffectManager();
		// The manager is created on the line above because this line both passes it to the
		// effect's constructor and registers the effect in it.
		worshipBoon.displayEffects.AddEffectInstance(typeof(GodWorshipBoonEffect), new GodWorshipBoonEffect(worshipBoon.displayEffects, 52238));
		worshipBoon.name = TextManager.getTextManager().GetText("God_Worship");
		worshipBoon.description = TextManager.getTextManager().GetText("GodWorship_Taurog");
		worshipBoon.used = false;
	}

	public override void InvokePunishment()
	{
		// Assigned before the base call, so base.InvokePunishment runs with Taurog's message
		// rather than any earlier value.
		punishMessage = TextManager.getTextManager().GetText("GodPunish_Taurog");
		base.InvokePunishment();
	}
}
