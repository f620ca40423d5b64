using System;
using UnityEngine;

/// <summary>
/// Base for glyphs: spells that cost mana. The event type given to the constructor is raised when
/// the glyph is used: with spendManaImmediately it is the cast event, paid for at once through a
/// SpendManaEvent; otherwise it is the glyph's Load event, which starts choosing a target.
/// </summary>
public class GlyphItem : InventoryItem
{
    protected int manaCost;
    protected Type useEventType;
    protected string longDescription;
    protected bool spendManaImmediately;

    public GlyphItem (int _value, int _conversionValue, int _manaCost, Type _useEventType, string _name, string _spriteName)
        : base(_value, _conversionValue, _name, _spriteName, InventoryItemType.Key | InventoryItemType.Dropped)
    {
        this.manaCost = _manaCost;
        this.useEventType = _useEventType;
        this.longDescription = string.Empty;
        this.spendManaImmediately = true;
        this.usable = true;
    }

    public int ManaCost {
        set {
            this.manaCost = value;
        }
        get {
            return this.manaCost;
        }
    }

    public string LongDescription {
        get {
            return this.longDescription;
        }
    }

    public bool SpendManaImmediately {
        get {
            return this.spendManaImmediately;
        }
    }

    public Type UseEventType {
        get {
            return this.useEventType;
        }
    }

    public override void AddedToInventory (PlayerObject _player) {
        base.AddedToInventory(_player);
        // InventoryItem leaves glyphs out of the item codex; they have their own category.
        EventManager.AddEvent(new CodexAddGlyphEntryEvent(this.GetType().ToString()));
    }

    public override void UseItem () {
        GameEvent useEvent = (GameEvent)Activator.CreateInstance(this.useEventType, this.owner, this);
        if (this.spendManaImmediately) {
            EventManager.AddEvent(new SpendManaEvent(this.owner, this.owner.CalcManaCost(this.manaCost), useEvent, new NotEnoughManaEvent(this.owner, this)));
        }
        else {
            EventManager.AddEvent(useEvent);
        }
        base.UseItem();
    }

    /// <summary>
    /// For glyphs that act at once on use: takes the mana cost from the owner, or raises
    /// NotEnoughManaEvent and answers false when the owner has too little.
    /// </summary>
    protected bool PayMana () {
        int cost = owner.CalcManaCost(this.manaCost);
        if (owner.Mana < cost) {
            EventManager.AddEvent(new NotEnoughManaEvent(owner, this));
            return false;
        }
        owner.Mana -= cost;
        return true;
    }
}
