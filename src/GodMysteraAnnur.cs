/*
 * Defines the magic goddess as a GodBase. The constructor gives GodBase her localized name, her
 * description and the MysteraAnnurHandler type, then sets a blue glow, seven boons and the free
 * worship boon. Two boons, Faith and Refreshment, are repeatable. InvokePunishment sets her
 * punishment text and leaves the rest to GodBase.
 */
using UnityEngine;

/// <summary>
/// The magic goddess: likes spell casting, dislikes melee.
/// </summary>
public class GodMysteraAnnur : GodBase
{
	public GodMysteraAnnur()
		: base(TextManager.getTextManager().GetText("GodName_MysteraAnnur"), TextManager.getTextManager().GetText("GodDesc_MysteraAnnur"), typeof(MysteraAnnurHandler))
	{
		spriteNumber = 16394;
		portraitNum = 18437;
		altarPanelBackgroundSpriteNumber = 69637;
		// The glow is mostly blue: red 0.2, green 0.4, blue 1, fully opaque.
		glowColor = new Color(0.2f, 0.4f, 1f, 1f);
		punishCodex = TextManager.getTextManager().GetText("GodPunishCodex_MysteraAnnur");
		// Faith is the cheapest boon, at 10 piety, with a costIncrease of 5. Boons built from
		// default(BoonInfo) that never set costIncrease keep zero there.
		BoonInfo boon1 = default(BoonInfo);
		boon1.spriteNumber = 75809;
		boon1.cost = 10;
		boon1.boonEventType = typeof(BoonFaithEvent);
		boon1.displayEffects = new BoonEffectManager();
		boon1.name = TextManager.getTextManager().GetText("GodBoon_MysteraAnnur_Faith_Name");
		boon1.description = TextManager.getTextManager().GetText("GodBoon_MysteraAnnur_Faith_Description");
		boon1.used = false;
		boon1.repeatable = true;
		boon1.costIncrease = 5;
		boons.Add(boon1);
		BoonInfo boon2 = default(BoonInfo);
		boon2.spriteNumber = 75810;
		boon2.cost = 20;
		boon2.boonEventType = typeof(BoonFlamesEvent);
		boon2.displayEffects = new BoonEffectManager();
		boon2.name = TextManager.getTextManager().GetText("GodBoon_MysteraAnnur_Flames_Name");
		boon2.description = TextManager.getTextManager().GetText("GodBoon_MysteraAnnur_Flames_Description");
		boon2.used = false;
		boon2.repeatable = false;
		boons.Add(boon2);
		BoonInfo boon3 = default(BoonInfo);
		boon3.spriteNumber = 75811;
		// This cost of 15 belongs to the boon. The GlyphMagnet_* slot classes set their own cost
		// field to 100, which is a separate value.
		boon3.cost = 15;
		boon3.boonEventType = typeof(BoonGlyphMagnetEvent);
		boon3.displayEffects = new BoonEffectManager();
		boon3.name = TextManager.getTextManager().GetText("GodBoon_MysteraAnnur_GlyphMagnet_Name");
		boon3.description = TextManager.getTextManager().GetText("GodBoon_MysteraAnnur_GlyphMagnet_Description");
		boon3.used = false;
		boon3.repeatable = false;
		boons.Add(boon3);
		BoonInfo boon4 = default(BoonInfo);
		boon4.spriteNumber = 75812;
		boon4.cost = 30;
		boon4.boonEventType = typeof(BoonMagicEvent);
		boon4.displayEffects = new BoonEffectManager();
		boon4.name = TextManager.getTextManager().GetText("GodBoon_MysteraAnnur_Magic_Name");
		boon4.description = TextManager.getTextManager().GetText("GodBoon_MysteraAnnur_Magic_Description");
		boon4.used = false;
		boon4.repeatable = false;
		boons.Add(boon4);
		BoonInfo boon5 = default(BoonInfo);
		boon5.spriteNumber = 75813;
		boon5.cost = 25;
		boon5.boonEventType = typeof(BoonManaLeakEvent);
		boon5.displayEffects = new BoonEffectManager();
		boon5.name = TextManager.getTextManager().GetText("GodBoon_MysteraAnnur_ManaLeak_Name");
		boon5.description = TextManager.getTextManager().GetText("GodBoon_MysteraAnnur_ManaLeak_Description");
		boon5.used = false;
		boon5.repeatable = false;
		boons.Add(boon5);
		BoonInfo boon6 = default(BoonInfo);
		boon6.spriteNumber = 75814;
		boon6.cost = 20;
		// Refreshment is the second repeatable boon, starting at 20 and rising by a costIncrease
		// of 10.
		boon6.boonEventType = typeof(BoonRefreshmentEvent);
		boon6.displayEffects = new BoonEffectManager();
		boon6.name = TextManager.getTextManager().GetText("GodBoon_MysteraAnnur_Refreshment_Name");
		boon6.description = TextManager.getTextManager().GetText("GodBoon_MysteraAnnur_Refreshment_Description");
		boon6.used = false;
		boon6.repeatable = true;
		boon6.costIncrease = 10;
		boons.Add(boon6);
		BoonInfo boon7 = default(BoonInfo);
		boon7.spriteNumber = 75815;
		// Weakening, at 35, is this god's dearest boon.
		boon7.cost = 35;
		boon7.boonEventType = typeof(BoonWeakeningEvent);
		boon7.displayEffects = new BoonEffectManager();
		boon7.name = TextManager.getTextManager().GetText("GodBoon_MysteraAnnur_Weakening_Name");
		boon7.description = TextManager.getTextManager().GetText("GodBoon_MysteraAnnur_Weakening_Description");
		boon7.used = false;
		boon7.repeatable = false;
		boons.Add(boon7);
		// The worship boon is free. The description key and the number 52235 given to
		// GodWorshipBoonEffect are the parts unique to this god.
		worshipBoon.cost = 0;
		worshipBoon.displayEffects = new BoonEffectManager();
		worshipBoon.displayEffects.AddEffectInstance(typeof(GodWorshipBoonEffect), new GodWorshipBoonEffect(worshipBoon.displayEffects, 52235));
		worshipBoon.name = TextManager.getTextManager().GetText("God_Worship");
		worshipBoon.description = TextManager.getTextManager().GetText("GodWorship_MysteraAnnur");
		worshipBoon.used = false;
	}

	public override void InvokePunishment()
	{
		// Set before base.InvokePunishment so the shared punishment runs with this god's message
		// in place.
		punishMessage = TextManager.getTextManager().GetText("GodPunish_MysteraAnnur");
		base.InvokePunishment();
	}
}
