/*
 * Defines the pact god by filling GodBase's fields in its constructor: localized name and
 * description, the PactmakerHandler type, display numbers, glow colour, punishment codex text, ten
 * boons and the worship boon. Every boon is built the same way: a default BoonInfo has its fields
 * set one by one and is then appended to boons, so the list keeps the order of the blocks below.
 * All text is looked up by key through TextManager. InvokePunishment only puts in this god's
 * punishment message before handing over to the base class.
 */
using UnityEngine;

/// <summary>
/// The god of pacts: a pact sets a task and pays when it is met.
/// </summary>
public class GodPactmaker : GodBase
{
	/// <summary>
	/// The handler type given to the base is PactmakerHandler, and the name and description strings
	/// are looked up once, while the god is constructed.
	/// </summary>
	public GodPactmaker()
		: base(TextManager.getTextManager().GetText("GodName_Pactmaker"), TextManager.getTextManager().GetText("GodDesc_Pactmaker"), typeof(PactmakerHandler))
	{
		// Display numbers for the god's sprite, portrait and altar background; glowColor is a mid
		// grey at full alpha.
		spriteNumber = 16396;
		portraitNum = 18438;
		altarPanelBackgroundSpriteNumber = 69638;
		glowColor = new Color(0.4f, 0.4f, 0.4f, 1f);
		punishCodex = TextManager.getTextManager().GetText("GodPunishCodex_Pactmaker");
		// The first six boons are the pacts. Each costs 0, is not repeatable and gets an empty
		// BoonEffectManager for its display effects.
		BoonInfo boon1 = default(BoonInfo);
		boon1.spriteNumber = 75816;
		boon1.cost = 0;
		boon1.boonEventType = typeof(BoonAlchemistPactEvent);
		boon1.displayEffects = new BoonEffectManager();
		boon1.name = TextManager.getTextManager().GetText("GodBoon_Pactmaker_AlchemistPact_Name");
		boon1.description = TextManager.getTextManager().GetText("GodBoon_Pactmaker_AlchemistPact_Description");
		boon1.used = false;
		boon1.repeatable = false;
		boons.Add(boon1);
		BoonInfo boon2 = default(BoonInfo);
		boon2.spriteNumber = 75817;
		boon2.cost = 0;
		boon2.boonEventType = typeof(BoonBodyPactEvent);
		boon2.displayEffects = new BoonEffectManager();
		boon2.name = TextManager.getTextManager().GetText("GodBoon_Pactmaker_BodyPact_Name");
		boon2.description = TextManager.getTextManager().GetText("GodBoon_Pactmaker_BodyPact_Description");
		boon2.used = false;
		boon2.repeatable = false;
		boons.Add(boon2);
		BoonInfo boon3 = default(BoonInfo);
		boon3.spriteNumber = 75818;
		boon3.cost = 0;
		boon3.boonEventType = typeof(BoonMindPactEvent);
		boon3.displayEffects = new BoonEffectManager();
		boon3.name = TextManager.getTextManager().GetText("GodBoon_Pactmaker_MindPact_Name");
		boon3.description = TextManager.getTextManager().GetText("GodBoon_Pactmaker_MindPact_Description");
		boon3.used = false;
		boon3.repeatable = false;
		boons.Add(boon3);
		BoonInfo boon4 = default(BoonInfo);
		boon4.spriteNumber = 75819;
		boon4.cost = 0;
		boon4.boonEventType = typeof(BoonScholarPactEvent);
		boon4.displayEffects = new BoonEffectManager();
		boon4.name = TextManager.getTextManager().GetText("GodBoon_Pactmaker_ScholarPact_Name");
		boon4.description = TextManager.getTextManager().GetText("GodBoon_Pactmaker_ScholarPact_Description");
		boon4.used = false;
		boon4.repeatable = false;
		boons.Add(boon4);
		BoonInfo boon5 = default(BoonInfo);
		boon5.spriteNumber = 75820;
		boon5.cost = 0;
		boon5.boonEventType = typeof(BoonSpiritPactEvent);
		boon5.displayEffects = new BoonEffectManager();
		boon5.name = TextManager.getTextManager().GetText("GodBoon_Pactmaker_SpiritPact_Name");
		boon5.description = TextManager.getTextManager().GetText("GodBoon_Pactmaker_SpiritPact_Description");
		boon5.used = false;
		boon5.repeatable = false;
		boons.Add(boon5);
		BoonInfo boon6 = default(BoonInfo);
		boon6.spriteNumber = 75821;
		boon6.cost = 0;
		boon6.boonEventType = typeof(BoonWarriorPactEvent);
		boon6.displayEffects = new BoonEffectManager();
		boon6.name = TextManager.getTextManager().GetText("GodBoon_Pactmaker_WarriorPact_Name");
		boon6.description = TextManager.getTextManager().GetText("GodBoon_Pactmaker_WarriorPact_Description");
		boon6.used = false;
		boon6.repeatable = false;
		boons.Add(boon6);
		// Consensus is the first boon with a price, 10, and the last non-repeatable one in the
		// list.
		BoonInfo boon7 = default(BoonInfo);
		boon7.spriteNumber = 75822;
		boon7.cost = 10;
		boon7.boonEventType = typeof(BoonConsensusEvent);
		boon7.displayEffects = new BoonEffectManager();
		boon7.name = TextManager.getTextManager().GetText("GodBoon_Pactmaker_Consensus_Name");
		boon7.description = TextManager.getTextManager().GetText("GodBoon_Pactmaker_Consensus_Description");
		boon7.used = false;
		boon7.repeatable = false;
		boons.Add(boon7);
		// Experience, Health and Mana each start at 10, are repeatable and carry costIncrease 10.
		// They are the only boons of this god that set costIncrease.
		BoonInfo boon8 = default(BoonInfo);
		boon8.spriteNumber = 75823;
		boon8.cost = 10;
		boon8.boonEventType = typeof(BoonExperienceEvent);
		boon8.displayEffects = new BoonEffectManager();
		boon8.name = TextManager.getTextManager().GetText("GodBoon_Pactmaker_Experience_Name");
		boon8.description = TextManager.getTextManager().GetText("GodBoon_Pactmaker_Experience_Description");
		boon8.used = false;
		boon8.repeatable = true;
		boon8.costIncrease = 10;
		boons.Add(boon8);
		BoonInfo boon9 = default(BoonInfo);
		boon9.spriteNumber = 75824;
		boon9.cost = 10;
		boon9.boonEventType = typeof(BoonHealthEvent);
		boon9.displayEffects = new BoonEffectManager();
		boon9.name = TextManager.getTextManager().GetText("GodBoon_Pactmaker_Health_Name");
		boon9.description = TextManager.getTextManager().GetText("GodBoon_Pactmaker_Health_Description");
		boon9.used = false;
		boon9.repeatable = true;
		boon9.costIncrease = 10;
		boons.Add(boon9);
		BoonInfo boon10 = default(BoonInfo);
		boon10.spriteNumber = 75825;
		boon10.cost = 10;
		boon10.boonEventType = typeof(BoonManaEvent);
		boon10.displayEffects = new BoonEffectManager();
		boon10.name = TextManager.getTextManager().GetText("GodBoon_Pactmaker_Mana_Name");
		boon10.description = TextManager.getTextManager().GetText("GodBoon_Pactmaker_Mana_Description");
		boon10.used = false;
		boon10.repeatable = true;
		boon10.costIncrease = 10;
		boons.Add(boon10);
		// The worship boon is a separate field, not part of boons. It costs 0 and is the only boon
		// here whose display manager is given an effect.
		worshipBoon.cost = 0;
		worshipBoon.displayEffects = new BoonEffectManager();
		// displayEffects must be assigned on the line above, since this line reads it twice: the
		// new GodWorshipBoonEffect is built with that manager and registered in it under its own
		// type.
		worshipBoon.displayEffects.AddEffectInstance(typeof(GodWorshipBoonEffect), new GodWorshipBoonEffect(worshipBoon.displayEffects, 52236));
		worshipBoon.name = TextManager.getTextManager().GetText("God_Worship");
		worshipBoon.description = TextManager.getTextManager().GetText("GodWorship_Pactmaker");
		worshipBoon.used = false;
	}

	public override void InvokePunishment()
	{
		// The message is assigned before the base call so it is already in place when
		// base.InvokePunishment runs; swapping the two lines would hand the base whatever
		// punishMessage held before.
		punishMessage = TextManager.getTextManager().GetText("GodPunish_Pactmaker");
		base.InvokePunishment();
	}
}
