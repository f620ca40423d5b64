/*
 * Builds and lays out a panel that describes one inventory item, in several display modes chosen
 * by ItemInfoDisplayType. A factory instantiates the prefab and stores the size limits, then
 * PopulatePanel creates every text, sprite and button child once. RefreshPanel runs again whenever
 * the item or colour changes; it positions those children and fills or blanks each one according
 * to the mode. Layout runs bottom-up from y = 0: the gold and conversion row, the effect rows, the
 * long description, the shop row, then the portrait with the name, badges, mana cost and
 * explanation beside it. ChangeItem and Destroy release the effect portraits that RefreshPanel
 * attaches to this panel's containers.
 */
using UnityEngine;
using System;

public class ItemInfoPanel : InfoPanelBase
{
    protected TextMeshBase name;

    protected TextMeshBase descShort;

    protected TextMeshBase descLong;

    protected TextMeshBase manaCost;

    protected TextMeshBase goldValue;

    protected TextMeshBase convertValue;

    protected TextMeshBase numCharges;

    protected TextMeshBase shopCost;

    protected TextMeshBase shopYourGold;

    protected TextMeshBase shopRemainingGold;

    protected TextMeshBase nameRTT;

    protected TextMeshBase plus;

    protected TextMeshBase minus;

    protected SpriteBase portrait;

    protected SpriteBase numChargesBG;

    protected SpriteBase shopInfoSprite;

    protected SpriteBase smallness;

    protected SpriteBase manaSprite;

    protected SpriteBase convSprite;

    protected ButtonBase manaCostButton;

    protected ButtonBase goldValueButton;

    protected ButtonBase convertValueButton;

    protected ButtonBase typeButton;

    protected DDGameObject addedEffects;

    protected DDGameObject removedEffects;

    /// <summary>
    /// Panel width; it also sets the long description's wrap width and the right edge that the
    /// conversion button, the badges and the stack marker align to.
    /// </summary>
    protected float maxWidth;

    /// <summary>
    /// minHeight and maxHeight only bound where the long description may sit: maxHeight caps its
    /// top, and longer text is cut with "...". minHeight stops a short description from letting the
    /// panel shrink further.
    /// </summary>
    protected float minHeight;

    protected float maxHeight;

    /// <summary>
    /// Gap between neighbouring elements and the inset from the left and right edges; most offsets
    /// in RefreshPanel are built from it.
    /// </summary>
    protected float spacer = 0.1f;

    protected ItemInfoDisplayType displayType;

    /// <summary>
    /// Null only for panels made by the factory overload that takes no item; RefreshPanel reads it
    /// without a check, so it must be set through ChangeItem before any refresh.
    /// </summary>
    protected InventoryItem item;

    protected Color defaultColor = Color.white;

    public SpriteBase ItemGraphic
    {
        get { return portrait; }
    }

    /// <summary>
    /// Setting the colour re-lays out the panel only when an item is present, because RefreshPanel
    /// needs one; otherwise the colour is stored and applied on the next refresh.
    /// </summary>
    public Color DefaultColor
    {
        set
        {
            defaultColor = value;
            if (item != null)
            {
                RefreshPanel();
            }
        }
    }

    /// <summary>
    /// Full construction: the panel is populated and refreshed at once, so _item must not be null.
    /// _width becomes maxWidth, and the two heights bound the description area.
    /// </summary>
    public static ItemInfoPanel CreateNew(InventoryItem _item, ItemInfoDisplayType _displayType, float _width, float _minHeight, float _maxHeight)
    {
        ItemInfoPanel panel = (GameObject.Instantiate(SingletonBehaviour<ResourcePreloader>.instance.ItemInfoPanelPrefab) as GameObject).GetComponent<ItemInfoPanel>();
        
        panel.item = _item;
        panel.displayType = _displayType;
        panel.maxWidth = _width;
        panel.minHeight = _minHeight;
        panel.maxHeight = _maxHeight;
        panel.PopulatePanel();
        panel.RefreshPanel();

        return panel;
    }

