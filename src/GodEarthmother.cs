/*
 * Defines the plant goddess as a GodBase. Her constructor fills in localized texts, sprite
 * numbers, a green glow, six boons and the worship boon. InvokePunishment adds her own punishment
 * text before the shared punishment runs. GodHandler makes a god the worshipped one on
 * WorshipGodEvent. It calls TryInvokePunishment on a god when piety drops below zero or when an
 * altar is smashed.
 */
using UnityEngine;

/// <summary>
/// The plant goddess: likes plants left standing, dislikes fire.
/// </summary>
public class GodEarthmother : GodBase
{
	/// <summary>
	/// Name and description reach GodBase as localized strings, together with the
	/// EarthmotherHandler type.
	/// </summary>
	public GodEarthmother()
		: base(TextManager.getTextManager().GetText("GodName_Earthmother"), TextManager.getTextManager().GetText("GodDesc_Earthmother"), typeof(EarthmotherHandler))
	{
		spriteNumber = 16388;
		portraitNum = 18434;
		altarPanelBackgroundSpriteNumber = 69634;
		glowColor = new Color(0.3f, 0.8f, 0.2f, 1f);
		punishCodex = TextManager.getTextManager().GetText("GodPunishCodex_Earthmother");
		// Each boon starts from default(BoonInfo), so fields left unset keep their default of
		// zero. For example, costIncrease stays zero on the four boons not marked repeatable.
		BoonInfo boon1 = default(BoonInfo);
		boon1.spriteNumber = 75786;
		boon1.cost = 10;
		boon1.boonEventType = typeof(BoonPlantationEvent);
		boon1.displayEffects = new BoonEffectManager();
		boon1.name = TextManager.getTextManager().GetText("GodBoon_Earthmother_Plantation_Name");
		boon1.description = TextManager.getTextManager().GetText("GodBoon_Earthmother_Plantation_Description");
		boon1.used = false;
		// Plantation is one of two repeatable boons here, starting at 10 with a costIncrease of 5.
		// Entangle's pair is 15 and 10.
		boon1.repeatable = true;
		boon1.costIncrease = 5;
		boons.Add(boon1);
		BoonInfo boon2 = default(BoonInfo);
		boon2.spriteNumber = 75787;
		boon2.cost = 20;
		boon2.boonEventType = typeof(BoonGreenbloodEvent);
		boon2.displayEffects = new BoonEffectManager();
		boon2.name = TextManager.getTextManager().GetText("GodBoon_Earthmother_Greenblood_Name");
		boon2.description = TextManager.getTextManager().GetText("GodBoon_Earthmother_Greenblood_Description");
		boon2.used = false;
		boon2.repeatable = false;
		boons.Add(boon2);
		BoonInfo boon3 = default(BoonInfo);
		boon3.spriteNumber = 75788;
		boon3.cost = 15;
		boon3.boonEventType = typeof(BoonEntangleEvent);
		boon3.displayEffects = new BoonEffectManager();
		boon3.name = TextManager.getTextManager().GetText("GodBoon_Earthmother_Entangle_Name");
		boon3.description = TextManager.getTextManager().GetText("GodBoon_Earthmother_Entangle_Description");
		boon3.used = false;
		boon3.repeatable = true;
		boon3.costIncrease = 10;
		boons.Add(boon3);
		BoonInfo boon4 = default(BoonInfo);
		boon4.spriteNumber = 75789;
		boon4.cost = 25;
		boon4.boonEventType = typeof(BoonClearanceEvent);
		boon4.displayEffects = new BoonEffectManager();
		boon4.name = TextManager.getTextManager().GetText("GodBoon_Earthmother_Clearance_Name");
		boon4.description = TextManager.getTextManager().GetText("GodBoon_Earthmother_Clearance_Description");
		boon4.used = false;
		boon4.repeatable = false;
		boons.Add(boon4);
		BoonInfo boon5 = default(BoonInfo);
		boon5.spriteNumber = 75790;
		boon5.cost = 40;
		boon5.boonEventType = typeof(BoonVineFormEvent);
		boon5.displayEffects = new BoonEffectManager();
		boon5.name = TextManager.getTextManager().GetText("GodBoon_Earthmother_VineForm_Name");
		boon5.description = TextManager.getTextManager().GetText("GodBoon_Earthmother_VineForm_Description");
		boon5.used = false;
		boon5.repeatable = false;
		boons.Add(boon5);
		BoonInfo boon6 = default(BoonInfo);
		boon6.spriteNumber = 75791;
		boon6.cost = 30;
		boon6.boonEventType = typeof(BoonEarthPowerEvent);
		boon6.displayEffects = new BoonEffectManager();
		boon6.name = TextManager.getTextManager().GetText("GodBoon_Earthmother_EarthPower_Name");
		boon6.description = TextManager.getTextManager().GetText("GodBoon_Earthmother_EarthPower_Description");
		boon6.used = false;
		boon6.repeatable = false;
		boons.Add(boon6);
		// The worship boon is free, and its only display effect is a GodWorshipBoonEffect. Its
		// name key God_Worship is shared with the other gods, while the description key is
		// Earthmother's own.
		worshipBoon.cost = 0;
		worshipBoon.displayEffects = new BoonEffectManager();
		worshipBoon.displayEffects.AddEffectInstance(typeof(GodWorshipBoonEffect), new GodWorshipBoonEffect(worshipBoon.displayEffects, 52232));
		worshipBoon.name = TextManager.getTextManager().GetText("God_Worship");
		worshipBoon.description = TextManager.getTextManager().GetText("GodWorship_Earthmother");
		worshipBoon.used = false;
	}

	public override void InvokePunishment()
	{
		// Set before base.InvokePunishment so the text is already in place when the shared
		// punishment runs.
		punishMessage = TextManager.getTextManager().GetText("GodPunish_Earthmother");
		base.InvokePunishment();
	}
}
