/*
 * Defines the healing god as a GodBase with the GlowingGuardianHandler type, a warm yellow glow,
 * eight boons and a free worship boon. Every text is looked up through TextManager by key. Only
 * the first boon, Absolution, is repeatable. The other seven are one-time boons whose costs run
 * from 10 to 50 piety. InvokePunishment only supplies this god's punishment text and then defers
 * to GodBase.
 */
using UnityEngine;

/// <summary>
/// The healing god: likes slaying the undead, dislikes the blood arts.
/// </summary>
public class GodGlowingGuardian : GodBase
{
	/// <summary>
	/// Passes the localized name, the description and the handler type to GodBase before any field
	/// below is set.
	/// </summary>
	public GodGlowingGuardian()
		: base(TextManager.getTextManager().GetText("GodName_GlowingGuardian"), TextManager.getTextManager().GetText("GodDesc_GlowingGuardian"), typeof(GlowingGuardianHandler))
	{
		spriteNumber = 16390;
		portraitNum = 18435;
		altarPanelBackgroundSpriteNumber = 69635;
		glowColor = new Color(1f, 0.9f, 0.5f, 1f);
		punishCodex = TextManager.getTextManager().GetText("GodPunishCodex_GlowingGuardian");
		// Absolution starts at 20 piety with a costIncrease of 10. It is the only boon here that
		// sets costIncrease, because it alone is repeatable.
		BoonInfo boon1 = default(BoonInfo);
		// Boon sprite numbers 75792 to 75799 follow straight after Earthmother's 75786 to 75791.
		boon1.spriteNumber = 75792;
		boon1.cost = 20;
		boon1.boonEventType = typeof(BoonAbsolutionEvent);
		boon1.displayEffects = new BoonEffectManager();
		boon1.name = TextManager.getTextManager().GetText("GodBoon_GlowingGuardian_Absolution_Name");
		boon1.description = TextManager.getTextManager().GetText("GodBoon_GlowingGuardian_Absolution_Description");
		boon1.used = false;
		boon1.repeatable = true;
		boon1.costIncrease = 10;
		boons.Add(boon1);
		BoonInfo boon2 = default(BoonInfo);
		boon2.spriteNumber = 75793;
		boon2.cost = 15;
		boon2.boonEventType = typeof(BoonCleansingEvent);
		boon2.displayEffects = new BoonEffectManager();
		boon2.name = TextManager.getTextManager().GetText("GodBoon_GlowingGuardian_Cleansing_Name");
		boon2.description = TextManager.getTextManager().GetText("GodBoon_GlowingGuardian_Cleansing_Description");
		boon2.used = false;
		boon2.repeatable = false;
		boons.Add(boon2);
		BoonInfo boon3 = default(BoonInfo);
		boon3.spriteNumber = 75794;
		boon3.cost = 30;
		boon3.boonEventType = typeof(BoonProtectionEvent);
		boon3.displayEffects = new BoonEffectManager();
		boon3.name = TextManager.getTextManager().GetText("GodBoon_GlowingGuardian_Protection_Name");
		boon3.description = TextManager.getTextManager().GetText("GodBoon_GlowingGuardian_Protection_Description");
		boon3.used = false;
		boon3.repeatable = false;
		boons.Add(boon3);
		BoonInfo boon4 = default(BoonInfo);
		boon4.spriteNumber = 75795;
		boon4.cost = 10;
		boon4.boonEventType = typeof(BoonHumilityEvent);
		boon4.displayEffects = new BoonEffectManager();
		boon4.name = TextManager.getTextManager().GetText("GodBoon_GlowingGuardian_Humility_Name");
		boon4.description = TextManager.getTextManager().GetText("GodBoon_GlowingGuardian_Humility_Description");
		boon4.used = false;
		boon4.repeatable = false;
		boons.Add(boon4);
		BoonInfo boon5 = default(BoonInfo);
		boon5.spriteNumber = 75796;
		boon5.cost = 35;
		boon5.boonEventType = typeof(BoonEnlightenEvent);
		boon5.displayEffects = new BoonEffectManager();
		boon5.name = TextManager.getTextManager().GetText("GodBoon_GlowingGuardian_Enlighten_Name");
		boon5.description = TextManager.getTextManager().GetText("GodBoon_GlowingGuardian_Enlighten_Description");
		boon5.used = false;
		boon5.repeatable = false;
		boons.Add(boon5);
		BoonInfo boon6 = default(BoonInfo);
		boon6.spriteNumber = 75797;
		boon6.cost = 40;
		boon6.boonEventType = typeof(BoonFullRegenEvent);
		boon6.displayEffects = new BoonEffectManager();
		boon6.name = TextManager.getTextManager().GetText("GodBoon_GlowingGuardian_FullRegen_Name");
		boon6.description = TextManager.getTextManager().GetText("GodBoon_GlowingGuardian_FullRegen_Description");
		boon6.used = false;
		boon6.repeatable = false;
		boons.Add(boon6);
		// Death Protection is this god's dearest boon, at 50 piety.
		BoonInfo boon7 = default(BoonInfo);
		boon7.spriteNumber = 75798;
		boon7.cost = 50;
		boon7.boonEventType = typeof(BoonDeathProtectionEvent);
		boon7.displayEffects = new BoonEffectManager();
		boon7.name = TextManager.getTextManager().GetText("GodBoon_GlowingGuardian_DeathProtection_Name");
		boon7.description = TextManager.getTextManager().GetText("GodBoon_GlowingGuardian_DeathProtection_Description");
		boon7.used = false;
		boon7.repeatable = false;
		boons.Add(boon7);
		// Sanctify is the last entry added to boons, after Death Protection, although its cost of
		// 25 is lower.
		BoonInfo boon8 = default(BoonInfo);
		boon8.spriteNumber = 75799;
		boon8.cost = 25;
		boon8.boonEventType = typeof(BoonSanctifyEvent);
		boon8.displayEffects = new BoonEffectManager();
		boon8.name = TextManager.getTextManager().GetText("GodBoon_GlowingGuardian_Sanctify_Name");
		boon8.description = TextManager.getTextManager().GetText("GodBoon_GlowingGuardian_Sanctify_Description");
		boon8.used = false;
		boon8.repeatable = false;
		boons.Add(boon8);
		// As with the other gods, the worship boon costs nothing and its GodWorshipBoonEffect gets
		// this god's own number, 52233. The name key God_Worship is shared.
		worshipBoon.cost = 0;
		worshipBoon.displayEffects = new BoonEffectManager();
		worshipBoon.displayEffects.AddEffectInstance(typeof(GodWorshipBoonEffect), new GodWorshipBoonEffect(worshipBoon.displayEffects, 52233));
		worshipBoon.name = TextManager.getTextManager().GetText("God_Worship");
		worshipBoon.description = TextManager.getTextManager().GetText("GodWorship_GlowingGuardian");
		worshipBoon.used = false;
	}

	public override void InvokePunishment()
	{
		// The message has to be in punishMessage before base.InvokePunishment is called. That call
		// comes last here, and this override adds nothing after it.
		punishMessage = TextManager.getTextManager().GetText("GodPunish_GlowingGuardian");
		base.InvokePunishment();
	}
}