    /// <summary>
    /// Creates an empty panel: the children exist, but nothing is laid out until ChangeItem
    /// supplies an item and triggers the first refresh.
    /// </summary>
    public static ItemInfoPanel CreateNew(ItemInfoDisplayType _displayType, float _width, float _minHeight, float _maxHeight)
    {
        ItemInfoPanel panel = (GameObject.Instantiate(SingletonBehaviour<ResourcePreloader>.instance.ItemInfoPanelPrefab) as GameObject).GetComponent<ItemInfoPanel>();

        panel.displayType = _displayType;
        panel.maxWidth = _width;
        panel.minHeight = _minHeight;
        panel.maxHeight = _maxHeight;
        panel.PopulatePanel();

        return panel;
    }

    /// <summary>
    /// Creates every child exactly once; RefreshPanel only changes text, visibility and position.
    /// Any new element must therefore be created here before RefreshPanel refers to it.
    /// </summary>
    protected override void PopulatePanel()
    {
        ClearBackground();
        SpriteBase goldButtonSprite = SpriteLoader.GetSpriteLoader().GetSpriteFromNumber(3072, 0.5f, 0.5f);

        goldValueButton = ButtonBase.CreateNew(0.5f, 0.5f, goldButtonSprite);
        AddChild(goldValueButton);
        goldValueButton.transform.localPosition = new Vector3(0.5f, 0.5f, 3f);

        goldValue = TextMeshBase.CreateNew("fonts/Arial 24");
        AddChild(goldValue);
        int spritenum = 1039;
        convSprite = SpriteLoader.GetSpriteLoader().GetSpriteFromNumber(spritenum, 0.5f, 0.5f);
        convertValueButton = ButtonBase.CreateNew(0.5f, 0.5f, convSprite);
        AddChild(convertValueButton);
        convertValueButton.transform.localPosition = new Vector3(0.5f, 0.5f, 3f);
        convertValue = TextMeshBase.CreateNew("fonts/Arial 24");
        AddChild(convertValue);

        plus = TextMeshBase.CreateNew("fonts/Arial 24");
        AddChild(plus);

        // Added effects get half the width because RefreshPanel starts the removed effects at the
        // panel's midpoint when both are shown.
        addedEffects = DDGameObject.CreateNew(maxWidth / 2.0f, 0.0f);
        AddChild(addedEffects);

        minus = TextMeshBase.CreateNew("fonts/Arial 24");
        AddChild(minus);

        removedEffects = DDGameObject.CreateNew(maxWidth, 0.0f);
        AddChild(removedEffects);

        descLong = TextMeshBase.CreateNew("fonts/Arial 24");
        // Only the long description gets a wrap width, two spacers narrower than the panel; its
        // Height after wrapping drives the truncation in RefreshPanel.
        descLong.Width = maxWidth - (spacer * 2.0f);
        AddChild(descLong);

        shopCost = TextMeshBase.CreateNew("fonts/Arial 24");
        AddChild(shopCost);

        shopYourGold = TextMeshBase.CreateNew("fonts/Arial 24");
        AddChild(shopYourGold);

        shopRemainingGold = TextMeshBase.CreateNew("fonts/Arial 24");
        AddChild(shopRemainingGold);

        portrait = SpriteLoader.GetSpriteLoader().GetSpriteFromNumber(1034, 1f, 1f);
        AddChild(portrait);

        numCharges = TextMeshBase.CreateNew("fonts/Arial 24");
        AddChild(numCharges);

        // Backdrop behind the charge count, 70% opaque black; RefreshPanel resizes it to the count
        // text.
        numChargesBG = SpriteLoader.GetSpriteLoader().CreateSprite("textures/fog", 20, 20, 1.0f, 1.0f);
        numChargesBG.SetColor(new Color(0, 0, 0, 0.7f));
        AddChild(numChargesBG);

        nameRTT = TextMeshBase.CreateNew("fonts/PortCred_20");
        AddChild(nameRTT);

        // The stack marker and the badge sprite start with the same texture and a 16/30 size;
        // RefreshPanel swaps the badge's texture according to the item pool.
        smallness = SpriteLoader.GetSpriteLoader().CreateSprite("textures/UI/panels/smallness", new Vector4(0, 0, 16, 16), (float)16 / 30, (float)16 / 30);
        AddChild(smallness);
        smallness.transform.localPosition = new Vector3(0.5f, 0.5f, 3);

        shopInfoSprite = SpriteLoader.GetSpriteLoader().CreateSprite("textures/UI/panels/smallness", new Vector4(0, 0, 16, 16), (float)16 / 30, (float)16 / 30);
        AddChild(shopInfoSprite);
        shopInfoSprite.transform.localPosition = new Vector3(0.5f, 0.5f, 3);

        manaSprite = SpriteLoader.GetSpriteLoader().GetSpriteFromNumber(3079, 0.5f, 0.5f);
        AddChild(manaSprite);

        manaCost = TextMeshBase.CreateNew("fonts/Harmony");
        AddChild(manaCost);

        descShort = TextMeshBase.CreateNew("fonts/Harmony");
        AddChild(descShort);

        Visible = true;
    }

