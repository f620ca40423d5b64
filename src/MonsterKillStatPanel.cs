/*
 * Builds the end-of-run summary panel. The left list shows kills, items, gods, level-ups and boons
 * from scoreData.activityList. The right list shows gold rows, but only in a value dungeon after
 * survival; a victory also adds class, accolade, class-count and difficulty bonuses. The bonus sum
 * is added to lootData.goldTotal, and lootData is stored on the InfoCarrier. CreateNew sets the
 * data fields before PopulatePanel reads them; PopulatePanel then lays out the plates from the two
 * list heights and plays the event list. Update pans the panel with the mouse when it is taller
 * than the minimum layout.
 */
using UnityEngine;
using System;

public class MonsterKillStatPanel : InfoPanelBase {
    /// <summary>
    /// Gets goldTotal raised in PopulatePanel and is then assigned back to InfoCarrier.LootData. In
    /// a daily dungeon its loot list is also cleared after the sale rows are built.
    /// </summary>
    protected LootData lootData;
    protected ScoreData scoreData;
    protected AnimatedItemList levelList;
    protected AnimatedItemList lootList;
    /// <summary>
    /// Passed to every gold row together with UIIncreaseGoldTextValue and an amount, so the row can
    /// drive this text as it animates.
    /// </summary>
    protected TextMeshBase goldText;
    /// <summary>
    /// Minimum layout height (12.166667 + 4.5 = 16.666667). Update pans only when the real Height
    /// exceeds it.
    /// </summary>
    protected float smallHeight;

    protected override void SetupDDGameObject() {
        base.SetupDDGameObject();
        // The panel is kept on screen rather than removed automatically.
        RemoveOn = RemoveOnEnum.Never;
    }

    public static MonsterKillStatPanel CreateNew(ScoreData _scoreData,LootData _lootData, TextMeshBase _goldText) {

        // Create a new game object, and attach the panel class object as a component to it
        GameObject go = new GameObject();
        // The fields must be assigned before PopulatePanel runs, because it reads scoreData,
        // lootData and goldText directly.
        MonsterKillStatPanel panel = (MonsterKillStatPanel)go.AddComponent(typeof(MonsterKillStatPanel));
        panel.scoreData = _scoreData;
        panel.lootData = _lootData;
        panel.goldText = _goldText;
        panel.PopulatePanel();
        panel.Visible = true;
        panel.RefreshPanel();
        return panel;
    }

