/*
 * Declares the GameEvent subclasses that the game passes around as messages. Each class is a plain
 * data holder: its constructor copies its arguments into public fields, and many constructors also
 * set the inherited storeEvent flag to false. The groups cover save and score flow, sub-dungeon
 * encounters (carrying a QuestTrigger, EnemyBase or InventoryItem), sound effects that each carry
 * a delay, music track control, stats, and login, settings and scene switching. Beyond field
 * setup, the only work done here is choosing defaults in overloads, picking random volumes for two
 * sound events, stripping spaces and looking up a run guid in SaveStatEvent, and building
 * descriptive ToString text.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

#region Game Events
/// <summary>
/// Save-flow event carrying a profile name and the integer orderStamp. Its constructor leaves
/// storeEvent at the value GameEvent gives it, unlike the one-shot sub-dungeon events further down.
/// </summary>
public class SaveKingdomOutOfOrderEvent : GameEvent {
	public string profileName; // add profile name
	public int orderStamp; // where we failed in the process
	public SaveKingdomOutOfOrderEvent(string _profileName, int _orderStamp) {
		profileName = _profileName;
		orderStamp = _orderStamp;
	}
}
/// <summary>
/// Both values are stored exactly as passed. There is no sign or range check, so goldLoss can be
/// zero or negative if the caller computed it that way.
/// </summary>
public class SaveRunRestartEvent : GameEvent {
	public string profileName; // add profile name
	public int goldLoss; // amount of money lost by restarting
	public SaveRunRestartEvent(string _profileName, int _goldLoss) {
		profileName = _profileName;
		goldLoss = _goldLoss;
	}
}
public class SetIgnoreSaveFailEvent : GameEvent {
	public bool ignore;
	public SetIgnoreSaveFailEvent(bool _ignore) {
		ignore = _ignore;
		storeEvent = false; // this is a one time execution...
	}
}
public class LeaveScoreScreenEvent : GameEvent {
	public LeaveScoreScreenEvent() {
	}
	/// <summary>
	/// Appends a space and a fixed farewell text to the base description, since the event has no
	/// fields to report.
	/// </summary>
	public override string ToString() {
		return base.ToString() + " " + "Bye bye score screen ";
	}
}
/// <summary>
/// Stores the TextMeshBase and the amount as passed. Neither is checked, so a null text mesh or a
/// zero or negative increase reaches readers unchanged.
/// </summary>
public class UIIncreaseGoldTextValue : GameEvent {
	public int increase; // Increase the value by this amount
	public TextMeshBase textMesh;
	public UIIncreaseGoldTextValue(TextMeshBase _textMesh, int _increase) {
		textMesh = _textMesh;
		increase = _increase;
	}
	public override string ToString() {
		return base.ToString() + " " + "increase the gold amount by ";
	}
}
#region Sub Dungeon Events
/// <summary>
/// One of several sub-dungeon events with no payload: only the type carries the message, and
/// storeEvent keeps its inherited value.
/// </summary>
public class BloodFountainConfirmEvent : GameEvent {
	// Reset the fountain
	public BloodFountainConfirmEvent() {
	}
}
/// <summary>
/// Most sub-dungeon events in this region carry one payload, either a QuestTrigger item or an
/// EnemyBase actor, keep it as passed, and clear storeEvent.
/// </summary>
public class BloodFountainEvent : GameEvent {
	public QuestTrigger item;
	public BloodFountainEvent(QuestTrigger _item) {
		item = _item;
		storeEvent = false; // this is a one time execution...
	}
}
public class BloodFountainEvent02 : GameEvent {
	// Reset the fountain
	public BloodFountainEvent02() {
	}
}
public class DesertDragonLockCurseEvent : GameEvent {
	// the dragon talks and selects subquests for us...
	public DesertDragonLockCurseEvent() {
	}
}
public class DesertDragonSpawnPlantsEvent : GameEvent {
	// the dragon talks and selects subquests for us...
	public DesertDragonSpawnPlantsEvent() {
	}
}
public class BankSubDungeonEvent : GameEvent {
	public EnemyBase actor;
	public BankSubDungeonEvent(EnemyBase _actor) {
		actor = _actor;
		storeEvent = false; // this is a one time execution...
	}
}
public class GraveStoneReadEvent01 : GameEvent {
	public QuestTrigger item;
	public GraveStoneReadEvent01(QuestTrigger _item) {
		item = _item;
		storeEvent = false; // this is a one time execution...
	}
}
public class GraveStoneReadEvent02 : GameEvent {
	public QuestTrigger item;
	public GraveStoneReadEvent02(QuestTrigger _item) {
		item = _item;
		storeEvent = false; // this is a one time execution...
	}
}
/// <summary>
/// Arena variant with no payload. HitBallSubDungeonEvent below carries the actor instead; both
/// clear storeEvent.
/// </summary>
public class HitBallArenaEvent : GameEvent {
	public HitBallArenaEvent() {
		storeEvent = false; // this is a one time execution...
	}
}
public class HitBallSubDungeonEvent : GameEvent {
	public EnemyBase actor;
	public HitBallSubDungeonEvent(EnemyBase _actor) {
		actor = _actor;
		storeEvent = false; // this is a one time execution...
	}
}
public class MonsterShopBuyEvent : GameEvent {
	// Open up monster shop UI for purchasing item
	public MonsterShopBuyEvent() {
		storeEvent = false; // this is a one time execution...
	}
}
public class MonsterShopSubDungeonEvent : GameEvent {
	public QuestTrigger item;
	public MonsterShopSubDungeonEvent(QuestTrigger _item) {
		item = _item;
		storeEvent = false; // this is a one time execution...
	}
}
public class PenMageSubDungeonEvent : GameEvent {
	public EnemyBase actor;
	public PenMageSubDungeonEvent(EnemyBase _actor) {
		actor = _actor;
		storeEvent = false; // this is a one time execution...
	}
}
public class SeaWarriorReactEvent : GameEvent {
	public EnemyBase actor;
	public SeaWarriorReactEvent(EnemyBase _actor) {
		actor = _actor;
		storeEvent = false; // this is a one time execution...
	}
}
public class SolitudeSubDungeonEvent : GameEvent {
	public EnemyBase actor;
	public SolitudeSubDungeonEvent(EnemyBase _actor) {
		actor = _actor;
		storeEvent = false; // this is a one time execution...
	}
}
/// <summary>
/// The accept and death events carry no payload. SpiderTempleEvent below is the one in this trio
/// that holds a QuestTrigger.
/// </summary>
public class SpiderTempleAcceptEvent : GameEvent {
	public SpiderTempleAcceptEvent() {
		storeEvent = false; // this is a one time execution...
	}
}
public class SpiderTempleDeathEvent : GameEvent {
	public SpiderTempleDeathEvent() {
		storeEvent = false; // this is a one time execution...
	}
}
public class SpiderTempleEvent : GameEvent {
	public QuestTrigger item;
	public SpiderTempleEvent(QuestTrigger _item) {
		item = _item;
		storeEvent = false; // this is a one time execution...
	}
}
/// <summary>
/// The three Splosion events share one shape: each holds the EnemyBase actor passed in and clears
/// storeEvent, so only the type tells them apart.
/// </summary>
public class SplosionAfterEvent : GameEvent {
	public EnemyBase actor;
	public SplosionAfterEvent(EnemyBase _actor) {
		actor = _actor;
		storeEvent = false; // this is a one time execution...
	}
}
public class SplosionEvent : GameEvent {
	public EnemyBase actor;
	public SplosionEvent(EnemyBase _actor) {
		actor = _actor;
		storeEvent = false; // this is a one time execution...
	}
}
public class SplosionSubEvent : GameEvent {
	public EnemyBase actor;
	public SplosionSubEvent(EnemyBase _actor) {
		actor = _actor;
		storeEvent = false; // this is a one time execution...
	}
}
public class VenusEvent : GameEvent {
	public EnemyBase actor;
	public VenusEvent(EnemyBase _actor) {
		actor = _actor;
		storeEvent = false; // this is a one time execution...
	}
}
public class VenusFillerEvent : GameEvent {
	public QuestTrigger item;
	public VenusFillerEvent(QuestTrigger _item) {
		item = _item;
		storeEvent = false; // this is a one time execution...
	}
}
/// <summary>
/// The only event in this region whose payload is an InventoryItem rather than a QuestTrigger or an
/// EnemyBase.
/// </summary>
public class WizardExeConvertEvent : GameEvent {
	public InventoryItem item;
	public WizardExeConvertEvent(InventoryItem _item) {
		item = _item;
		storeEvent = false; // this is a one time execution...
	}
}
public class WizardExeEvent : GameEvent {
	public EnemyBase actor;
	public WizardExeEvent(EnemyBase _actor) {
		actor = _actor;
		storeEvent = false; // this is a one time execution...
	}
}
public class WizardExeScanEvent : GameEvent {
	public EnemyBase actor;
	public WizardExeScanEvent(EnemyBase _actor) {
		actor = _actor;
		storeEvent = false; // this is a one time execution...
	}
}
/// <summary>
/// Unlike ExplodingSignEvent just below, this confirm event keeps its inherited storeEvent value,
/// because its constructor only copies the QuestTrigger.
/// </summary>
public class ExplodingSignConfirmEvent : GameEvent {
	public QuestTrigger item;
	public ExplodingSignConfirmEvent(QuestTrigger _item) {
		item = _item;
	}
}
public class ExplodingSignEvent : GameEvent {
	public QuestTrigger item;
	public ExplodingSignEvent(QuestTrigger _item) {
		item = _item;
		storeEvent = false; // this is a one time execution...
	}
}
public class GoatGodEvent : GameEvent {
	public QuestTrigger item;
	public GoatGodEvent(QuestTrigger _item) {
		item = _item;
		storeEvent = false; // this is a one time execution...
	}
}
public class KnowledgeGroveEvent : GameEvent {
	public EnemyBase actor;
	public KnowledgeGroveEvent(EnemyBase _actor) {
		actor = _actor;
		storeEvent = false; // this is a one time execution...
	}
}
public class SorcererSubDungeonEvent : GameEvent {
	public EnemyBase actor;
	public SorcererSubDungeonEvent(EnemyBase _actor) {
		actor = _actor;
		storeEvent = false; // this is a one time execution...
	}
}
/// <summary>
/// Same EnemyBase payload as SorcererSubDungeonEvent; only the type tells the two apart.
/// </summary>
public class SorcererSubDungeonRefuseEvent : GameEvent {
	public EnemyBase actor;
	public SorcererSubDungeonRefuseEvent(EnemyBase _actor) {
		actor = _actor;
		storeEvent = false; // this is a one time execution...
	}
}
public class YingYangLockInEvent : GameEvent {
	public QuestTrigger item;
	public YingYangLockInEvent(QuestTrigger _item) {
		item = _item;
		storeEvent = false; // this is a one time execution...
	}
}
/// <summary>
/// Wraps a value of the nested ItemDrawerPanel.TutorialState type. The parameter _newState lands in
/// the field state, and storeEvent is left untouched.
/// </summary>
public class SetItemDrawerTutorialStateEvent : GameEvent {
	public ItemDrawerPanel.TutorialState state;
	public SetItemDrawerTutorialStateEvent(ItemDrawerPanel.TutorialState _newState) {
		state = _newState;
	}
}
#endregion
#endregion

#region Sound Events
/// <summary>
/// Every sound event below clears storeEvent and stores a float delay as given. None of them clamps
/// the delay, so zero or negative values reach the reader unchanged.
/// </summary>
public class AudioBloodpowerEvent : GameEvent {
	public float delay;
	public AudioBloodpowerEvent (float _delay) {
		delay = _delay;
		storeEvent=false;
	}
}
public class AudioBossKillEvent : GameEvent {
	public float delay;
	public AudioBossKillEvent (float _delay) {
		delay = _delay;
		storeEvent=false;
	}
}
public class AudioBuffEvent : GameEvent {
	public float delay;
	public AudioBuffEvent (float _delay) {
		delay = _delay;
		storeEvent=false;
	}
}
public class AudioBuildingEvent : GameEvent {
	public float delay;
	public AudioBuildingEvent (float _delay) {
		delay = _delay;
		storeEvent=false;
	}
}
/// <summary>
/// Two overloads: the one-argument form picks its own volume, while the two-argument form takes the
/// caller's value.
/// </summary>
public class AudioClickEvent : GameEvent {
	public float delay;
	public float volume;
	public AudioClickEvent (float _delay) {
		delay = _delay;
		// Random resolves to UnityEngine.Random, because only System.Collections.Generic and
		// System.Linq are imported, not System. Its float Range returns a value from 0.65 to 0.9
		// inclusive, so two clicks built back to back usually carry slightly different volumes.
		volume = Random.Range(0.65f, 0.9f);
		storeEvent=false;
	}
	/// <summary>
	/// Fixed-volume overload. The value is stored unclamped, so values outside 0.65 to 0.9, or
	/// above 1, are passed through as given.
	/// </summary>
	public AudioClickEvent (float _delay, float _volume) {
		delay = _delay;
		volume = _volume;
		storeEvent=false;
	}
}
public class AudioConvertFullEvent : GameEvent {
	public float delay;
	public AudioConvertFullEvent (float _delay) {
		delay = _delay;
		storeEvent=false;
	}
}

public class AudioConvertItemEvent : GameEvent {
	public float delay;
	public AudioConvertItemEvent (float _delay) {
		delay = _delay;
		storeEvent=false;
	}
}

/// <summary>
/// Like the other onPlayer events (DeathProtectOff, DeathProtectOn, Lifesteal, Manaburn, Poison,
/// Weaken), this records only a bool for the side affected. The class stores the flag and never
/// reads it.
/// </summary>
public class AudioCorrosionEvent : GameEvent {
	public float delay;
	public bool onPlayer;
	public AudioCorrosionEvent (float _delay, bool _onPlayer) {
		delay = _delay;
		onPlayer = _onPlayer;
		storeEvent=false;
	}
}

public class AudioCursedEvent : GameEvent {
	public float delay;
	public AudioCursedEvent (float _delay) {
		delay = _delay;
		storeEvent=false;
	}
}

public class AudioDeathProtectEvent : GameEvent {
	public float delay;
	public AudioDeathProtectEvent (float _delay) {
		delay = _delay;
		storeEvent=false;
	}
}
public class AudioDeathProtectOff : GameEvent {
	public float delay;
	public bool onPlayer;
	public AudioDeathProtectOff (float _delay, bool _onPlayer) {
		delay = _delay;
		onPlayer = _onPlayer;
		storeEvent=false;
	}
}
public class AudioDeathProtectOn : GameEvent {
	public float delay;
	public bool onPlayer;
	public AudioDeathProtectOn (float _delay, bool _onPlayer) {
		delay = _delay;
		onPlayer = _onPlayer;
		storeEvent=false;
	}
}
public class AudioDebuffEvent : GameEvent {
	public float delay;
	public AudioDebuffEvent (float _delay) {
		delay = _delay;
		storeEvent=false;
	}
}

public class AudioDodgeEvent : GameEvent {
	public float delay;
	public AudioDodgeEvent (float _delay) {
		delay = _delay;
		storeEvent=false;
	}
}

/// <summary>
/// Hit sounds carry an int strength alongside the delay, and strength has no range check here.
/// </summary>
public class AudioEnemyHitEvent : GameEvent {
	public float delay;
	public float volume;
	public int strength;
	public AudioEnemyHitEvent (float _delay, int _strength) {
		delay = _delay;
		strength = _strength;
		// The two-argument form fixes volume at 1, so new AudioEnemyHitEvent(0, 2) carries the
		// same values as new AudioEnemyHitEvent(0, 2, 1).
		volume = 1;
		storeEvent=false;
	}
	public AudioEnemyHitEvent (float _delay, int _strength, float _volume) {
		delay = _delay;
		strength = _strength;
		volume = _volume;
		storeEvent=false;
	}
}

public class AudioFallEvent : GameEvent {
	public float delay;
	public AudioFallEvent (float _delay) {
		delay = _delay;
		storeEvent=false;
	}
}

public class AudioFireballEndLoopEvent : GameEvent {
	public float delay;
	public AudioFireballEndLoopEvent (float _delay) {
		delay = _delay;
		storeEvent=false;
	}
}

public class AudioFireballHitEvent : GameEvent {
	public float delay;
	public AudioFireballHitEvent (float _delay) {
		delay = _delay;
		storeEvent=false;
	}
}

public class AudioFireballStartEvent : GameEvent {
	public float delay;
	public AudioFireballStartEvent (float _delay) {
		delay = _delay;
		storeEvent=false;
	}
}

public class AudioFirstStrikeCastEvent : GameEvent {
	public float delay;
	public AudioFirstStrikeCastEvent (float _delay) {
		delay = _delay;
		storeEvent=false;
	}
}

public class AudioGoldPickupEvent : GameEvent {
	public float delay;
	public AudioGoldPickupEvent (float _delay) {
		delay = _delay;
		storeEvent=false;
	}
}

public class AudioHealCastEvent : GameEvent {
	public float delay;
	public AudioHealCastEvent (float _delay) {
		delay = _delay;
		storeEvent=false;
	}
}
public class AudioItemChargeEvent : GameEvent {
	public float delay;
	public AudioItemChargeEvent (float _delay) {
		delay = _delay;
		storeEvent=false;
	}
}
public class AudioItemUnableToUseEvent : GameEvent {
	public float delay;
	public AudioItemUnableToUseEvent (float _delay) {
		delay = _delay;
		storeEvent=false;
	}
}

public class AudioKnockBackCancelEvent : GameEvent {
	public float delay;
	public AudioKnockBackCancelEvent (float _delay) {
		delay = _delay;
		storeEvent=false;
	}
}
public class AudioKnockBackEvent : GameEvent {
	public float delay;
	public AudioKnockBackEvent (float _delay) {
		delay = _delay;
		storeEvent=false;
	}
}
/// <summary>
/// hitTwice is only stored here; this class does nothing with it.
/// </summary>
public class AudioKnockBackHitEvent : GameEvent {
	public float delay;
	public bool hitTwice;
	public AudioKnockBackHitEvent (float _delay, bool _hitTwice) {
		delay = _delay;
		hitTwice = _hitTwice;
		storeEvent=false;
	}
}
public class AudioKnockBackLoadEvent : GameEvent {
	public float delay;
	public AudioKnockBackLoadEvent (float _delay) {
		delay = _delay;
		storeEvent=false;
	}
}

public class AudioLemmisiCastEvent : GameEvent {
	public float delay;
	public AudioLemmisiCastEvent (float _delay) {
		delay = _delay;
		storeEvent=false;
	}
}
public class AudioLevelUpEvent : GameEvent {
	public float delay;
	public AudioLevelUpEvent (float _delay) {
		delay = _delay;
		storeEvent=false;
	}
}
public class AudioLifestealEvent : GameEvent {
	public float delay;
	public bool onPlayer;
	public AudioLifestealEvent (float _delay, bool _onPlayer) {
		delay = _delay;
		onPlayer = _onPlayer;
		storeEvent=false;
	}
}
public class AudioListLevelUpEvent : GameEvent {
	public float delay;
	public AudioListLevelUpEvent (float _delay) {
		delay = _delay;
		storeEvent=false;
	}
}
public class AudioManaburnEvent : GameEvent {
	public float delay;
	public bool onPlayer;
	public AudioManaburnEvent (float _delay, bool _onPlayer) {
		delay = _delay;
		onPlayer = _onPlayer;
		storeEvent=false;
	}
}
public class AudioMightCastEvent : GameEvent {
	public float delay;
	public AudioMightCastEvent (float _delay) {
		delay = _delay;
		storeEvent=false;
	}
}
public class AudioPaperClickEvent : GameEvent {
	public float delay;
	/// <summary>
	/// The optional parameter lets callers write new AudioPaperClickEvent() for a zero delay. The
	/// default 0f is compiled into each call site.
	/// </summary>
	public AudioPaperClickEvent (float _delay = 0f) {
		delay = _delay;
		storeEvent=false;
	}
}
public class AudioPaperShuffleEvent : GameEvent {
	public float delay;
	public float volume;
	public AudioPaperShuffleEvent (float _delay) {
		delay = _delay;
		// Same volume rule as AudioClickEvent: a random value from 0.65 to 0.9, unless the
		// two-argument overload supplies one.
		volume = Random.Range(0.65f, 0.9f);
		storeEvent=false;
	}
	public AudioPaperShuffleEvent (float _delay, float _volume) {
		delay = _delay;
		volume = _volume;
		storeEvent=false;
	}
}
public class AudioPetrifyCancelEvent : GameEvent {
	public float delay;
	public AudioPetrifyCancelEvent (float _delay) {
		delay = _delay;
		storeEvent=false;
	}
}
public class AudioPetrifyLoadEvent : GameEvent {
	public float delay;
	public AudioPetrifyLoadEvent (float _delay) {
		delay = _delay;
		storeEvent=false;
	}
}
public class AudioPickupEvent : GameEvent {
	public float delay;
	public AudioPickupEvent (float _delay) {
		delay = _delay;
		storeEvent=false;
	}
}
public class AudioPickupItemEvent : GameEvent {
	public float delay;
	public bool magical;
	public bool stacking;
	/// <summary>
	/// magical and stacking are independent flags, so all four combinations can be built. They are
	/// stored without any check that they fit together.
	/// </summary>
	public AudioPickupItemEvent (float _delay, bool _magical, bool _stacking) {
		delay = _delay;
		magical = _magical;
		stacking = _stacking;
		storeEvent=false;
	}
}
public class AudioPietyGainEvent : GameEvent {
	public float delay;
	public AudioPietyGainEvent (float _delay) {
		delay = _delay;
		storeEvent=false;
	}
}
/// <summary>
/// spend is an extra flag beside delay and is stored as given.
/// </summary>
public class AudioPietyLossEvent : GameEvent {
	public float delay;
	public bool spend;
	public AudioPietyLossEvent (float _delay, bool _spend) {
		delay = _delay;
		spend = _spend;
		storeEvent=false;
	}
}

public class AudioPlayerHitEvent : GameEvent {
	public float delay;
	public float volume;
	public int strength;
	public AudioPlayerHitEvent (float _delay, int _strength) {
		delay = _delay;
		strength = _strength;
		// Mirrors AudioEnemyHitEvent: the two-argument overload sets volume to 1, and the
		// three-argument one takes it from the caller.
		volume = 1;
		storeEvent=false;
	}
	public AudioPlayerHitEvent (float _delay, int _strength, float _volume) {
		delay = _delay;
		strength = _strength;
		volume = _volume;
		storeEvent=false;
	}
}
public class AudioPoisonCancelEvent : GameEvent {
	public float delay;
	public AudioPoisonCancelEvent (float _delay) {
		delay = _delay;
		storeEvent=false;
	}
}
public class AudioPoisonCastEvent : GameEvent {
	public float delay;
	public AudioPoisonCastEvent (float _delay) {
		delay = _delay;
		storeEvent=false;
	}
}
public class AudioPoisonEvent : GameEvent {
	public float delay;
	public bool onPlayer;
	public AudioPoisonEvent (float _delay, bool _onPlayer) {
		delay = _delay;
		onPlayer = _onPlayer;
		storeEvent=false;
	}
}
public class AudioPoisonLoadEvent : GameEvent {
	public float delay;
	public AudioPoisonLoadEvent (float _delay) {
		delay = _delay;
		storeEvent=false;
	}
}
public class AudioPotionQuaffEvent : GameEvent {
	public float delay;
	public AudioPotionQuaffEvent (float _delay) {
		delay = _delay;
		storeEvent=false;
	}
}
public class AudioSealCancelEvent : GameEvent {
	public float delay;
	public AudioSealCancelEvent (float _delay) {
		delay = _delay;
		storeEvent=false;
	}
}
public class AudioSealCastEvent : GameEvent {
	public float delay;
	public AudioSealCastEvent (float _delay) {
		delay = _delay;
		storeEvent=false;
	}
}
public class AudioSealLoadEvent : GameEvent {
	public float delay;
	public AudioSealLoadEvent (float _delay) {
		delay = _delay;
		storeEvent=false;
	}
}

public class AudioSecretEvent : GameEvent {
	public float delay;
	public AudioSecretEvent (float _delay) {
		delay = _delay;
		storeEvent=false;
	}
}

public class AudioSliceEvent : GameEvent {
	public float delay;
	public AudioSliceEvent (float _delay) {
		delay = _delay;
		storeEvent=false;
	}
}

public class AudioSpellFailEvent : GameEvent {
	public float delay;
	public AudioSpellFailEvent (float _delay) {
		delay = _delay;
		storeEvent=false;
	}
}

public class AudioStampEvent : GameEvent {
	public float delay;
	public AudioStampEvent (float _delay) {
		delay = _delay;
		storeEvent=false;
	}
}
public class AudioSummonCastEvent : GameEvent {
	public float delay;
	public AudioSummonCastEvent (float _delay) {
		delay = _delay;
		storeEvent=false;
	}
}
public class AudioTeleportCancelEvent : GameEvent {
	public float delay;
	public AudioTeleportCancelEvent (float _delay) {
		delay = _delay;
		storeEvent=false;
	}
}
public class AudioTeleportCastEvent : GameEvent {
	public float delay;
	public AudioTeleportCastEvent (float _delay) {
		delay = _delay;
		storeEvent=false;
	}
}
public class AudioTeleportLoadEvent : GameEvent {
	public float delay;
	public AudioTeleportLoadEvent (float _delay) {
		delay = _delay;
		storeEvent=false;
	}
}
public class AudioWallBreakCancelEvent : GameEvent {
	public float delay;
	public AudioWallBreakCancelEvent (float _delay) {
		delay = _delay;
		storeEvent=false;
	}
}
public class AudioWallBreakEvent : GameEvent {
	public float delay;
	public bool useBoth;
	/// <summary>
	/// useBoth is the only extra field and is copied as given.
	/// </summary>
	public AudioWallBreakEvent (float _delay, bool _useBoth) {
		delay = _delay;
		useBoth = _useBoth;
		storeEvent=false;
	}
}
public class AudioWallBreakLoadEvent : GameEvent {
	public float delay;
	public AudioWallBreakLoadEvent (float _delay) {
		delay = _delay;
		storeEvent=false;
	}
}
public class AudioWeakenEvent : GameEvent {
	public float delay;
	public bool onPlayer;
	public AudioWeakenEvent (float _delay, bool _onPlayer) {
		delay = _delay;
		onPlayer = _onPlayer;
		storeEvent=false;
	}
}
#endregion

#region Music Events
/// <summary>
/// The one event in the music region that clears storeEvent; both of its overloads do so.
/// </summary>
public class EffectsVolumeSetEvent : GameEvent {
	public float volume;
	public bool playConfirmation;
	public EffectsVolumeSetEvent(float _volume) {
		volume = _volume;
		// The one-argument overload defaults playConfirmation to false, so a confirmation is
		// requested only when a caller passes true.
		playConfirmation = false;
		storeEvent = false; // one-time call, should not be saved
	}
	public EffectsVolumeSetEvent(float _volume, bool _playConfirmation) {
		volume = _volume;
		playConfirmation = _playConfirmation;
		storeEvent = false; // one-time call, should not be saved
	}
}
/// <summary>
/// fadeSeconds defaults to 0 when the parameterless constructor is used. Neither overload enforces
/// a lower bound.
/// </summary>
public class MusicDestroyTracksEvent : GameEvent {
	public float fadeSeconds;
	public MusicDestroyTracksEvent() {
		fadeSeconds = 0;
	}
	public MusicDestroyTracksEvent(float _fadeSeconds) {
		fadeSeconds = _fadeSeconds;
	}
}
/// <summary>
/// Stores the caller's list reference, so adding to or clearing that list afterwards changes what
/// the event carries. The same holds for MusicLoadTracksEvent and MusicSwitchTracksAtEndEvent.
/// </summary>
public class MusicDynamicallyLoadTracksEvent : GameEvent {
	public List<string> trackList;
	public MusicDynamicallyLoadTracksEvent(List<string> _trackList) {
		trackList = _trackList;
	}
}
/// <summary>
/// Intro and loop tracks are always held as lists, whichever overload builds the event.
/// </summary>
public class MusicIntroLoopThemeEvent : GameEvent {
	public List<string> introTrack;
	public List<string> loopTrack;
	public float crossFadeTime;
	public float destVolume;
	public MusicIntroLoopThemeEvent(string _introTrack, string _loopTrack, float _crossFadeTime) {
		// Single names are wrapped in one-element lists. For example, new
		// MusicIntroLoopThemeEvent("a", "b", 2f) yields introTrack [a], loopTrack [b],
		// crossFadeTime 2 and destVolume 1.
		introTrack = new List<string>(){_introTrack};
		loopTrack = new List<string>(){_loopTrack};
		crossFadeTime = _crossFadeTime;
		destVolume = 1;
	}
	/// <summary>
	/// Keeps the caller's lists as they are, including null or empty ones, and fixes destVolume at
	/// 1. Only the four-argument string overload lets the caller choose the volume; there is no
	/// list overload that takes one.
	/// </summary>
	public MusicIntroLoopThemeEvent(List<string> _introTrack, List<string> _loopTrack, float _crossFadeTime) {
		introTrack = _introTrack;
		loopTrack = _loopTrack;
		crossFadeTime = _crossFadeTime;
		destVolume = 1;
	}
	public MusicIntroLoopThemeEvent(string _introTrack, string _loopTrack, float _crossFadeTime, float _destVolume) {
		introTrack = new List<string>(){_introTrack};
		loopTrack = new List<string>(){_loopTrack};
		crossFadeTime = _crossFadeTime;
		destVolume = _destVolume;
	}
}
/// <summary>
/// This event carries no data, so the type alone is the message; MusicReturnToProfilesEvent below
/// works the same way.
/// </summary>
public class MusicKingdomCheckEvent : GameEvent {
	public MusicKingdomCheckEvent() {
	}
}
public class MusicLoadTracksEvent : GameEvent {
	public List<string> trackList;
	public MusicLoadTracksEvent(List<string> _trackList) {
		trackList = _trackList;
	}
}
/// <summary>
/// The constructor's argument order (index, startVolume, fadeout) differs from the field
/// declaration order. Fields are assigned by name, so callers must follow the parameter order.
/// </summary>
public class MusicPlayTrackOnceEvent : GameEvent {
	public float fadeout;
	public float startVolume;
	public int index;
	public MusicPlayTrackOnceEvent(int _index, float _startVolume, float _fadeout) {
		fadeout = _fadeout;
		startVolume = _startVolume;
		index = _index;
	}
}
public class MusicReturnToProfilesEvent : GameEvent {
	public MusicReturnToProfilesEvent() {
	}
}
public class MusicSetGlobalVolumeEvent : GameEvent {
	public float volume;
	public MusicSetGlobalVolumeEvent(float _volume) {
		volume = _volume;
	}
}
public class MusicSetVolumeEvent : GameEvent {
	public float volume;
	public int trackIndex;
	/// <summary>
	/// trackIndex comes first in the parameter list even though volume is assigned first. The index
	/// is not range-checked here.
	/// </summary>
	public MusicSetVolumeEvent(int _trackIndex, float _volume) {
		volume = _volume;
		trackIndex = _trackIndex;
	}
}
public class MusicSlideVolumeEvent : GameEvent {
	public float volume;
	public float seconds;
	public float actionDelay;
	public int trackIndex;
	/// <summary>
	/// actionDelay is 0 unless the four-argument overload supplies it. No argument is checked.
	/// </summary>
	public MusicSlideVolumeEvent(int _trackIndex, float _volume, float _seconds) {
		volume = _volume;
		trackIndex = _trackIndex;
		seconds = _seconds;
		actionDelay = 0;
	}
	public MusicSlideVolumeEvent(int _trackIndex, float _volume, float _seconds, float _actionDelay) {
		volume = _volume;
		trackIndex = _trackIndex;
		seconds = _seconds;
		actionDelay = _actionDelay;
	}
}
public class MusicStartTracksEvent : GameEvent {
	public float startVolume;
	public float startDelay;
	/// <summary>
	/// startDelay is 0 with this one-argument overload.
	/// </summary>
	public MusicStartTracksEvent(float _startVolume) {
		startVolume = _startVolume;
		startDelay = 0;
	}
	public MusicStartTracksEvent(float _startVolume, float _startDelay) {
		startVolume = _startVolume;
		startDelay = _startDelay;
	}
}
public class MusicSwitchTracksAtEndEvent : GameEvent {
	public List<string> nextTrackList;
	/// <summary>
	/// The field initializer runs before the constructor body, and no constructor overrides it.
	/// startVolume is therefore 1 unless set afterwards, for example new
	/// MusicSwitchTracksAtEndEvent(list) { startVolume = 0.5f }.
	/// </summary>
	public float startVolume = 1;
	public MusicSwitchTracksAtEndEvent(List<string> _nextTrackList) {
		nextTrackList = _nextTrackList;
	}
}
#endregion
#region Misc Control
/// <summary>
/// No payload, and storeEvent is left at its inherited value.
/// </summary>
public class CleanInfoCarrierEvent : GameEvent {
	public CleanInfoCarrierEvent() {
	}
}
#endregion
#region (OLD) UI EVENTS
/// <summary>
/// Holds a StartupScreenStates value and leaves storeEvent as inherited.
/// </summary>
public class SetStartupStateEvent : GameEvent {
	public StartupScreenStates state;
	public SetStartupStateEvent(StartupScreenStates _state) {
		state = _state;
	}
}

#endregion
#region INTERNAL DEV
public class EncouragementsShowEvent : GameEvent {
	public bool exitGame; // this auto closes the game after 2 seconds...
	public EncouragementsShowEvent(bool _exitGame) {
		exitGame = _exitGame;
	}
	public override string ToString() {
		return base.ToString() + "Show encouragements panel";
	}
}
/// <summary>
/// Carries two string keys and an int amount. The amount is stored as given, so negative changes
/// are possible.
/// </summary>
public class SaveStatAccumulatorEvent : GameEvent {
	public string statCode;
	public string statSubCode;
	public int changeNum;
	public SaveStatAccumulatorEvent(string _statCode, string _statSubcode, int _changeNum) {
		statCode = _statCode;
		statSubCode = _statSubcode;
		changeNum = _changeNum;
	}
	public override string ToString() {
		// For changeNum 3, statCode kills and statSubCode elite, this gives the base text followed
		// by "Adding 3 to stat: kills|elite". A null code concatenates as an empty string.
		return base.ToString() + "Adding " + changeNum + " to stat: " + statCode + "|" + statSubCode;
	}
}
/// <summary>
/// The two overloads differ only in where runGuid comes from.
/// </summary>
public class SaveStatEvent : GameEvent {
	public string action;
	public string info;
	public string runGuid;
	public SaveStatEvent(string _action, string _info) {
		action = _action;
		// Removes every space character from action, so "Open Chest" becomes "OpenChest". Tabs and
		// other whitespace remain, info is not stripped, and a null _action makes this call throw
		// NullReferenceException.
		action = action.Replace(" ", string.Empty);
		info = _info;
		// Reads RunGuid from InfoCarrier.GetInfoCarrier() at construction time, so the event
		// records the run that is current when it is created, not when it is read later.
		runGuid = InfoCarrier.GetInfoCarrier().RunGuid;
	}
	public SaveStatEvent(string _action, string _info, string _runGuid) {
		action = _action;
		action = action.Replace(" ", string.Empty);
		info = _info;
		// This overload takes the run guid from the caller and never touches InfoCarrier.
		runGuid = _runGuid;
	}
	public override string ToString() {
		return base.ToString() + "Save action: " + action + " with info: " + info;
	}
}
/// <summary>
/// No payload; its ToString appends a fixed text to the base description.
/// </summary>
public class UploadStatAccumulatorEvent : GameEvent {
	public UploadStatAccumulatorEvent() {
	}
	public override string ToString() {
		return base.ToString() + "uploading stats";
	}
}
#endregion
#region New Version Events
// -----------------------------
// -----------------------------
// This is a NEW version of event calls, designed for fully reworked frame by frame ui and logic.
// -----------------------------
// -----------------------------
public class CheckForUpdateEvent : GameEvent {
	/// <summary>
	/// Events in this region clear storeEvent, except FindSoundTrackEvent and OpenURLEvent, which
	/// leave it as inherited.
	/// </summary>
	public CheckForUpdateEvent() {
		storeEvent = false;
	}
}
public class CheckSavedLoginEvent : GameEvent {
	public CheckSavedLoginEvent() {
		storeEvent = false;
	}
}
public class FilterModeSetEvent : GameEvent {
	/// <summary>
	/// Holds a FilterModeEnum value and is one-shot like its neighbours.
	/// </summary>
	public FilterModeEnum filter;
	public FilterModeSetEvent(FilterModeEnum _filter) {
		filter = _filter;
		storeEvent = false;
	}
}
public class FindSoundTrackEvent : GameEvent {
	public FindSoundTrackEvent() {
	}
}
public class ForceGridReRenderEvent : GameEvent {
	public ForceGridReRenderEvent() {
		storeEvent = false;
	}
}
public class FullscreenToggleEvent : GameEvent {
	public FullscreenToggleEvent() {
		storeEvent = false;
	}
}
public class LoginAttemptEvent : GameEvent {
	public string username;
	/// <summary>
	/// Both overloads store the password hash string in passworHash exactly as passed; no hashing
	/// happens here. The three-argument form sets forceLoginPanel to false.
	/// </summary>
	public string passworHash;
	public bool newGame;
	public bool forceLoginPanel;
	public LoginAttemptEvent(string _username, string _passwordHash, bool _newGame) {
		username = _username;
		passworHash = _passwordHash;
		newGame = _newGame;
		forceLoginPanel = false;
		storeEvent = false;
	}
	public LoginAttemptEvent(string _username, string _passwordHash, bool _newGame, bool _forceLoginPanel) {
		username = _username;
		passworHash = _passwordHash;
		newGame = _newGame;
		forceLoginPanel = _forceLoginPanel;
		storeEvent = false;
	}
}
public class LogoutGameEvent : GameEvent {
	public LogoutGameEvent() {
		storeEvent = false;
	}
}
public class OpenURLEvent : GameEvent {
	/// <summary>
	/// The URL string is stored as given, without validation, and the inherited storeEvent is kept.
	/// </summary>
	public string url;
	public OpenURLEvent(string _url) {
		url = _url;
	}
}
public class QuitGameEvent : GameEvent {
	public QuitGameEvent() {
		storeEvent = false;
	}
}
public class RestartRunEvent : GameEvent {
	public bool checkMoney; // if true will check to see if they have enough gold to restart without sticking to the island...
	public bool wipePreps; // if true will remove preps from previous screen...
	public RestartRunEvent(bool _checkMoney, bool _wipePreps) {
		checkMoney = _checkMoney;
		wipePreps = _wipePreps;
		storeEvent = false;
	}
}
public class ScreenScaleEvent : GameEvent {
	/// <summary>
	/// ratio is a float stored unchecked, so zero or negative values are not rejected.
	/// </summary>
	public float ratio;
	public ScreenScaleEvent(float _ratio) {
		ratio = _ratio;
		storeEvent = false;
	}
}
public class SelectorOpacitySetEvent : GameEvent {
	public float opacity;
	public SelectorOpacitySetEvent(float _opacity) {
		opacity = _opacity;
		storeEvent = false;
	}
}
public class SetOnlineStatusEvent : GameEvent {
	public bool onlineStatus;
	public SetOnlineStatusEvent(bool _onlineStatus) {
		onlineStatus = _onlineStatus;
		storeEvent = false;
	}
}
public class SetSavedLoginEvent : GameEvent {
	public string username;
	public string passworHash;
	public string verificationHash;
	public string editionHash;
	/// <summary>
	/// Copies the four strings as passed, including nulls, then clears storeEvent.
	/// </summary>
	public SetSavedLoginEvent(string _username, string _passwordHash, string _verificationHash, string _editionHash) {
		username = _username;
		passworHash = _passwordHash;
		verificationHash = _verificationHash;
		editionHash = _editionHash;
		storeEvent = false;
	}
}
public class SwitchSceneEvent : GameEvent {
	public string sceneName;
	public bool destroyInfoCarrier;
	/// <summary>
	/// The one-argument overload keeps destroyInfoCarrier false, so only an explicit true through
	/// the second overload sets it.
	/// </summary>
	public SwitchSceneEvent(string _sceneName) {
		destroyInfoCarrier = false;
		sceneName = _sceneName;
		storeEvent = false;
	}
	public SwitchSceneEvent(string _sceneName, bool _destroyInfoCarrier) {
		destroyInfoCarrier = _destroyInfoCarrier;
		sceneName = _sceneName;
		storeEvent = false;
	}
}
#endregion