    /// <summary>
    /// Lays everything out for the current item in one pass, using nextPos as a running cursor: x
    /// is the left edge of the next element, and y climbs as each row is placed. Each branch either
    /// fills and positions an element or blanks and hides it, so a change of displayType or item
    /// leaves no stale content. item must be non-null.
    /// </summary>
    public override void RefreshPanel()
    {
        base.RefreshPanel();
        Vector3 nextPos = new Vector3(spacer, 0, -0.1f);
        // Only these four modes show the gold row. inventory_use stops after that row; the other
        // three go on to the effects and the long description.
        if (displayType == ItemInfoDisplayType.full || displayType == ItemInfoDisplayType.shop_full || displayType == ItemInfoDisplayType.inventory_use || displayType == ItemInfoDisplayType.codex)
        {
            goldValueButton.Visible = true;
            goldValueButton.ButtonEnabled = true;
            goldValueButton.transform.localPosition = nextPos;
            goldValue.Text = item.Value + "";
            // The text is raised by its own height so it lines up with the button on the row at
            // nextPos.y.
            goldValue.transform.localPosition = new Vector3(goldValueButton.transform.localPosition.x + goldValueButton.Width + spacer, nextPos.y + goldValue.Height, -0.1f);
            // The conversion sprite frame follows the sign of ConversionValue: 15 for zero or
            // more, 14 for negative. A negative value shows no number.
            int convnum = 15;
            if (item.ConversionValue < 0)
            {
                convnum = 14;
            }
            SpriteSheet blankshest = SpriteLoader.GetSpriteLoader().GetSpriteSheet(1024);
            blankshest.ChangeSpriteTo(convSprite, convnum);
            convertValueButton.Visible = true;
            convertValueButton.ButtonEnabled = true;
            // The conversion button is right-aligned, inset by one spacer, and its number sits to
            // its left, so the gold row reads in from both edges.
            convertValueButton.transform.localPosition = new Vector3((maxWidth - spacer - convertValueButton.Width), nextPos.y, -0.1f);
            if (item.ConversionValue >= 0)
            {
                convertValue.Text = item.ConversionValue + "";
                convertValue.transform.localPosition = new Vector3((convertValueButton.transform.localPosition.x - convertValue.Width - spacer), nextPos.y + convertValue.Height, -0.1f);
            }
            else
            {
                convertValue.Text = string.Empty;
            }
            // The next row starts one spacer above the top of the gold text.
            nextPos = new Vector3(spacer, goldValue.transform.localPosition.y + spacer, -0.1f);

            if (displayType != ItemInfoDisplayType.inventory_use)
            {
                // Effect rows are rebuilt only when the item's effects are not already drawn into
                // this panel's container, so repeated refreshes for the same item keep the
                // existing portrait.
                if (item.AddedEffects.Portrait != addedEffects)
                {
                    if (item.AddedEffects.Count > 0)
                    {
                        if (displayType == ItemInfoDisplayType.codex)
                        {
                            plus.DefaultColor = new Color(0, 0, 0, 1);
                        }
                        else
                        {
                            plus.DefaultColor = new Color(1, 1, 1, 1);
                        }
                        plus.Text = "+";
                        plus.transform.localPosition = new Vector3(nextPos.x, nextPos.y + plus.Height + spacer, -0.1f);
                        item.AddedEffects.SetPortrait(addedEffects, false);
                        addedEffects.Visible = true;
                        addedEffects.transform.localPosition = new Vector3(plus.transform.localPosition.x + plus.Width + spacer, nextPos.y, -0.1f);
                        // When added effects are shown, the cursor moves to the panel midpoint so
                        // the minus row shares this row; without them, minus starts at the left.
                        nextPos = new Vector3(maxWidth / 2.0f + spacer, nextPos.y, nextPos.z);
                    }
                    else
                    {
                        plus.Text = string.Empty;
                        addedEffects.Visible = false;
                    }
                }

                if (item.RemovedEffects.Portrait != removedEffects)
                {
                    if (item.RemovedEffects.Count > 0)
                    {
                        if (displayType == ItemInfoDisplayType.codex)
                        {
                            minus.DefaultColor = new Color(0, 0, 0, 1);
                        }
                        else
                        {
                            minus.DefaultColor = new Color(1, 1, 1, 1);
                        }
                        minus.Text = "-";
                        minus.transform.localPosition = new Vector3(nextPos.x, nextPos.y + minus.Height + spacer, -0.1f);
                        item.RemovedEffects.SetPortrait(removedEffects, false);
                        removedEffects.Visible = true;
                        removedEffects.transform.localPosition = new Vector3(minus.transform.localPosition.x + minus.Width + spacer, nextPos.y, -0.1f);
                    }
                    else
                    {
                        minus.Text = string.Empty;
                        removedEffects.Visible = false;
                    }
                }
                // The description's top starts at maxHeight minus 1.2 and a spacer, and drops a
                // further 0.7 in shop_full. For maxHeight = 9 that is 7.7, or 7.0 in shop_full.
                nextPos = new Vector3(spacer, maxHeight - 1.2f - spacer, -0.1f);

                if (displayType == ItemInfoDisplayType.shop_full)
                {
                    nextPos += new Vector3(0, -0.60f - spacer, 0);
                }

                descLong.Text = "!#0.24,0.12,0#!" + item.Description;
                descLong.transform.localPosition = nextPos;

                // spaceBelow is the height kept free under the description for the gold and effect
                // rows. It drops to 0.6 when the item has no effects of either kind.
                float spaceBelow = 1.6f;
                if (item.RemovedEffects.Count == 0 && item.AddedEffects.Count == 0)
                {
                    spaceBelow = 0.6f;
                }

                // Drops words from the end until the text fits between spaceBelow and the top set
                // above; for example, a top of 7.7 and spaceBelow of 1.6 allow a height of 6.1.
                // After the first cut the text ends in "...", so LastIndexOf finds the space
                // before the next word and each pass removes one more word. Text with no space is
                // left as it is.
                while (descLong.Height > nextPos.y - spaceBelow)
                {
                    int lastSpace = descLong.Text.LastIndexOf(" ");
                    if (lastSpace < 0)
                    {
                        break;
                    }
                    descLong.Text = descLong.Text.Substring(0, lastSpace) + "...";
                }

                // Lowest top the description may have, so the panel keeps at least minHeight.
                // minHeight 5 gives 5 - 1.2 - 0.1 - 1.6 = 2.1, or 1.4 in shop_full.
                float lowestDescY = minHeight - 1.2f - spacer - spaceBelow;

                if (displayType == ItemInfoDisplayType.shop_full)
                {
                    lowestDescY -= 0.60f + spacer;
                }

                // A short description shrinks the panel, but never below minHeight. With lowestDescY
                // = 2.1 and spaceBelow = 1.6, a 1.0-high text sits at 3.7 and a 2.5-high text at 4.1.
                nextPos = new Vector3(spacer, Mathf.Max(lowestDescY, descLong.Height) + spaceBelow, -0.1f);
                descLong.transform.localPosition = nextPos;
                // The shop row or the portrait goes 0.3 above the top of the description.
                nextPos = new Vector3(spacer, descLong.transform.localPosition.y + spacer + 0.2f, -0.1f);
            }
            else
            {
                // inventory_use keeps the gold row but blanks every effect and description
                // element.
                plus.Text = string.Empty;
                minus.Text = string.Empty;
                addedEffects.Visible = false;
                removedEffects.Visible = false;
                descLong.Text = string.Empty;
            }
        }
        else
        {
            // Modes without the gold row also disable both buttons and park them at z = 100,
            // besides blanking the texts.
            goldValue.Text = string.Empty;
            convertValue.Text = string.Empty;

            goldValueButton.ButtonEnabled = false;
            goldValueButton.Visible = false;
            goldValueButton.transform.localPosition = new Vector3(0, 0, 100);
            convertValueButton.ButtonEnabled = false;
            convertValueButton.Visible = false;
            convertValueButton.transform.localPosition = new Vector3(0, 0, 100);
            plus.Text = string.Empty;
            minus.Text = string.Empty;
            addedEffects.Visible = false;
            removedEffects.Visible = false;
            descLong.Text = string.Empty;
        }

        // In shop_top the detailed branch never ran, so nextPos is still at y = 0 and the shop row
        // sits at the bottom.
        if (displayType == ItemInfoDisplayType.shop_full || displayType == ItemInfoDisplayType.shop_top)
        {
            // Cost, current gold and the difference sit on one row at fixed x positions.
            shopCost.Text = "!#0.24,0.12,0#!" + item.Value;
            shopCost.transform.localPosition = new Vector3(1.2f, nextPos.y + 0.51f, -0.2f);

            // Gold left after buying. A different markup prefix is chosen for negative, zero and
            // positive results, so the difference is styled by its sign.
            int costdiff = GameManager.player.Gold - item.Value;
            string line = "!#w#!";
            if (costdiff < 0)
            {
                line = "!#1,0.5,0.5#!";
            }
            if (costdiff > 0)
            {
                line = "!#0.5,1,0.5#!";
            }

            shopYourGold.Text = GameManager.player.Gold.ToString();
            shopYourGold.transform.localPosition = new Vector3(2.8f, nextPos.y + 0.48f, -0.2f);

            shopRemainingGold.Text = line + costdiff;
            shopRemainingGold.transform.localPosition = new Vector3(4.75f, nextPos.y + 0.48f, -0.2f);

            // The portrait goes 0.7 above the shop row.
            nextPos = new Vector3(spacer, nextPos.y + spacer + 0.6f, -0.1f);
        }
        else
        {
            shopCost.Text = string.Empty;
            shopYourGold.Text = string.Empty;
            shopRemainingGold.Text = string.Empty;
        }

        // The sprite number packs a sheet key in the bits above 1023 and a frame index in the low
        // ten bits; for example, 5130 gives sheet 5120 and frame 10. The texture path and hue
        // shift are set before the frame is picked on that sheet.
        string itemSheetPath = SpriteLoader.GetSpriteLoader().GetPathFromSpriteNumber(item.spriteNumber);
        int itemSheetBitmask = item.spriteNumber & ~1023;
        int itemSheetID = item.spriteNumber & 1023;
        SpriteSheet itemSheet = SpriteLoader.GetSpriteLoader().GetSpriteSheet(itemSheetBitmask);
        portrait.SetTexture(itemSheetPath, item.HueShift);
        itemSheet.ChangeSpriteTo(portrait, itemSheetID);
        portrait.transform.localPosition = nextPos;
        portrait.Visible = true;

        //numCharge
        if (item.Charges > 1)
        {
            // A count appears only for two or more charges, at the portrait's lower-left corner.
            // Its backdrop is sized to the text and placed at z -0.15, between the panel elements
            // at -0.1 and the text at -0.2.
            numCharges.Text = string.Empty + item.Charges;
            numCharges.transform.localPosition = new Vector3(nextPos.x, nextPos.y + numCharges.Height, -0.2f);

            numChargesBG.Visible = true;
            numChargesBG.Width = numCharges.Width;
            numChargesBG.Height = numCharges.Height;

            numChargesBG.transform.localPosition = new Vector3(nextPos.x, nextPos.y, -0.15f);
        }
        else
        {
            numChargesBG.Visible = false;
            numChargesBG.transform.localPosition = new Vector3(nextPos.x, nextPos.y, 3f);

            numCharges.Text = string.Empty;
        }

        // Name, badges, mana cost and explanation appear in every mode except simple.
        if (displayType != ItemInfoDisplayType.simple)
        {
            // The locker prefix takes precedence over the inventory-mode prefix.
            if (item.FromLocker)
            {
                nameRTT.Text = "!#0.047,0.439,0.047#!" + item.Name;
            }
            else if (displayType == ItemInfoDisplayType.inventory)
            {
                nameRTT.Text = "!#0.24,0.12,0#!" + item.Name;
            }
            else
            {
                nameRTT.Text = item.Name;
            }
            // The name sits to the right of the portrait, near its top.
            nameRTT.transform.localPosition = new Vector3(portrait.Width + spacer + 0.01f, nextPos.y + 0.95f + (40f / 300f), -0.15f);
            // Bit test on the type flags: the marker shows for any type that includes Stackable,
            // pinned to the portrait's top edge at the right inset.
            if ((item.ItemType & InventoryItemType.Stackable) == InventoryItemType.Stackable)
            {
                smallness.SetTexture("textures/UI/panels/smallness");
                smallness.transform.localPosition = new Vector3(maxWidth - smallness.Width - spacer, portrait.transform.localPosition.y + portrait.Height - smallness.Height + (16f / 480f), -0.1f);
                smallness.Visible = true;
                smallness.name = "SMALL";
                smallness.SetColor(new Color(1f, 1f, 1f, 0.6f), 0f);
            }
            else
            {
                smallness.Visible = false;
                smallness.transform.localPosition = new Vector3(maxWidth - smallness.Width - spacer, portrait.transform.localPosition.y + portrait.Height - smallness.Height + (16f / 480f), 3);
            }
            // Only the first pool that contains the item's runtime type gives a badge, checked in
            // the order vicious, tier 3, quest. The badge sits about one badge height below the
            // stack marker.
            if (InfoCarrier.GetInfoCarrier().ViciousItemPool.Contains(item.GetType()))
            {
                shopInfoSprite.SetTexture("textures/UI/panels/vicious");
                shopInfoSprite.transform.localPosition = new Vector3(maxWidth - shopInfoSprite.Width - spacer, portrait.transform.localPosition.y + portrait.Height - (shopInfoSprite.Height * 2) + 0.1f, -0.1f);
                shopInfoSprite.Visible = true;
                shopInfoSprite.name = "VICIOUS";
                shopInfoSprite.SetColor(new Color(1f, 1f, 1f, 0.6f), 0f);
            }
            else if (InfoCarrier.GetInfoCarrier().itemTier3.Contains(item.GetType()))
            {
                shopInfoSprite.SetTexture("textures/UI/panels/elite");
                shopInfoSprite.transform.localPosition = new Vector3(maxWidth - shopInfoSprite.Width - spacer, portrait.transform.localPosition.y + portrait.Height - (shopInfoSprite.Height * 2) + 0.1f, -0.1f);
                shopInfoSprite.Visible = true;
                shopInfoSprite.name = "ELITE";
                shopInfoSprite.SetColor(new Color(1f, 1f, 1f, 0.6f), 0f);
            }
            else if (InfoCarrier.GetInfoCarrier().QuestItemPool.Contains(item.GetType()))
            {
                shopInfoSprite.SetTexture("textures/UI/panels/quest");
                shopInfoSprite.transform.localPosition = new Vector3(maxWidth - shopInfoSprite.Width - spacer, portrait.transform.localPosition.y + portrait.Height - (shopInfoSprite.Height * 2) + 0.1f, -0.1f);
                shopInfoSprite.Visible = true;
                shopInfoSprite.name = "QUEST";
                shopInfoSprite.SetColor(new Color(1f, 1f, 1f, 0.6f), 0f);
            }
            else
            {
                shopInfoSprite.Visible = false;
                shopInfoSprite.transform.localPosition = new Vector3(maxWidth - shopInfoSprite.Width - spacer, portrait.transform.localPosition.y + portrait.Height - shopInfoSprite.Height * 2 + 0.1f, 3);
            }
            // From here the cursor runs along the portrait's row, to the right of the portrait.
            nextPos = new Vector3(portrait.Width + spacer, portrait.transform.localPosition.y, -0.1f);
            GlyphItem glyphItem = item as GlyphItem;
            // Only glyph items show a cost. A blood power glyph uses frame 9 and shows its health
            // cost; other glyphs use frame 7 and show their mana cost. Without an owner the raw
            // ManaCost is shown, or 3 for a blood power glyph; with an owner, the owner computes
            // the value. The BPGlyph branch overwrites the mana text set just before it.
            if (glyphItem != null)
            {
                BloodPowerGlyph BPGlyph = glyphItem as BloodPowerGlyph;
                SpriteSheet flameSheet = SpriteLoader.GetSpriteLoader().GetSpriteSheet(3072);
                if (BPGlyph != null)
                {
                    flameSheet.ChangeSpriteTo(manaSprite, 9);
                }
                else
                {
                    flameSheet.ChangeSpriteTo(manaSprite, 7);
                }
                if (item.Owner == null)
                {
                    manaCost.Text = glyphItem.ManaCost + "";
                }
                else
                {
                    manaCost.Text = item.Owner.CalcManaCost(glyphItem.ManaCost) + "";
                }
                if (BPGlyph != null)
                {
                    if (item.Owner == null)
                    {
                        manaCost.Text = "3";
                    }
                    else
                    {
                        manaCost.Text = BPGlyph.CalcHealthCost(item.Owner) + "";
                    }
                }
                if (displayType == ItemInfoDisplayType.inventory)
                {
                    manaCost.Text = "!#0.24,0.12,0#!" + manaCost.Text;
                }
                // The cost text is centred vertically on the icon, the icon follows the text half
                // a spacer to its right, and the cursor moves two spacers past the icon for the
                // explanation.
                manaCost.transform.localPosition = new Vector3(nextPos.x, nextPos.y + manaSprite.Height / 2f + manaCost.Height / 2f, -0.1f);
                manaSprite.Visible = true;
                manaSprite.transform.localPosition = new Vector3(nextPos.x + manaCost.Width + spacer / 2f, nextPos.y, -0.1f);
                nextPos = new Vector3(manaSprite.transform.localPosition.x + manaSprite.Width + spacer + spacer, nextPos.y, -0.1f);
            }
            else
            {
                manaCost.Text = string.Empty;
                manaSprite.Visible = false;
                manaSprite.transform.localPosition = new Vector3(nextPos.x + manaCost.Width + spacer / 2.0f, nextPos.y, 3f);
            }
            descShort.Text = item.Explanation;

            if (displayType == ItemInfoDisplayType.inventory)
            {
                descShort.Text = "!#0.24,0.12,0#!" + descShort.Text;
            }

            // The explanation follows the mana icon for glyphs, or the portrait for other items.
            descShort.transform.localPosition = new Vector3(nextPos.x + 0.01f, nextPos.y + 0.25f + descShort.Height / 2, -0.1f);
            descShort.NormalisePosition();
        }
        else
        {
            nameRTT.Text = string.Empty;
            smallness.Visible = false;
            descShort.Text = string.Empty;
        }

        // Panel height comes from the portrait's position: the portrait is 1 high, so the top edge
        // ends one spacer above it.
        Width = maxWidth;
        Height = portrait.transform.localPosition.y + 1.0f + spacer;
        NormalizePositions();

        // Colour is reapplied on every refresh after the texts are set; plus and minus keep their
        // mode-specific colours.
        if (nameRTT != null)
        {
            nameRTT.DefaultColor = defaultColor;
        }
        if (descShort != null)
        {
            descShort.DefaultColor = defaultColor;
        }
        if (descLong != null)
        {
            descLong.DefaultColor = defaultColor;
        }
        if (goldValue != null)
        {
            goldValue.DefaultColor = defaultColor;
        }
        if (convertValue != null)
        {
            convertValue.DefaultColor = defaultColor;
        }
        if (manaCost != null)
        {
            manaCost.DefaultColor = defaultColor;
        }
    }

