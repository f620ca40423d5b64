/*
 * Defines the chaos god. The constructor passes the JehoraJeheyuHandler type to GodBase and sets a
 * purple glow, nine boons and a free worship boon. Unlike the other three gods, its
 * InvokePunishment adds an extra event after the shared punishment, drawn at random from three
 * Jehora events. Four of its boons are repeatable, each with its own cost step.
 */
using UnityEngine;

/// <summary>
/// The chaos god: piety rises and falls at random.
/// </summary>
public class GodJehoraJeheyu : GodBase
{
	/// <summary>
	/// Name and description come from TextManager by key and reach GodBase with the handler type.
	/// </summary>
	public GodJehoraJeheyu()
		: base(TextManager.getTextManager().GetText("GodName_JehoraJeheyu"), TextManager.getTextManager().GetText("GodDesc_JehoraJeheyu"), typeof(JehoraJeheyuHandler))
	{
		spriteNumber = 16392;
		portraitNum = 18436;
		altarPanelBackgroundSpriteNumber = 69636;
		// The glow is purple: red 0.6, green 0.2, blue 0.8, fully opaque.
		glowColor = new Color(0.6f, 0.2f, 0.8f, 1f);
		punishCodex = TextManager.getTextManager().GetText("GodPunishCodex_JehoraJeheyu");
		// Bolstering, Chaos, Petition and Polymorph are the repeatable boons. Their starting costs
		// and increases are 10 plus 10, 15 plus 5, 10 plus 15 and 15 plus 10.
		BoonInfo boon1 = default(BoonInfo);
		boon1.spriteNumber = 75800;
		boon1.cost = 10;
		boon1.boonEventType = typeof(BoonBolsteringEvent);
		boon1.displayEffects = new BoonEffectManager();
		boon1.name = TextManager.getTextManager().GetText("GodBoon_JehoraJeheyu_Bolstering_Name");
		boon1.description = TextManager.getTextManager().GetText("GodBoon_JehoraJeheyu_Bolstering_Description");
		boon1.used = false;
		boon1.repeatable = true;
		boon1.costIncrease = 10;
		boons.Add(boon1);
		BoonInfo boon2 = default(BoonInfo);
		boon2.spriteNumber = 75801;
		boon2.cost = 15;
		boon2.boonEventType = typeof(BoonChaosEvent);
		boon2.displayEffects = new BoonEffectManager();
		boon2.name = TextManager.getTextManager().GetText("GodBoon_JehoraJeheyu_Chaos_Name");
		boon2.description = TextManager.getTextManager().GetText("GodBoon_JehoraJeheyu_Chaos_Description");
		boon2.used = false;
		boon2.repeatable = true;
		boon2.costIncrease = 5;
		boons.Add(boon2);
		BoonInfo boon3 = default(BoonInfo);
		boon3.spriteNumber = 75802;
		boon3.cost = 20;
		boon3.boonEventType = typeof(BoonHealthBoostEvent);
		boon3.displayEffects = new BoonEffectManager();
		boon3.name = TextManager.getTextManager().GetText("GodBoon_JehoraJeheyu_HealthBoost_Name");
		boon3.description = TextManager.getTextManager().GetText("GodBoon_JehoraJeheyu_HealthBoost_Description");
		boon3.used = false;
		boon3.repeatable = false;
		boons.Add(boon3);
		// Last Chance and the other boons not marked repeatable keep costIncrease at zero from
		// default(BoonInfo).
		BoonInfo boon4 = default(BoonInfo);
		boon4.spriteNumber = 75803;
		boon4.cost = 30;
		boon4.boonEventType = typeof(BoonLastChanceEvent);
		boon4.displayEffects = new BoonEffectManager();
		boon4.name = TextManager.getTextManager().GetText("GodBoon_JehoraJeheyu_LastChance_Name");
		boon4.description = TextManager.getTextManager().GetText("GodBoon_JehoraJeheyu_LastChance_Description");
		boon4.used = false;
		boon4.repeatable = false;
		boons.Add(boon4);
		BoonInfo boon5 = default(BoonInfo);
		boon5.spriteNumber = 75804;
		boon5.cost = 25;
		boon5.boonEventType = typeof(BoonMadnessEvent);
		boon5.displayEffects = new BoonEffectManager();
		boon5.name = TextManager.getTextManager().GetText("GodBoon_JehoraJeheyu_Madness_Name");
		boon5.description = TextManager.getTextManager().GetText("GodBoon_JehoraJeheyu_Madness_Description");
		boon5.used = false;
		boon5.repeatable = false;
		boons.Add(boon5);
		BoonInfo boon6 = default(BoonInfo);
		boon6.spriteNumber = 75805;
		boon6.cost = 20;
		boon6.boonEventType = typeof(BoonManaBoostEvent);
		boon6.displayEffects = new BoonEffectManager();
		boon6.name = TextManager.getTextManager().GetText("GodBoon_JehoraJeheyu_ManaBoost_Name");
		boon6.description = TextManager.getTextManager().GetText("GodBoon_JehoraJeheyu_ManaBoost_Description");
		boon6.used = false;
		boon6.repeatable = false;
		boons.Add(boon6);
		BoonInfo boon7 = default(BoonInfo);
		boon7.spriteNumber = 75806;
		// Petition has the largest cost step of these boons: 15 on a starting cost of 10.
		boon7.cost = 10;
		boon7.boonEventType = typeof(BoonPetitionEvent);
		boon7.displayEffects = new BoonEffectManager();
		boon7.name = TextManager.getTextManager().GetText("GodBoon_JehoraJeheyu_Petition_Name");
		boon7.description = TextManager.getTextManager().GetText("GodBoon_JehoraJeheyu_Petition_Description");
		boon7.used = false;
		boon7.repeatable = true;
		boon7.costIncrease = 15;
		boons.Add(boon7);
		BoonInfo boon8 = default(BoonInfo);
		boon8.spriteNumber = 75807;
		boon8.cost = 15;
		boon8.boonEventType = typeof(BoonPolymorphEvent);
		boon8.displayEffects = new BoonEffectManager();
		boon8.name = TextManager.getTextManager().GetText("GodBoon_JehoraJeheyu_Polymorph_Name");
		boon8.description = TextManager.getTextManager().GetText("GodBoon_JehoraJeheyu_Polymorph_Description");
		boon8.used = false;
		boon8.repeatable = true;
		boon8.costIncrease = 10;
		boons.Add(boon8);
		// Retaliation, at 35, is this god's dearest boon and the last one added.
		BoonInfo boon9 = default(BoonInfo);
		boon9.spriteNumber = 75808;
		boon9.cost = 35;
		boon9.boonEventType = typeof(BoonRetaliationEvent);
		boon9.displayEffects = new BoonEffectManager();
		boon9.name = TextManager.getTextManager().GetText("GodBoon_JehoraJeheyu_Retaliation_Name");
		boon9.description = TextManager.getTextManager().GetText("GodBoon_JehoraJeheyu_Retaliation_Description");
		boon9.used = false;
		boon9.repeatable = false;
		boons.Add(boon9);
		// The worship boon costs no piety, and this god's own number, 52234, goes to
		// GodWorshipBoonEffect. The name key God_Worship is shared with the other gods.
		worshipBoon.cost = 0;
		worshipBoon.displayEffects = new BoonEffectManager();
		worshipBoon.displayEffects.AddEffectInstance(typeof(GodWorshipBoonEffect), new GodWorshipBoonEffect(worshipBoon.displayEffects, 52234));
		worshipBoon.name = TextManager.getTextManager().GetText("God_Worship");
		worshipBoon.description = TextManager.getTextManager().GetText("GodWorship_JehoraJeheyu");
		worshipBoon.used = false;
	}

	/// <summary>
	/// The message must be set before the base call, which speaks punishMessage. One of Jehora's
	/// three punishments follows at random.
	/// </summary>
	public override void InvokePunishment()
	{
		punishMessage = TextManager.getTextManager().GetText("GodPunish_JehoraJeheyu");
		// The shared punishment runs first, and the random extra punishment is only added after it
		// returns.
		base.InvokePunishment();
		// All three events are built on every call, even though only one is queued. Keeping them
		// in one array lets its length serve as the upper bound of the random range.
		GameEvent[] punishments = { new JehoraCorrodeEvent(), new JehoraHealthEvent(), new JehoraWeakenEvent() };
		// The index comes from Recipe.Range with RandomType.Random, bounded by 0 and
		// punishments.Length. Adding a fourth event to the array widens the choice without
		// changing this line.
		EventManager.AddEvent(punishments[Recipe.Range(0, punishments.Length, RandomType.Random)]);
	}
}
