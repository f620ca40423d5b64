using UnityEngine;


public class InventoryItem
{
    protected int conversionValue;
    protected SpriteBase graphic;

    protected string spriteName;
    protected string droppedSpriteName;
    /// <summary>
    /// SetAllSpriteNumbers sets all three to one value. A positive spriteNumber makes CreateSprite
    /// use the numbered sprite instead of spriteName.
    /// </summary>
    public int spriteNumber, droppedSpriteNumber, mouseOverSpriteNumber;
    protected float hueShift;

    protected string name;              // displayed name
    protected string description;       // short description of item
    protected string explanation;       // longer explanation of item

    /// <summary>
    /// val backs Value. ng starts equal to it and is exposed as BaseValue, so the two drift apart
    /// once Value is lowered, as HealthPotionItem does for each charge.
    /// </summary>
    protected int val, ng;
    protected int slotsNeeded;
    /// <summary>
    /// charges stays -1 unless a subclass sets it, and valuePerCharge starts at 0.
    /// </summary>
    protected int charges;
    protected int valuePerCharge;

    protected bool cursed;
    protected bool fromLocker;
    protected bool usable;

    protected bool convertPerCharge;

    protected bool showCodex;

    protected InventoryItemType itemType;
    protected InventoryItemUseInfo useType;

    protected PlayerObject owner;

    protected EffectManager addedEffects;
    protected EffectManager removedEffects;

    /// <summary>
    /// description and explanation start empty. Each new item gets its own two EffectManager
    /// instances, so constructing an item does not share effect lists with any other item.
    /// </summary>
    public InventoryItem (int _value, int _conversionValue, string _name, string _spriteName, InventoryItemType _itemType) {
        this.val = _value;
        this.ng = this.val;
        this.valuePerCharge = 0;
        this.conversionValue = _conversionValue;
        this.name = _name;
        this.description = string.Empty;
        this.explanation = string.Empty;
        this.hueShift = 0f;
        this.spriteName = _spriteName;
        this.droppedSpriteName = _spriteName;

        this.itemType = _itemType;
        this.slotsNeeded = 1;
        this.charges = -1;
        this.convertPerCharge = false;
        this.cursed = false;
        this.fromLocker = false;
        this.usable = false;
        this.showCodex = true;
        
        this.addedEffects = new EffectManager(Affects.Item);
        this.removedEffects = new EffectManager(Affects.Item);
    }

    public virtual int Value {
        set {
            this.val = value;
        }
        get {
            return this.val;
        }
    }

    public int BaseValue {
        set {
            this.ng = value;
        }
        get {
            return this.ng;
        }
    }

    public int ValuePerCharge {
        set {
            this.valuePerCharge = value;
        }
        get {
            return this.valuePerCharge;
        }
    }

    public int ConversionValue {
        set {
            this.conversionValue = value;
        }
        get {
            return this.conversionValue;
        }
    }

    /// <summary>
    /// True whenever the Targeted bit is set, whatever other bits are present.
    /// </summary>
    public bool IsTargeted {
        get {
            return (this.UseType & InventoryItemUseInfo.Targeted) == InventoryItemUseInfo.Targeted;
        }
    }

    /// <summary>
    /// This uses the same Targeted test but excludes two seal types. The comparison is on exact
    /// types, so a subclass of either seal would still pass.
    /// </summary>
    public bool CanBeDragCasted {
        get {
            return (this.UseType & InventoryItemUseInfo.Targeted) == InventoryItemUseInfo.Targeted
                    && this.GetType() != typeof(CompressionSealItem)
                    && this.GetType() != typeof(TransmutationSealItem);
        }
    }

    public int Charges {
        set {
            this.charges = value;
        }
        get {
            return this.charges;
        }
    }

    public bool ConvertPerCharge {
        set {
            this.convertPerCharge = value;
        }
        get {
            return this.convertPerCharge;
        }
    }

    public bool FromLocker {
        set {
            this.fromLocker = value;
        }
        get {
            return this.fromLocker;
        }
    }