    protected override void PopulatePanel()
    {
        Color headerColor = new Color(1.0f, 0.8f, 0.59607846f);

        // The event list is width 19.2 - 4.5333333 ≈ 14.67, so it spans the upper section of the
        // 15.333333-wide paper background.
        levelList = AnimatedItemList.CreateNew();
        AddChild(levelList);
        levelList.Width = 19.2f - 4.5333333f;
        // A single activity entry can fill several fields, and each non-null or true field adds
        // its own row, so one entry may yield up to five rows.
        foreach (ActivityListStruct item in scoreData.activityList)
        {
            if (item.enemy != null) {
                SpriteBase icon = item.enemy.GetSprite(1, 1);
                // Here | binds looser than -, so the sprite number is 7168 | (Level - 1), and the
                // level sprite is overlaid on the enemy icon in front of it in Z.
                SpriteBase levelSprite = SpriteLoader.GetSpriteLoader().GetSpriteFromNumber(7168 | item.enemy.Level - 1, 0.5f, 0.5f);
                icon.AddChild(levelSprite);
                levelSprite.transform.localPosition = new Vector3(0, 0, -0.3f);
                SpriteBase background = SpriteLoader.GetSpriteLoader().CreateSprite("textures/UI/panels/ScoreAtlas", new Vector4(889, 178, 919, 208), 1, 1f);
                background.AddChild(icon);
                icon.transform.localPosition = new Vector3(0, 0, - 0.01f);
                levelList.AddItem(background, "!#w#!"+item.enemy.Name, AnimatedListAnimTypeEnum.enemy);
            }
            // IsSubclassOf is false for the type itself, so only types derived from
            // MonsterHeadItem are skipped, while an item whose exact type is MonsterHeadItem is
            // still listed.
            if (item.item != null && !item.item.GetType().IsSubclassOf(typeof(MonsterHeadItem))) {
                SpriteBase icon = item.item.CreateSprite(1,1);
                SpriteBase background = SpriteLoader.GetSpriteLoader().CreateSprite("textures/UI/panels/ScoreAtlas", new Vector4(922, 178, 952, 208), 1, 1f);
                background.AddChild(icon);
                icon.transform.localPosition = new Vector3(0, 0, -0.01f);
                levelList.AddItem(background, "!#w#!" + item.item.Name, AnimatedListAnimTypeEnum.item);
            }
            if (item.god != null)
            {
                SpriteBase icon = SpriteLoader.GetSpriteLoader().GetSpriteFromNumber(item.god.SpriteNumber, 1, 1);
                SpriteBase background = SpriteLoader.GetSpriteLoader().CreateSprite("textures/UI/panels/ScoreAtlas", new Vector4(922, 178, 952, 208), 1, 1f);
                background.AddChild(icon);
                icon.transform.localPosition = new Vector3(0, 0, -0.01f);
                levelList.AddItem(background, "!#w#!" + item.god.Name, AnimatedListAnimTypeEnum.god);
            }
            if (item.levelUp > 0)
            {
                // The shown level is capped at 10. For example, levelUp 13 gives boostedLevel 10,
                // sprite number 64512 | 9 and a label ending in 10.
                int boostedLevel = item.levelUp;
                if (boostedLevel > 10) boostedLevel = 10;
                SpriteBase newSprite = SpriteLoader.GetSpriteLoader().CreateSprite("textures/UI/panels/ScoreAtlas", new Vector4(2, 2, 3, 3), 1, 80f/75f);
                SpriteBase levelUpSprite = SpriteLoader.GetSpriteLoader().GetSpriteFromNumber(64512 | (boostedLevel - 1), 70f / 75f, 100f / 75f);
                newSprite.AddChild(levelUpSprite);
                // This centres the level sprite inside its 80/75-wide holder. Both the holder and
                // the sprite are 70/75 wide, so the x offset is (80/75 - 70/75) / 2 ≈ 0.067.
                levelUpSprite.transform.localPosition = new Vector3((newSprite.Width /2) - (levelUpSprite.Width /2), (newSprite.Height / 2) - (levelUpSprite.Height / 2), -0.01f);
                levelList.AddItem(newSprite, "!#w#!" + textManager.GetText("ScoreScreen_level") + boostedLevel, AnimatedListAnimTypeEnum.level);
            }
            if (item.boonTaken) {
                SpriteBase icon = SpriteLoader.GetSpriteLoader().GetSpriteFromNumber(item.boonTakenStruct.spriteNumber, 1,1);
                SpriteBase background = SpriteLoader.GetSpriteLoader().CreateSprite("textures/UI/panels/ScoreAtlas", new Vector4(955, 178, 985, 208), 1,1);
                background.AddChild(icon);
                icon.transform.localPosition = new Vector3(0, 0, -0.01f);
                levelList.AddItem(background, "!#w#!" + item.boonTakenStruct.toolTip, AnimatedListAnimTypeEnum.item);
            }
            
        }

        lootList = AnimatedItemList.CreateNew();
        AddChild(lootList);
        lootList.Width = 9.333333f;

        int goldCountTotal = 0;

        // Gold rows exist only for a value dungeon, and only when the run was survived. Otherwise
        // lootList stays empty and goldCountTotal remains 0.
        if (InfoCarrier.GetInfoCarrier().IsValueDungeon) {

            if (scoreData.survival)
            {
                // Allow selling
                InventoryItem bestLoot = null;

                // Personal goldstorage if any
                if (lootData.goldPocket > 0) {
                    SpriteBase icon = SpriteLoader.GetSpriteLoader().GetSpriteFromNumber(3072, 1, 1);
                    SpriteBase background = SpriteLoader.GetSpriteLoader().CreateSprite("textures/UI/panels/ScoreAtlas", new Vector4(922, 178, 952, 208), 1, 1);
                    background.AddChild(icon);
                    icon.transform.localPosition = new Vector3(0, 0, -0.01f);
                    lootList.AddItem(background, string.Format(textManager.GetText("ScoreScreen_goldPocket"), lootData.goldPocket) , AnimatedListAnimTypeEnum.gold, typeof(UIIncreaseGoldTextValue), goldText, lootData.goldPocket);
                }

                // Loot that is free to sell
                if (lootData.loot.Count > 0)
                {
                    foreach (InventoryItem item in lootData.loot)
                    {
                        // BlackSmithOrder is tested as a bit flag. A matching item is worth its
                        // full Value, and the last such item in the list becomes bestLoot.
                        if (((int)item.ItemType & (int)InventoryItemTypeEnum.BlackSmithOrder) > 0)
                        {
                            goldCountTotal += item.Value;
                            bestLoot = item;
                        }
                        else
                        {
                            // Items taken from the locker are not sold. Any other item is worth
                            // half its Value, rounded down. For example, Value 7 gives 3 gold,
                            // while Value 1 gives 0 and produces no row.
                            if (!item.FromLocker)
                            {
                                goldCountTotal += Mathf.FloorToInt(item.Value / 2f);
                                if (Mathf.FloorToInt(item.Value / 2f) > 0)
                                {
                                    SpriteBase icon = item.CreateSprite(1, 1);
                                    SpriteBase background = SpriteLoader.GetSpriteLoader().CreateSprite("textures/UI/panels/ScoreAtlas", new Vector4(922, 178, 952, 208), 1, 1f);
                                    background.AddChild(icon);
                                    icon.transform.localPosition = new Vector3(0, 0, -0.01f);
                                    lootList.AddItem(background, string.Format(textManager.GetText("ScoreScreen_itemSold"), item.Name, Mathf.FloorToInt(item.Value / 2f)), AnimatedListAnimTypeEnum.gold, typeof(UIIncreaseGoldTextValue), goldText, Mathf.FloorToInt(item.Value / 2f));
                                }
                            }
                        }
                    }
                    if (InfoCarrier.GetInfoCarrier().DailyDungeon)
                    {
                        // Clearing happens after the rows are built, so they still show the sold
                        // items.
                        lootData.loot.Clear();
                    }
                }

                goldCountTotal = 0;

                // First time victory options
                if (scoreData.victory)
                {
                    // With 18 classes, halfCount is 9. The +1 checks below count this win's class,
                    // which the class-win branch has just found to be absent from VictoryClasses.
                    int classCount = 18;
                    int halfCount = classCount / 2;
                    int victoryBonus = 0;

                    // First time class win
                    bool classWinBonus = false;
                    // A class earns the 50-gold first-win row only if it is not yet in
                    // VictoryClasses and the dungeon allows the class bonus. This sets
                    // goldCountTotal to 50 rather than adding to it.
                    if (!InfoCarrier.GetInfoCarrier().VictoryClasses.Contains(InfoCarrier.GetInfoCarrier().ClassChoice) && GameManager.dungeon.AllowClassBonus)
                    {
                        goldCountTotal = 50;
                        classWinBonus = true;
                        PlayerClass playerClass = (PlayerClass)InstanceBuilder.Build(InfoCarrier.GetInfoCarrier().ClassChoice);
                        SpriteBase icon = playerClass.GetSprite(false);
                        SpriteBase background = SpriteLoader.GetSpriteLoader().CreateSprite("textures/UI/panels/ScoreAtlas", new Vector4(922, 178, 952, 208), 1, 1);
                        background.AddChild(icon);
                        icon.transform.localPosition = new Vector3(0, 0, -0.01f);
                        lootList.AddItem(background, string.Format(textManager.GetText("ScoreScreen_firstClassWin"), playerClass.Name, 50), AnimatedListAnimTypeEnum.gold, typeof(UIIncreaseGoldTextValue), goldText, 50);
                    }

                    // First time accolade wins
                    foreach (AccoladeBase accolade in scoreData.accolades)
                    {
                        // An accolade pays its Score only when its flag is in AvailableAccolades
                        // and is not yet in VictoryAccolades. Each qualifying accolade adds its
                        // own row.
                        if (((int)InfoCarrier.GetInfoCarrier().AvailableAccolades & (int)accolade.FlagEnum) > 0
                            && (InfoCarrier.GetInfoCarrier().VictoryAccolades & accolade.FlagEnum) == 0)
                        {
                            goldCountTotal += accolade.Score;
                            SpriteBase icon = accolade.GetSprite();
                            SpriteBase background = SpriteLoader.GetSpriteLoader().CreateSprite("textures/UI/panels/ScoreAtlas", new Vector4(922, 178, 952, 208), 1, 1);
                            background.AddChild(icon);
                            icon.transform.localPosition = new Vector3(0, 0, -0.01f);
                            lootList.AddItem(background, string.Format(textManager.GetText("ScoreScreen_firstClassWin"), accolade.Name, accolade.Score), AnimatedListAnimTypeEnum.gold, typeof(UIIncreaseGoldTextValue), goldText, accolade.Score);
                        }
                    }

                    // Class count victories
                    if (classWinBonus && InfoCarrier.GetInfoCarrier().VictoryClasses.Count + 1 == halfCount)
                    {
                        victoryBonus = 200;
                        goldCountTotal += victoryBonus;

                        SpriteBase icon = SpriteLoader.GetSpriteLoader().GetSpriteFromNumber(3072, 1, 1);
                        SpriteBase background = SpriteLoader.GetSpriteLoader().CreateSprite("textures/UI/panels/ScoreAtlas", new Vector4(922, 178, 952, 208), 1, 1);
                        background.AddChild(icon);
                        icon.transform.localPosition = new Vector3(0, 0, -0.01f);
                        lootList.AddItem(background, textManager.GetText("ScoreScreen_halfClassWin"), AnimatedListAnimTypeEnum.gold, typeof(UIIncreaseGoldTextValue), goldText, 200);
                    }

                    // This fires only on a first class win that makes 18 distinct classes, for
                    // example 17 earlier + 1, and adds 500.
                    if (classWinBonus && InfoCarrier.GetInfoCarrier().VictoryClasses.Count + 1 == classCount)
                    {
                        victoryBonus = 500;
                        goldCountTotal += victoryBonus;

                        SpriteBase icon = SpriteLoader.GetSpriteLoader().GetSpriteFromNumber(3072, 1, 1);
                        SpriteBase background = SpriteLoader.GetSpriteLoader().CreateSprite("textures/UI/panels/ScoreAtlas", new Vector4(922, 178, 952, 208), 1, 1);
                        background.AddChild(icon);
                        icon.transform.localPosition = new Vector3(0, 0, -0.01f);
                        lootList.AddItem(background, textManager.GetText("ScoreScreen_fullClassWin"), AnimatedListAnimTypeEnum.gold, typeof(UIIncreaseGoldTextValue), goldText, 500);
                    }

                    // Difficulty
                    bool addedVToken = false;
                    // The class-count bonuses were already added to goldCountTotal, so
                    // victoryBonus is reused here to sum the difficulty rewards.
                    victoryBonus = 0;
                    foreach (BuildingSlot slot in InfoCarrier.GetInfoCarrier().Preparations)
                    {
                        // The exact-type check means only slots whose runtime type is ViciousToken
                        // count, and each one adds 300 and a row.
                        if (slot.GetType() == typeof(ViciousToken))
                        {
                            addedVToken = true;
                            victoryBonus += 300;
                            SpriteBase icon = SpriteLoader.GetSpriteLoader().GetSpriteFromNumber(slot.GetSpriteNumber(), 1, 1,slot.GetHueShift());
                            SpriteBase background = SpriteLoader.GetSpriteLoader().CreateSprite("textures/UI/panels/ScoreAtlas", new Vector4(922, 178, 952, 208), 1, 1);
                            background.AddChild(icon);
                            icon.transform.localPosition = new Vector3(0, 0, -0.01f);
                            lootList.AddItem(background, textManager.GetText("ScoreScreen_ViciousTokenWin"), AnimatedListAnimTypeEnum.gold, typeof(UIIncreaseGoldTextValue), goldText, 300);
                        }
                    }

                    if (scoreData.difficulty == Difficulty.Vicious)
                    {
                        victoryBonus += 200;
                        SpriteBase icon = SpriteLoader.GetSpriteLoader().GetSpriteFromNumber(3072, 1, 1);
                        SpriteBase background = SpriteLoader.GetSpriteLoader().CreateSprite("textures/UI/panels/ScoreAtlas", new Vector4(922, 178, 952, 208), 1, 1);
                        background.AddChild(icon);
                        icon.transform.localPosition = new Vector3(0, 0, -0.01f);
                        lootList.AddItem(background, textManager.GetText("ScoreScreen_ViciousWin"), AnimatedListAnimTypeEnum.gold, typeof(UIIncreaseGoldTextValue), goldText, 200);
                    }

                    // The difficulty sum is added once. For example, Vicious difficulty with two
                    // ViciousToken slots adds 200 + 300 + 300 = 800.
                    if (scoreData.difficulty == Difficulty.Vicious || addedVToken)
                    {
                        goldCountTotal += victoryBonus;
                    }

                    // The blacksmith order row appears only on a victory. It shows the item's full
                    // Value, matching how it was summed above.
                    if (bestLoot != null) {
                        SpriteBase icon = bestLoot.CreateSprite(1, 1);
                        SpriteBase background = SpriteLoader.GetSpriteLoader().CreateSprite("textures/UI/panels/ScoreAtlas", new Vector4(922, 178, 952, 208), 1, 1f);
                        background.AddChild(icon);
                        icon.transform.localPosition = new Vector3(0, 0, -0.01f);
                        lootList.AddItem(background, string.Format(textManager.GetText("ScoreScreen_itemSold"), bestLoot.Name, bestLoot.Value), AnimatedListAnimTypeEnum.gold, typeof(UIIncreaseGoldTextValue), goldText, bestLoot.Value);
                    }
                }
            }
        }

        // Only gold counted after the reset above reaches goldTotal.
        lootData.goldTotal += goldCountTotal;
        InfoCarrier.GetInfoCarrier().LootData = lootData;


        // This links lootList after levelList; only levelList is played directly further down.
        levelList.NextList = lootList;

        float leftSideH = 12.166667f;
        float rightSideH = 4.5f;
        smallHeight = leftSideH + rightSideH;

        // Each side is at least its default height, and it grows to its list height plus 1.5 for
        // the header and padding. For example, a levelList of height 14 gives leftSideH 15.5.
        leftSideH = Mathf.Max(leftSideH, levelList.Height + 1.5f);
        rightSideH = Mathf.Max(rightSideH, lootList.Height + 1.5f);

        float height = leftSideH + rightSideH;

        // The total height becomes the background height. Update later compares it with
        // smallHeight.
        SpriteBase ScrollSprite = SpriteLoader.GetSpriteLoader().CreatePaperSprite(15.333333f, height, 2);
        // Our new panel can have a background color
        this.SetBackground(ScrollSprite);

        // Add a border element around our panel to show it off
        SpriteBase border = SpriteLoader.GetSpriteLoader().CreateBorderedSprite("textures/UI/panels/ScoreAtlas", new Vector4(645, 192, 723, 270), ScrollSprite.Width, ScrollSprite.Height, 26, 26, false);
        AddChild(border);
        // We want the border element to be behind everything inside our panel in the Z axis, so we modify the prefabs local Z position to be bihind all the other elements
        border.transform.localPosition = new Vector3(0.2f, -0.2f, 0.1f);


        // The event plate is 0.2 wider and 1.4 taller than levelList, which leaves room for its
        // header. It is pinned 0.4 below the panel top.
        SpriteBase eventLogPlate = SpriteLoader.GetSpriteLoader().CreateStretchedBorderedSprite("textures/UI/panels/BPanelSheet01", new Vector4(202, 1, 230, 55), levelList.Width + 0.2f, levelList.Height + 1.4f, 12, 12, 26, 26);
        AddChild(eventLogPlate);
        eventLogPlate.transform.localPosition = new Vector3(Width / 2 - eventLogPlate.Width / 2, Height - eventLogPlate.Height - 0.4f, - 0.05f);

        TextMeshBase eventLogHeader = TextMeshBase.CreateNew("fonts/DDcalli_18");
        eventLogHeader.DefaultColor = headerColor;
        eventLogHeader.Text = textManager.GetText("ScoreScreen_EventLog");
        AddChild(eventLogHeader);
        eventLogHeader.transform.localPosition = new Vector3(eventLogPlate.transform.localPosition.x + 0.3f, eventLogPlate.transform.localPosition.y + eventLogPlate.Height - 0.25f, -0.1f);

        SpriteBase lootLogPlate = SpriteLoader.GetSpriteLoader().CreateStretchedBorderedSprite("textures/UI/panels/BPanelSheet01", new Vector4(202, 1, 230, 55), lootList.Width + 0.2f, lootList.Height + 1.4f, 12, 12, 26, 26);
        AddChild(lootLogPlate);
        // The earnings plate sits at the right edge with its top at rightSideH. lootList is placed
        // 1 below that top further down.
        lootLogPlate.transform.localPosition = new Vector3(Width - lootLogPlate.Width - 0.2f, rightSideH - lootLogPlate.Height, -0.05f);

        TextMeshBase lootLogHeader = TextMeshBase.CreateNew("fonts/DDcalli_18");
        lootLogHeader.DefaultColor = headerColor;
        lootLogHeader.Text = textManager.GetText("ScoreScreen_Earning");
        AddChild(lootLogHeader);
        lootLogHeader.transform.localPosition = new Vector3(lootLogPlate.transform.localPosition.x + 0.3f, lootLogPlate.transform.localPosition.y + lootLogPlate.Height - 0.25f, -0.1f);

        levelList.transform.localPosition = new Vector3(Width / 2 - levelList.Width / 2 + 0.2f, Height - 1.4f, -0.1f);
        // The right edge of lootList is aligned with the right edge of levelList, plus 0.2.
        lootList.transform.localPosition = new Vector3(levelList.transform.localPosition.x + levelList.Width - lootList.Width + 0.2f, rightSideH - 1f, -0.1f);

        if(levelList != null)
            levelList.Play();

        SpriteBase charplate = SpriteLoader.GetSpriteLoader().CreateSprite("textures/UI/panels/ScoreAtlas", new Vector4(107, 272, 275, 440), 5.6f, 5.6f);
        AddChild(charplate);
        // The character plate sits to the left of the earnings plate, and its top is aligned with
        // that plate's top.
        charplate.transform.localPosition = new Vector3(lootLogPlate.transform.localPosition.x - charplate.Width, lootLogPlate.transform.localPosition.y + lootLogPlate.Height - charplate.Height, -0.1f);

        // This is the vertical gap between the bottom of the event plate and the top of the
        // earnings plate. A gap larger than 2.4 is filled with a half-transparent plate.
        float lootStretchHeight = eventLogPlate.transform.localPosition.y - (lootLogPlate.transform.localPosition.y + lootLogPlate.Height);
        float lootStretchIncrement = 1.1f;
        if (lootStretchHeight > 2.4f)
        {
            // The gap is snapped down to whole 1.1 rows plus 1.4 of border. For example, a gap of
            // 5 gives vCount = floor(3.6 / 1.1) = 3 and a plate height of 3 × 1.1 + 1.4 = 4.7.
            int vCount = Mathf.FloorToInt((lootStretchHeight - 1.4f)/ lootStretchIncrement);
            lootStretchHeight = vCount * lootStretchIncrement + 1.4f;
            SpriteBase SecretStretch = SpriteLoader.GetSpriteLoader().CreateStretchedBorderedSprite("textures/UI/panels/BPanelSheet01", new Vector4(202, 1, 230, 55), eventLogPlate.Width, lootStretchHeight, 12, 12, 26, 26);
            AddChild(SecretStretch);
            SecretStretch.SetColor(new Color(1, 1, 1, 0.5f), 0);
            SecretStretch.transform.localPosition = new Vector3(eventLogPlate.transform.localPosition.x, eventLogPlate.LocalPosition.y - SecretStretch.Height, -0.05f);

            TextMeshBase SecretStretchHeader = TextMeshBase.CreateNew("fonts/DDcalli_18");
            SecretStretchHeader.DefaultColor = headerColor;
            SecretStretchHeader.Text = textManager.GetText("ScoreScreen_AdminUseOnly");
            AddChild(SecretStretchHeader);
            SecretStretchHeader.transform.localPosition = new Vector3(SecretStretch.transform.localPosition.x + 0.3f, SecretStretch.transform.localPosition.y + SecretStretch.Height - 0.25f, -0.1f);

            // Randomize stuff
            int secretNumber = 0;
            bool hunkSecretPlaced = false;
            // This fills a vCount-row grid. The number of columns is set by how many 1.1 steps fit
            // in the plate width minus 1, and each cell gets a random sprite 65536 | 0..5 at half
            // alpha.
            for (int i = 0; i < vCount; i++) {
                hunkSecretPlaced = false;
                for (int j = 0; j < (SecretStretch.Width - 1) / lootStretchIncrement; j++) {
                    secretNumber = UnityEngine.Random.Range(0, 6);
                    SpriteBase secretSprite = SpriteLoader.GetSpriteLoader().GetSpriteFromNumber(65536 | secretNumber, 1, 1);
                    SecretStretch.AddChild(secretSprite);
                    float alpha = 0.5f;
                    // In each row, at most one cell whose column is 3 to 9 can become fully
                    // transparent, with a 1-in-5 chance per eligible cell. hunkSecretPlaced stops
                    // further picks for the rest of that row.
                    if (!hunkSecretPlaced && j > 2 && j < 10 && UnityEngine.Random.Range(0, 5) < 1)
                    {
                        alpha = 0.0f;
                        hunkSecretPlaced = true;
                    }
                    secretSprite.SetColor(new Color(1, 1, 1, alpha), 0);
                    // Rows start 1 + 1.1 below the plate top and step down by 1.1 for each row.
                    secretSprite.transform.localPosition = new Vector3(0.3f + j * lootStretchIncrement, SecretStretch.Height - 1 - lootStretchIncrement - i * lootStretchIncrement, -0.1f);
                }
            }
        }
    }

    public void Update() {
        // Panning happens only when the content is taller than the minimum layout. Otherwise the
        // position is left as it is.
        if(Height > smallHeight) {
            float emptyHeight = Height - smallHeight;
            float worldMouse = Camera.main.ScreenToWorldPoint(Input.mousePosition).y;
            worldMouse = Mathf.Max(0, worldMouse);
            // The world y of the mouse is clamped to between 0 and 17.8, which is also the divisor
            // below.
            worldMouse = Mathf.Min(10 * 1.78f, worldMouse);
            // The panel is shifted down in proportion to the mouse height. For example, with 3
            // units of extra height and the mouse at y 8.9, the panel moves to y -1.5. At y 17.8
            // the full 3 units are revealed.
            this.transform.localPosition = new Vector3(0, -(emptyHeight / 17.8f * worldMouse), 0);
        }
    }
}