    /// <summary>
    /// Appends a hotkey line to item.Description and re-truncates the result against maxHeight
    /// minus spaceBelow, 1.0 and a spacer. An empty key leaves the text unchanged. Only the text
    /// changes; the position stays where RefreshPanel last set it, so call this after a refresh.
    /// </summary>
    public void AddHotkeyInfo(string _key)
    {
        if (_key == string.Empty)
        {
            return;
        }
        string initialdesc = descLong.Text;
        descLong.Text = "!#0.24,0.12,0#!" + item.Description + "\n!#0.24,0.12,0#!Hotkey: !#a#!" + _key;
        float spaceBelow = 1.6f;
        if (item.RemovedEffects.Count == 0 && item.AddedEffects.Count == 0)
        {
            spaceBelow = 0.6f;
        }
        // The full description is tried first. If it is too tall, cutting starts from the text
        // shown before this call: each pass drops its last word, adds "..." and re-appends the
        // hotkey line, so the hotkey itself is never cut. The loop stops once the text fits or no
        // space is left.
        while (descLong.Height > maxHeight - spaceBelow - 1.0f - spacer && initialdesc.LastIndexOf(" ") >= 0)
        {
            descLong.Text = initialdesc;
            int lastSpace = descLong.Text.LastIndexOf(" ");
            initialdesc = descLong.Text.Substring(0, lastSpace) + "...";
            descLong.Text = initialdesc + "\n!#0.24,0.12,0#!Hotkey: !#a#!" + _key;
        }
    }