    public bool Usable {
        set {
            this.usable = value;
        }
        get {
            return this.usable;
        }
    }

    public InventoryItemUseInfo UseType {
        get {
            return this.useType;
        }
    }

    public PlayerObject Owner {
        get {
            return this.owner;
        }
    }

    public string Description {
        set {
            this.description = value;
        }
        get {
            return this.description;
        }
    }

    public string DroppedSpriteName {
        get {
            return this.droppedSpriteName;
        }
    }

    public bool HasOwner {
        get {
            return this.owner != null;
        }
    }

    public string SpriteName {
        get {
            return this.spriteName;
        }
    }

    public int SpriteNumber {
        get {
            return this.spriteNumber;
        }
    }

    public float HueShift {
        get {
            return this.hueShift;
        }
    }

    public bool ShowCodex {
        get {
            return this.showCodex;
        }
    }

    /// <summary>
    /// IsPotion and IsGlyph use IsAssignableFrom, so both the base types themselves and their
    /// subclasses count. AddedToInventory uses IsSubclassOf instead, which excludes GlyphItem
    /// itself.
    /// </summary>
    public bool IsPotion {
        get {
            return typeof(PotionBaseItem).IsAssignableFrom(this.GetType());
        }
    }

    public bool IsGlyph {
        get {
            return typeof(GlyphItem).IsAssignableFrom(this.GetType());
        }
    }

    /// <summary>
    /// With no graphic, the setter does nothing and the getter returns the zero vector, so a
    /// position is kept only while a sprite exists.
    /// </summary>
    public Vector3 Position {
        set {
            if (this.graphic != null) {
                this.graphic.transform.position = value;
            }
        }
        get {
            if (this.graphic != null) {
                return this.graphic.transform.position;
            }
            else {
                return new Vector3();
            }
        }
    }

    public string Name {
        set {
            this.name = value;
        }
        get {
            return this.name;
        }
    }

    public virtual string Explanation {
        get {
            return this.explanation;
        }
    }

    public InventoryItemType ItemType {
        set {
            this.itemType = value;
        }
        get {
            return this.itemType;
        }
    }

    public EffectManager AddedEffects {
        set {
            this.addedEffects = value;
        }
        get {
            return this.addedEffects;
        }
    }

    public EffectManager RemovedEffects {
        set {
            this.removedEffects = value;
        }
        get {
            return this.removedEffects;
        }
    }

    public void SetAllSpriteNumbers (int _number) {
        this.spriteNumber = _number;
        this.droppedSpriteNumber = _number;
        this.mouseOverSpriteNumber = _number;
    }

    /// <summary>
    /// Two items match only when both have graphics of the same visibility and equal sprite number,
    /// name, value, per-charge value, conversion value, texts, hue and type flags. Charges,
    /// BaseValue and owner are not compared. An item without a graphic never matches anything, not
    /// even itself.
    /// </summary>
    public virtual bool LooksTheSameAs (InventoryItem _item) {
        if (this.spriteNumber != _item.spriteNumber)
            return false;
        if (this.graphic == null || _item.graphic == null)
            return false;
        if (this.graphic.Visible != _item.graphic.Visible)
            return false;
        if (this.name != _item.name)
            return false;
        if (this.val != _item.val)
            return false;
        if (this.valuePerCharge != _item.valuePerCharge)
            return false;
        if (this.conversionValue != _item.conversionValue)
            return false;
        if (this.description != _item.description)
            return false;
        if (this.explanation != _item.explanation)
            return false;
        if (this.hueShift != _item.hueShift)
            return false;
        if (this.itemType != _item.itemType)
            return false;
        return true;
    }

