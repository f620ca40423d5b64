/*
 * Defines the god Binlor. The constructor sets sprite, portrait and panel numbers, adds five boons
 * whose display effects describe them, and builds a worship boon without an event type. Four of
 * the boons show a WallWipeBoonEffect whose count equals the revealed-wall minimum that
 * BoonInfo.CanChoose demands for that event type. The punishment override sets the spoken message
 * first, because GodBase.InvokePunishment speaks punishMessage, then removes resistance effects
 * from the player.
 */
using UnityEngine;

public class GodBinlor : GodBase
{
	public GodBinlor()
		: base(TextManager.getTextManager().GetText("GodName_Binlor"), TextManager.getTextManager().GetText("GodDesc_Binlor"), typeof(BinlorHandler))
	{
		// Locals start as default structs, with zero costs, false flags and null references, so
		// each field set below replaces a default.
		BoonInfo boon1 = default(BoonInfo);
		BoonInfo boon2 = default(BoonInfo);
		BoonInfo boon3 = default(BoonInfo);
		BoonInfo boon4 = default(BoonInfo);
		BoonInfo boon5 = default(BoonInfo);
		spriteNumber = 16386;
		portraitNum = 18433;
		altarPanelBackgroundSpriteNumber = 69633;
		glowColor = new Color(0.5f, 0.5f, 0.5f, 1f);
		punishCodex = TextManager.getTextManager().GetText("GodPunishCodex_Binlor");
		boon1.spriteNumber = 75781;
		boon1.cost = 35;
		// Stone Soup has no extra CanChoose rule, so piety and the used flag alone decide it.
		boon1.boonEventType = typeof(BoonStoneSoupEvent);
		boon1.displayEffects = new BoonEffectManager();
		boon1.displayEffects.AddEffect(typeof(WallBlastGlyphBoonEffect));
		boon1.name = TextManager.getTextManager().GetText("GodBoon_Binlor_StoneSoup_Name");
		boon1.description = TextManager.getTextManager().GetText("GodBoon_Binlor_StoneSoup_Description");
		boon1.used = false;
		boons.Add(boon1);
		boon2.spriteNumber = 75782;
		boon2.cost = 15;
		boon2.boonEventType = typeof(BoonStoneSkinEvent);
		boon2.displayEffects = new BoonEffectManager();
		boon2.displayEffects.AddEffectInstance(typeof(WallWipeBoonEffect), new WallWipeBoonEffect(boon2.displayEffects, 3));
		boon2.displayEffects.AddEffect(typeof(StoneSkinBoonEffect));
		boon2.displayEffects.AddEffectInstance(typeof(MagicResistBoonEffect), new MagicResistBoonEffect(boon2.displayEffects, 3));
		boon2.name = TextManager.getTextManager().GetText("GodBoon_Binlor_StoneSkin_Name");
		boon2.description = TextManager.getTextManager().GetText("GodBoon_Binlor_StoneSkin_Description");
		boon2.used = false;
		// costIncrease stays at zero, so this repeatable boon costs 15 every time it is taken.
		boon2.repeatable = true;
		boons.Add(boon2);
		boon3.spriteNumber = 75783;
		boon3.cost = 25;
		boon3.boonEventType = typeof(BoonStoneFormEvent);
		boon3.displayEffects = new BoonEffectManager();
		boon3.displayEffects.AddEffectInstance(typeof(WallWipeBoonEffect), new WallWipeBoonEffect(boon3.displayEffects, 10));
		boon3.displayEffects.AddEffect(typeof(StoneformDamageBoonEffect));
		boon3.displayEffects.AddEffectInstance(typeof(MagicResistBoonEffect), new MagicResistBoonEffect(boon3.displayEffects, 5));
		boon3.name = TextManager.getTextManager().GetText("GodBoon_Binlor_StoneForm_Name");
		boon3.description = TextManager.getTextManager().GetText("GodBoon_Binlor_StoneForm_Description");
		boon3.used = false;
		boon3.repeatable = false;
		boons.Add(boon3);
		boon4.spriteNumber = 75784;
		boon4.cost = 40;
		boon4.boonEventType = typeof(BoonStoneFistEvent);
		boon4.displayEffects = new BoonEffectManager();
		boon4.displayEffects.AddEffectInstance(typeof(WallWipeBoonEffect), new WallWipeBoonEffect(boon4.displayEffects, 20));
		boon4.displayEffects.AddEffect(typeof(StoneFistBoonEffect));
		boon4.displayEffects.AddEffectInstance(typeof(MagicResistBoonEffect), new MagicResistBoonEffect(boon4.displayEffects, 5));
		boon4.name = TextManager.getTextManager().GetText("GodBoon_Binlor_StoneFist_Name");
		boon4.description = TextManager.getTextManager().GetText("GodBoon_Binlor_StoneFist_Description");
		boon4.used = false;
		boon4.repeatable = false;
		boons.Add(boon4);
		boon5.spriteNumber = 75785;
		boon5.cost = 10;
		boon5.boonEventType = typeof(BoonStoneHeartEvent);
		boon5.displayEffects = new BoonEffectManager();
		boon5.displayEffects.AddEffectInstance(typeof(WallWipeBoonEffect), new WallWipeBoonEffect(boon5.displayEffects, 15));
		boon5.displayEffects.AddEffect(typeof(StoneHeartBoonEffect));
		boon5.displayEffects.AddEffectInstance(typeof(MagicResistBoonEffect), new MagicResistBoonEffect(boon5.displayEffects, 3));
		boon5.name = TextManager.getTextManager().GetText("GodBoon_Binlor_StoneHeart_Name");
		boon5.description = TextManager.getTextManager().GetText("GodBoon_Binlor_StoneHeart_Description");
		boon5.used = false;
		// Repeatable at a fixed cost of 10, since costIncrease stays zero.
		boon5.repeatable = true;
		boons.Add(boon5);
		worshipBoon.cost = 0;
		// Null replaces the WorshipGodEvent type set by GodBase's constructor.
		worshipBoon.boonEventType = null;
		worshipBoon.displayEffects = new BoonEffectManager();
		worshipBoon.displayEffects.AddEffect(typeof(KnockBackGlyphBoonEffect));
		worshipBoon.displayEffects.AddEffectInstance(typeof(GodWorshipBoonEffect), new GodWorshipBoonEffect(worshipBoon.displayEffects, 52230));
		worshipBoon.name = TextManager.getTextManager().GetText("God_Worship");
		worshipBoon.description = TextManager.getTextManager().GetText("GodWorship_Binlor");
		worshipBoon.used = false;
		worshipBoon.repeatable = false;
	}

	public override void InvokePunishment()
	{
		punishMessage = TextManager.getTextManager().GetText("GodPunish_Binlor");
		base.InvokePunishment();
		// New effect instances built with 50 and the player's MaxResistance are passed to
		// RemoveEffectInstance, once for physical and once for magic resistance. This runs after
		// the base punishment events are queued.
		PhysicalResistEffect effect = new PhysicalResistEffect(GameManager.player.Effects, 50f, GameManager.player.MaxResistance);
		GameManager.player.Effects.RemoveEffectInstance(typeof(PhysicalResistEffect), effect);
		MagicResistEffect effect2 = new MagicResistEffect(GameManager.player.Effects, 50f, GameManager.player.MaxResistance);
		GameManager.player.Effects.RemoveEffectInstance(typeof(MagicResistEffect), effect2);
	}
}
