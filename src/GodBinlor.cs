using UnityEngine;

/// <summary>
/// Stone god whose boons turn revealed walls into resistances and stone effects.
/// </summary>
public class GodBinlor : GodBase
{
	public GodBinlor()
		: base(TextManager.getTextManager().GetText("GodName_Binlor"), TextManager.getTextManager().GetText("GodDesc_Binlor"), typeof(BinlorHandler))
	{
		// Default structs; each field that matters is set below before the boon is added.
		BoonInfo item = default(BoonInfo);
		BoonInfo item2 = default(BoonInfo);
		BoonInfo item3 = default(BoonInfo);
		BoonInfo item4 = default(BoonInfo);
		BoonInfo item5 = default(BoonInfo);
		spriteNumber = 16386;
		portraitNum = 18433;
		altarPanelBackgroundSpriteNumber = 69633;
		glowColor = new Color(0.5f, 0.5f, 0.5f, 1f);
		punishCodex = TextManager.getTextManager().GetText("GodPunishCodex_Binlor");
		item.spriteNumber = 75781;
		item.cost = 35;
		item.boonEventType = typeof(BoonStoneSoupEvent);
		item.displayEffects = new BoonEffectManager();
		item.displayEffects.AddEffect(typeof(WallBlastGlyphBoonEffect));
		item.name = TextManager.getTextManager().GetText("GodBoon_Binlor_StoneSoup_Name");
		item.description = TextManager.getTextManager().GetText("GodBoon_Binlor_StoneSoup_Description");
		item.used = false;
		boons.Add(item);
		item2.spriteNumber = 75782;
		item2.cost = 15;
		// Repeatable with no costIncrease, so its price stays at 15 every time.
		item2.boonEventType = typeof(BoonStoneSkinEvent);
		item2.displayEffects = new BoonEffectManager();
		// Wipes 3 walls, matching the 3-wall check in CanChoose.
		item2.displayEffects.AddEffectInstance(typeof(WallWipeBoonEffect), new WallWipeBoonEffect(item2.displayEffects, 3));
		item2.displayEffects.AddEffect(typeof(StoneSkinBoonEffect));
		item2.displayEffects.AddEffectInstance(typeof(MagicResistBoonEffect), new MagicResistBoonEffect(item2.displayEffects, 3));
		item2.name = TextManager.getTextManager().GetText("GodBoon_Binlor_StoneSkin_Name");
		item2.description = TextManager.getTextManager().GetText("GodBoon_Binlor_StoneSkin_Description");
		item2.used = false;
		item2.repeatable = true;
		boons.Add(item2);
		item3.spriteNumber = 75783;
		item3.cost = 25;
		item3.boonEventType = typeof(BoonStoneFormEvent);
		item3.displayEffects = new BoonEffectManager();
		// Needs 10 revealed walls and can be taken once.
		item3.displayEffects.AddEffectInstance(typeof(WallWipeBoonEffect), new WallWipeBoonEffect(item3.displayEffects, 10));
		item3.displayEffects.AddEffect(typeof(StoneformDamageBoonEffect));
		item3.displayEffects.AddEffectInstance(typeof(MagicResistBoonEffect), new MagicResistBoonEffect(item3.displayEffects, 5));
		item3.name = TextManager.getTextManager().GetText("GodBoon_Binlor_StoneForm_Name");
		item3.description = TextManager.getTextManager().GetText("GodBoon_Binlor_StoneForm_Description");
		item3.used = false;
		item3.repeatable = false;
		boons.Add(item3);
		item4.spriteNumber = 75784;
		item4.cost = 40;
		item4.boonEventType = typeof(BoonStoneFistEvent);
		item4.displayEffects = new BoonEffectManager();
		// Needs 20 revealed walls, the highest threshold.
		item4.displayEffects.AddEffectInstance(typeof(WallWipeBoonEffect), new WallWipeBoonEffect(item4.displayEffects, 20));
		item4.displayEffects.AddEffect(typeof(StoneFistBoonEffect));
		item4.displayEffects.AddEffectInstance(typeof(MagicResistBoonEffect), new MagicResistBoonEffect(item4.displayEffects, 5));
		item4.name = TextManager.getTextManager().GetText("GodBoon_Binlor_StoneFist_Name");
		item4.description = TextManager.getTextManager().GetText("GodBoon_Binlor_StoneFist_Description");
		item4.used = false;
		item4.repeatable = false;
		boons.Add(item4);
		item5.spriteNumber = 75785;
		item5.cost = 10;
		// Repeatable at a flat cost of 10 and needs 15 walls.
		item5.boonEventType = typeof(BoonStoneHeartEvent);
		item5.displayEffects = new BoonEffectManager();
		item5.displayEffects.AddEffectInstance(typeof(WallWipeBoonEffect), new WallWipeBoonEffect(item5.displayEffects, 15));
		item5.displayEffects.AddEffect(typeof(StoneHeartBoonEffect));
		item5.displayEffects.AddEffectInstance(typeof(MagicResistBoonEffect), new MagicResistBoonEffect(item5.displayEffects, 3));
		item5.name = TextManager.getTextManager().GetText("GodBoon_Binlor_StoneHeart_Name");
		item5.description = TextManager.getTextManager().GetText("GodBoon_Binlor_StoneHeart_Description");
		item5.used = false;
		item5.repeatable = true;
		boons.Add(item5);
		worshipBoon.cost = 0;
		// This overwrites the base default of WorshipGodEvent.
		worshipBoon.boonEventType = null;
		worshipBoon.displayEffects = new BoonEffectManager();
		worshipBoon.displayEffects.AddEffect(typeof(KnockBackGlyphBoonEffect));
		worshipBoon.displayEffects.AddEffectInstance(typeof(GodWorshipBoonEffect), new GodWorshipBoonEffect(worshipBoon.displayEffects, 52230));
		worshipBoon.name = TextManager.getTextManager().GetText("God_Worship");
		worshipBoon.description = TextManager.getTextManager().GetText("GodWorship_Binlor");
		worshipBoon.used = false;
		worshipBoon.repeatable = false;
	}

	/// <summary>
	/// The message must be set before the base call, which speaks punishMessage.
	/// </summary>
	public override void InvokePunishment()
	{
		punishMessage = TextManager.getTextManager().GetText("GodPunish_Binlor");
		base.InvokePunishment();
		// Passes 50-point instances to RemoveEffectInstance for both physical and magic
		// resistance.
		PhysicalResistEffect effect = new PhysicalResistEffect(GameManager.player.Effects, 50f, GameManager.player.MaxResistance);
		GameManager.player.Effects.RemoveEffectInstance(typeof(PhysicalResistEffect), effect);
		MagicResistEffect effect2 = new MagicResistEffect(GameManager.player.Effects, 50f, GameManager.player.MaxResistance);
		GameManager.player.Effects.RemoveEffectInstance(typeof(MagicResistEffect), effect2);
	}
}