    public virtual void AddedToInventory (PlayerObject _player) {
        this.owner = _player;

        // The second argument is true only for items flagged Dropped but not Key. The third is
        // true when PlayerInitialized is set. For HealthPotionItem, which has Key, Dropped and
        // PlayerInitialized, these are false and true.
        AudioPickupItemEvent e = new AudioPickupItemEvent(0f, ((this.itemType & InventoryItemType.Dropped) > 0 
                                                                && !((this.itemType & InventoryItemType.Key) > 0)), 
                                                                ((this.itemType & InventoryItemType.PlayerInitialized) > 0));
        EventManager.AddEvent(e);

        // check for codex status
        if (!this.GetType().IsSubclassOf(typeof(GlyphItem)) && this.showCodex) {
            // Strict subclasses of GlyphItem and items with showCodex false get no codex entry.
            // The entry is keyed by the runtime type's full name.
            EventManager.AddEvent(new CodexAddItemEntryEvent(this.GetType().ToString()));
        }
    }

    /// <summary>
    /// Subclasses call this after undoing their own stat changes. owner becomes null, so HasOwner
    /// turns false and the glyph CanUseNow overrides return false.
    /// </summary>
    public virtual void RemovedFromInventory (PlayerObject _player) {
        this.owner = null;
        this.SetLockerKill();
    }

    public virtual void UseItem () {
    }

    public virtual void MouseOverItem () {
        EventManager.AddEvent(new MouseOverGridEvent(new GridPos())); // forces to redraw self so that when called for simulated items that are in the inventory list the center overlay is not left unloaded
    }

    public virtual void DestroyItem () {
    }

    public virtual void SetLockerKill () {
        // An item writes its type to InfoCarrier.LockerKill only if it came from the locker and
        // the run is not a daily dungeon. A later qualifying removal overwrites the earlier value.
        if (this.fromLocker && !InfoCarrier.GetInfoCarrier().DailyDungeon) {
            InfoCarrier.GetInfoCarrier().LockerKill = this.GetType();
        }
    }

    public virtual SpriteBase CreateSprite (float _spriteInGameWidth, float _spriteInGameHeight) {
        // A spriteNumber of 0 or below falls back to loading spriteName with a 0,0,20,20
        // rectangle. Both paths pass the item's hueShift.
        if (this.spriteNumber > 0) {
            return SpriteLoader.GetSpriteLoader().GetSpriteFromNumber(this.spriteNumber, _spriteInGameWidth, _spriteInGameHeight, this.hueShift); 
        }
        else {
            return SpriteLoader.GetSpriteLoader().CreateSprite(this.spriteName, new Vector4(0f, 0f, 20f, 20f), _spriteInGameWidth, 
                                                                _spriteInGameHeight, this.hueShift);
        }
    }

    /// <summary>
    /// Base usability is just the usable flag. HealGlyph and MightGlyph call this first and then
    /// add their own conditions.
    /// </summary>
    public virtual bool CanUseNow () {
        return this.usable;
    }

    public virtual bool CanBeUsedOnPlayer () {
        return (this.UseType & InventoryItemUseInfo.Player) > 0;
    }

    public virtual bool CanBeUsedOnEnemies () {
        // Player use needs only the Player bit, but enemy use needs both Targeted and Enemy.
        // CanBeUsedOnEnemy also refuses any enemy that carries PacifistEffect.
        return (this.UseType & InventoryItemUseInfo.Targeted) == InventoryItemUseInfo.Targeted
                && (this.UseType & InventoryItemUseInfo.Enemy) == InventoryItemUseInfo.Enemy;
    }

    public virtual bool CanBeUsedOnEnemy (EnemyBase _enemy) {
        return (!_enemy.Effects.CheckEffect(typeof(PacifistEffect)) && this.CanBeUsedOnEnemies());
    }

    public virtual bool CanBeUsedOnWalls () {
        // Walls need only the Wall bit, so WallBlastGlyph qualifies even without Targeted.
        return (this.UseType & InventoryItemUseInfo.Wall) > 0;
    }

    /// <summary>
    /// The base does nothing. Enemy-targeted glyphs override it to queue simulated mana-spend
    /// events for the hovered enemy.
    /// </summary>
    public virtual void DoEnemyPrediction (PlayerObject _player, EnemyBase _enemy) {
    }
}