    /// <summary>
    /// Refreshes only for the first item, or for one that does not look the same as the current
    /// one. Before the switch, the old item's effect portraits are cleared so they stop using this
    /// panel's containers.
    /// </summary>
    public void ChangeItem(InventoryItem _newItem)
    {
        if (item == null)
        {
            item = _newItem;
            RefreshPanel();
        }
        else if (!item.LooksTheSameAs(_newItem))
        {
            item.RemovedEffects.ClearPortrait();
            item.AddedEffects.ClearPortrait();
            item = _newItem;
            RefreshPanel();
        }
    }

    /// <summary>
    /// Clears the current item's effect portraits before the base teardown.
    /// </summary>
    public override void Destroy()
    {
        if (item != null)
        {
            item.RemovedEffects.ClearPortrait();
            item.AddedEffects.ClearPortrait();
        }
        base.Destroy();
    }

    /// <summary>
    /// Calls NormalisePosition on each text child; nameRTT and descShort are called without a null
    /// check, and the rest are checked first.
    /// </summary>
    public void NormalizePositions()
    {
        nameRTT.NormalisePosition();
        descShort.NormalisePosition();
        if (shopCost != null)
        {
            shopCost.NormalisePosition();
        }
        if (shopYourGold != null)
        {
            shopYourGold.NormalisePosition();
        }
        if (shopRemainingGold != null)
        {
            shopRemainingGold.NormalisePosition();
        }
        if (goldValue != null)
        {
            goldValue.NormalisePosition();
        }
        if (convertValue != null)
        {
            convertValue.NormalisePosition();
        }
        if (descLong != null)
        {
            descLong.NormalisePosition();
        }
    }
}
