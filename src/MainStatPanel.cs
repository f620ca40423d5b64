/*
 * Builds the end-of-run score screen as a panel of sprites and text meshes, filled from one
 * ScoreData. CreateNew stores that data, calls PopulatePanel to build every child, then makes the
 * panel visible and refreshes it. PopulatePanel draws a heading strip whose text and artwork
 * depend on the run's outcome, then stacks three titled groups down the left side: general stats,
 * regeneration with tile bars, and experience. It also counts average and peak enemy level
 * differences from the activity list. Sizes and offsets are written as pixel counts divided by
 * 180, and children are placed relative to the boxes they are added to.
 */
using UnityEngine;

public class MainStatPanel : InfoPanelBase
{
    /// <summary>
    /// Set only by CreateNew, before PopulatePanel runs; PopulatePanel reads it throughout, so the
    /// field must be assigned first.
    /// </summary>
    private ScoreData scoreData;
    public MainStatPanel() : base()
    {
    }

    /// <summary>
    /// Runs the base setup first and only then sets RemoveOn to Never, so this value is the one
    /// left in place after setup.
    /// </summary>
    protected override void SetupDDGameObject()
    {
        base.SetupDDGameObject();
        RemoveOn = RemoveOnEnum.Never;
    }

    /// <summary>
    /// The order matters: scoreData must be set before PopulatePanel, which reads it. AddComponent
    /// runs before the field is assigned, so nothing triggered by adding the component can use
    /// scoreData. Visible and RefreshPanel come last, after all children exist.
    /// </summary>
    public static MainStatPanel CreateNew(ScoreData _scoreData)
    {
        var obj = new GameObject();
        var panel = (MainStatPanel)obj.AddComponent(typeof(MainStatPanel));
        panel.scoreData = _scoreData;
        panel.PopulatePanel();
        panel.Visible = true;
        panel.RefreshPanel();
        return panel;
    }

    protected override void PopulatePanel()
    {
        Color darkTextColour = TextManager.DefaultTextColour;
        // Light text is the RGB triple 255, 238, 221 scaled to 0–1. It is used for headings and
        // box labels, while values use the default dark text colour.
        Color lightTextColour = new Color(byte.MaxValue / (float)byte.MaxValue, 238f / byte.MaxValue, 221f / byte.MaxValue);
        // The background is 3840 by 2610 pixels at 180 per unit, about 21.33 by 14.5 units, and
        // the panel's Height used below comes from it.
        SpriteBase paperSprite = SpriteLoader.GetSpriteLoader().CreatePaperSprite(3840f / 180f, 2610f / 180f, 3);
        SetBackground(paperSprite);
        // The border is sized from the paper sprite's own Width and Height so that the two always
        // match.
        SpriteBase border = SpriteLoader.GetSpriteLoader().CreateBorderedSprite("textures/UI/panels/ScoreAtlas", new Vector4(645f, 192f, 723f, 270f), paperSprite.Width, paperSprite.Height, 26, 26, false);
        AddChild(border);
        border.transform.localPosition = new Vector3(0.2f, -0.2f, 0.1f);
        string outcome = string.Empty;
        Vector4 headingRect;
        // The heading text and its strip in the atlas are chosen together. A run without survival
        // counts as defeat even if victory is set. Survival without victory is a retreat, and only
        // survival with victory shows the victory strip. Each case picks a different 63-pixel band
        // in the atlas.
        if (!scoreData.survival)
        {
            outcome += TextManager.Text("Score_Heading_Defeat");
            headingRect = new Vector4(2f, 2f, 636f, 65f);
        }
        else if (!scoreData.victory)
        {
            outcome += TextManager.Text("Score_Heading_Retreat");
            headingRect = new Vector4(2f, 134f, 636f, 197f);
        }
        else
        {
            outcome += TextManager.Text("Score_Heading_Victory");
            headingRect = new Vector4(2f, 68f, 636f, 131f);
        }
        // The heading is built as outcome, dungeon name, the localised "as a" phrase, then race
        // and class, ending in "!".
        string heading = outcome + " " + InfoCarrier.GetInfoCarrier().DungeonName + " " + TextManager.Text("Score_Heading_As_A") + " ";
        // A race name that is null, empty or a single space is left out, so the heading does not
        // get a stray extra space. With race "Elf" and class "Wizard" it ends "Elf Wizard!"; with
        // no race it ends "Wizard!".
        if (InfoCarrier.GetInfoCarrier().RaceName == " " || string.IsNullOrEmpty(InfoCarrier.GetInfoCarrier().RaceName))
        {
            heading = heading + InfoCarrier.GetInfoCarrier().ClassName + "!";
        }
        else
        {
            heading = heading + InfoCarrier.GetInfoCarrier().RaceName + " " + InfoCarrier.GetInfoCarrier().ClassName + "!";
        }
        SpriteBase headingStrip = SpriteLoader.GetSpriteLoader().CreateSprite("textures/UI/panels/ScoreAtlas", headingRect, 3804f / 180f, 378f / 180f);
        AddChild(headingStrip);
        // The strip's top is aligned with the panel's top. Its z of -0.09 sits between the boxes
        // at -0.05 and the text at -0.1 placed on it.
        headingStrip.transform.localPosition = new Vector3(0.0f, Height - headingStrip.Height, -0.09f);
        TextMeshBase headingText = TextMeshBase.CreateNew("fonts/DDcalli_18");
        AddChild(headingText);
        headingText.DefaultColor = lightTextColour;
        headingText.Width = 3840f / 180f;
        headingText.Text = heading;
        headingText.transform.localPosition = new Vector3(480f / 180f, Height - 0.75f, -0.1f);
        // The same heading string is also sent out as a SaveStatEvent keyed "RunEnd", so the
        // recorded text matches what is shown.
        EventManager.AddEvent(new SaveStatEvent("RunEnd", heading));
        // This is a 36-pixel (0.2-unit) inner margin. It keeps the small boxes off the edges of
        // their group boxes and sets the bottom-row y inside a group.
        float xOffset = 36f / 180f;
        // The stats group is 912 by 744 pixels. Its left edge sits 480 pixels in from the panel,
        // and its top is 312 pixels below the panel's top.
        SpriteBase statsBox = SpriteLoader.GetSpriteLoader().CreateStretchedBorderedSprite("textures/UI/panels/BPanelSheet01", new Vector4(202f, 2f, 230f, 54f), 912f / 180f, 744f / 180f, 12, 12, 26, 26);
        AddChild(statsBox);
        statsBox.transform.localPosition = new Vector3(480f / 180f, Height - statsBox.Height - 312f / 180f, -0.05f);
        TextMeshBase statsLabel = TextMeshBase.CreateNew("fonts/DDcalli_18");
        statsLabel.DefaultColor = lightTextColour;
        statsLabel.Text = textManager.GetText("ScoreScreen_Stats");
        AddChild(statsLabel);
        // The group title is a child of the panel, not of statsBox. Its position is therefore
        // worked out from statsBox's position, 54 pixels in and 45 pixels below the box's top
        // edge.
        statsLabel.transform.localPosition = new Vector3(statsBox.transform.localPosition.x + 54f / 180f, statsBox.transform.localPosition.y + statsBox.Height - 45f / 180f, -0.1f);
        // Four 420 by 288 pixel boxes form a 2x2 grid inside statsBox: time top-left, damage
        // top-right, attacks bottom-left and mana spent bottom-right. The top row sits 144 pixels
        // below the group's top, and the bottom row sits xOffset above its bottom.
        SpriteBase timeBox = SpriteLoader.GetSpriteLoader().CreateStretchedBorderedSprite("textures/UI/panels/BPanelSheet01", new Vector4(202f, 2f, 230f, 54f), 420f / 180f, 288f / 180f, 12, 12, 26, 26);
        statsBox.AddChild(timeBox);
        timeBox.transform.localPosition = new Vector3(xOffset, statsBox.Height - timeBox.Height - 144f / 180f, -0.05f);
        TextMeshBase timeLabel = TextMeshBase.CreateNew("fonts/DDcalli_15");
        timeLabel.DefaultColor = lightTextColour;
        timeLabel.Text = textManager.GetText("ScoreScreen_Time");
        timeBox.AddChild(timeLabel);
        // Each label is centred horizontally by subtracting half its width from half the box's
        // width, and sits 45 pixels below the box's top.
        timeLabel.transform.localPosition = new Vector3(timeBox.Width / 2f - timeLabel.Width / 2f, timeBox.Height - 45f / 180f, -0.1f);
        TextMeshBase timeValue = TextMeshBase.CreateNew("fonts/PortCred_16");
        timeValue.DefaultColor = darkTextColour;
        timeBox.AddChild(timeValue);
        // Shows minutes and seconds with seconds padded to two digits. With an integer playTime of
        // 125, 125/60 gives 2 and 125 - 120 gives 5, so the text is "2:05". Minutes are not
        // wrapped into hours, so 3725 gives "62:05".
        timeValue.Text = scoreData.playTime / 60 + ":" + string.Format("{0:00}", scoreData.playTime - scoreData.playTime / 60 * 60);
        // Values sit one text height plus 27 pixels above the bottom of their box.
        timeValue.transform.localPosition = new Vector3(timeBox.Width / 2f - timeValue.Width / 2f, timeValue.Height + 27f / 180f, -0.1f);
        SpriteBase damageBox = SpriteLoader.GetSpriteLoader().CreateStretchedBorderedSprite("textures/UI/panels/BPanelSheet01", new Vector4(202f, 2f, 230f, 54f), 420f / 180f, 288f / 180f, 12, 12, 26, 26);
        statsBox.AddChild(damageBox);
        damageBox.transform.localPosition = new Vector3(statsBox.Width - damageBox.Width - xOffset, statsBox.Height - damageBox.Height - 144f / 180f, -0.05f);
        TextMeshBase damageLabel = TextMeshBase.CreateNew("fonts/DDcalli_15");
        damageLabel.DefaultColor = lightTextColour;
        damageLabel.Text = textManager.GetText("ScoreScreen_Damage");
        damageBox.AddChild(damageLabel);
        // This is centred with timeBox's width and height. That works only because damageBox is
        // built with the same 420 by 288 size; resizing one box alone would shift this text.
        damageLabel.transform.localPosition = new Vector3(timeBox.Width / 2f - damageLabel.Width / 2f, timeBox.Height - 45f / 180f, -0.1f);
        TextMeshBase damageValue = TextMeshBase.CreateNew("fonts/PortCred_16");
        damageValue.DefaultColor = darkTextColour;
        damageBox.AddChild(damageValue);
        damageValue.Text = scoreData.totalDamageDealt.ToString();
        damageValue.transform.localPosition = new Vector3(timeBox.Width / 2f - damageValue.Width / 2f, damageValue.Height + 27f / 180f, -0.1f);
        SpriteBase attacksBox = SpriteLoader.GetSpriteLoader().CreateStretchedBorderedSprite("textures/UI/panels/BPanelSheet01", new Vector4(202f, 2f, 230f, 54f), 420f / 180f, 288f / 180f, 12, 12, 26, 26);
        statsBox.AddChild(attacksBox);
        attacksBox.transform.localPosition = new Vector3(xOffset, xOffset, -0.05f);
        TextMeshBase attacksLabel = TextMeshBase.CreateNew("fonts/DDcalli_15");
        attacksLabel.DefaultColor = lightTextColour;
        attacksLabel.Text = textManager.GetText("ScoreScreen_Attacks");
        attacksBox.AddChild(attacksLabel);
        attacksLabel.transform.localPosition = new Vector3(attacksBox.Width / 2f - attacksLabel.Width / 2f, attacksBox.Height - 45f / 180f, -0.1f);
        TextMeshBase attacksValue = TextMeshBase.CreateNew("fonts/PortCred_16");
        attacksValue.DefaultColor = darkTextColour;
        attacksBox.AddChild(attacksValue);
        attacksValue.Text = scoreData.numAttacks.ToString();
        attacksValue.transform.localPosition = new Vector3(attacksBox.Width / 2f - attacksValue.Width / 2f, attacksValue.Height + 27f / 180f, -0.1f);
        SpriteBase manaSpentBox = SpriteLoader.GetSpriteLoader().CreateStretchedBorderedSprite("textures/UI/panels/BPanelSheet01", new Vector4(202f, 2f, 230f, 54f), 420f / 180f, 288f / 180f, 12, 12, 26, 26);
        statsBox.AddChild(manaSpentBox);
        manaSpentBox.transform.localPosition = new Vector3(statsBox.Width - manaSpentBox.Width - xOffset, xOffset, -0.05f);
        TextMeshBase manaSpentLabel = TextMeshBase.CreateNew("fonts/DDcalli_15");
        manaSpentLabel.DefaultColor = lightTextColour;
        manaSpentLabel.Text = textManager.GetText("ScoreScreen_Mana");
        manaSpentBox.AddChild(manaSpentLabel);
        // These use attacksBox's size, which holds only while manaSpentBox keeps the same
        // dimensions.
        manaSpentLabel.transform.localPosition = new Vector3(attacksBox.Width / 2f - manaSpentLabel.Width / 2f, attacksBox.Height - 45f / 180f, -0.1f);
        TextMeshBase manaSpentValue = TextMeshBase.CreateNew("fonts/PortCred_16");
        manaSpentValue.DefaultColor = darkTextColour;
        manaSpentBox.AddChild(manaSpentValue);
        manaSpentValue.Text = scoreData.numManaSpend.ToString();
        manaSpentValue.transform.localPosition = new Vector3(attacksBox.Width / 2f - manaSpentValue.Width / 2f, manaSpentValue.Height + 27f / 180f, -0.1f);
        // The regeneration group is 912 by 660 pixels and is placed directly under statsBox, its
        // top meeting statsBox's bottom.
        SpriteBase regenBox = SpriteLoader.GetSpriteLoader().CreateStretchedBorderedSprite("textures/UI/panels/BPanelSheet01", new Vector4(202f, 2f, 230f, 54f), 912f / 180f, 660f / 180f, 12, 12, 26, 26);
        AddChild(regenBox);
        regenBox.transform.localPosition = new Vector3(480f / 180f, statsBox.transform.localPosition.y - regenBox.Height, -0.05f);
        TextMeshBase regenLabel = TextMeshBase.CreateNew("fonts/DDcalli_18");
        regenLabel.DefaultColor = lightTextColour;
        regenLabel.Text = textManager.GetText("ScoreScreen_Regen");
        AddChild(regenLabel);
        regenLabel.transform.localPosition = new Vector3(regenBox.transform.localPosition.x + 54f / 180f, regenBox.transform.localPosition.y + regenBox.Height - 45f / 180f, -0.1f);
        // Inside regenBox, mana regeneration goes on the right and health regeneration on the
        // left, both in the top row. This box uses the same "ScoreScreen_Mana" text key as the
        // mana spent box.
        SpriteBase manaRegenBox = SpriteLoader.GetSpriteLoader().CreateStretchedBorderedSprite("textures/UI/panels/BPanelSheet01", new Vector4(202f, 2f, 230f, 54f), 420f / 180f, 288f / 180f, 12, 12, 26, 26);
        regenBox.AddChild(manaRegenBox);
        manaRegenBox.transform.localPosition = new Vector3(regenBox.Width - manaRegenBox.Width - xOffset, regenBox.Height - manaRegenBox.Height - 144f / 180f, -0.05f);
        TextMeshBase manaRegenLabel = TextMeshBase.CreateNew("fonts/DDcalli_15");
        manaRegenLabel.DefaultColor = lightTextColour;
        manaRegenLabel.Text = textManager.GetText("ScoreScreen_Mana");
        manaRegenBox.AddChild(manaRegenLabel);
        manaRegenLabel.transform.localPosition = new Vector3(manaRegenBox.Width / 2f - manaRegenLabel.Width / 2f, manaRegenBox.Height - 45f / 180f, -0.1f);
        TextMeshBase manaRegenValue = TextMeshBase.CreateNew("fonts/PortCred_16");
        manaRegenValue.DefaultColor = darkTextColour;
        manaRegenBox.AddChild(manaRegenValue);
        manaRegenValue.Text = scoreData.manaRegen.ToString();
        manaRegenValue.transform.localPosition = new Vector3(manaRegenBox.Width / 2f - manaRegenValue.Width / 2f, manaRegenValue.Height + 27f / 180f, -0.1f);
        SpriteBase healthRegenBox = SpriteLoader.GetSpriteLoader().CreateStretchedBorderedSprite("textures/UI/panels/BPanelSheet01", new Vector4(202f, 2f, 230f, 54f), 420f / 180f, 288f / 180f, 12, 12, 26, 26);
        regenBox.AddChild(healthRegenBox);
        healthRegenBox.transform.localPosition = new Vector3(xOffset, regenBox.Height - healthRegenBox.Height - 144f / 180f, -0.05f);
        TextMeshBase healthRegenLabel = TextMeshBase.CreateNew("fonts/DDcalli_15");
        healthRegenLabel.DefaultColor = lightTextColour;
        healthRegenLabel.Text = textManager.GetText("ScoreScreen_Health");
        healthRegenBox.AddChild(healthRegenLabel);
        healthRegenLabel.transform.localPosition = new Vector3(healthRegenBox.Width / 2f - healthRegenLabel.Width / 2f, healthRegenBox.Height - 45f / 180f, -0.1f);
        TextMeshBase healthRegenValue = TextMeshBase.CreateNew("fonts/PortCred_16");
        healthRegenValue.DefaultColor = darkTextColour;
        healthRegenBox.AddChild(healthRegenValue);
        healthRegenValue.Text = scoreData.healthRegen.ToString();
        healthRegenValue.transform.localPosition = new Vector3(healthRegenBox.Width / 2f - healthRegenValue.Width / 2f, healthRegenValue.Height + 27f / 180f, -0.1f);
        // Bar colours are pure red at 207/255, a blue with green at 76/255, and a dark grey
        // background at 44/255 on each channel.
        var healthBarColour = new Color(207f / byte.MaxValue, 0.0f, 0.0f, 1f);
        var manaBarColour = new Color(0.0f, 76f / byte.MaxValue, 1f, 1f);
        var barBackgroundColour = new Color(44f / byte.MaxValue, 44f / byte.MaxValue, 44f / byte.MaxValue, 1f);
        // The bar's maximum is used plus wasted tiles, and its value is the used tiles, so the
        // unfilled grey part is the wasted share. With 30 used and 10 wasted, the bar runs to 40
        // and is filled to 30, which is three quarters.
        StatBarDisplay healthTilesBar = StatBarDisplay.CreateNew(scoreData.healthTiles + scoreData.healthTilesWasted, scoreData.healthTiles, 780f / 180f, 60f / 180f, barBackgroundColour,
            healthBarColour, healthBarColour, false, false, false);
        regenBox.AddChild(healthTilesBar);
        // The health bar hangs directly below healthRegenBox's bottom edge. The mana bar is then
        // placed one bar height below it, so the two stack with no gap.
        healthTilesBar.transform.localPosition = new Vector3(0.35f, healthRegenBox.transform.localPosition.y - healthTilesBar.Height, -0.1f);
        healthTilesBar.CurrentValue = scoreData.healthTiles;
        TextMeshBase healthUsedValue = TextMeshBase.CreateNew("fonts/Harmony");
        healthTilesBar.AddChild(healthUsedValue);
        healthUsedValue.Text = scoreData.healthTiles.ToString();
        // The used count sits above the bar's left end, 6 pixels in. The wasted count is
        // right-aligned above its right end by subtracting its own width.
        healthUsedValue.transform.localPosition = new Vector3(6f / 180f, healthTilesBar.Height, -0.1f);
        TextMeshBase healthWastedValue = TextMeshBase.CreateNew("fonts/Harmony");
        healthTilesBar.AddChild(healthWastedValue);
        healthWastedValue.Text = scoreData.healthTilesWasted.ToString();
        healthWastedValue.transform.localPosition = new Vector3(healthTilesBar.Width - healthWastedValue.Width - 6f / 180f, healthTilesBar.Height, -0.1f);
        StatBarDisplay manaTilesBar = StatBarDisplay.CreateNew(scoreData.manaTiles + scoreData.manaTilesWasted, scoreData.manaTiles, 780f / 180f, 60f / 180f, barBackgroundColour,
            manaBarColour, manaBarColour, false, false, false);
        regenBox.AddChild(manaTilesBar);
        manaTilesBar.transform.localPosition = new Vector3(0.35f, healthTilesBar.transform.localPosition.y - healthTilesBar.Height, -0.1f);
        manaTilesBar.CurrentValue = scoreData.manaTiles;
        TextMeshBase manaUsedValue = TextMeshBase.CreateNew("fonts/Harmony");
        manaTilesBar.AddChild(manaUsedValue);
        manaUsedValue.Text = scoreData.manaTiles.ToString();
        manaUsedValue.transform.localPosition = new Vector3(6f / 180f, manaTilesBar.Height, -0.1f);
        TextMeshBase manaWastedValue = TextMeshBase.CreateNew("fonts/Harmony");
        manaTilesBar.AddChild(manaWastedValue);
        manaWastedValue.Text = scoreData.manaTilesWasted.ToString();
        manaWastedValue.transform.localPosition = new Vector3(manaTilesBar.Width - manaWastedValue.Width - 6f / 180f, manaTilesBar.Height, -0.1f);
        // This 36 by 54 pixel swatch takes the bar background colour. It is right-aligned with the
        // bars and sits 6 pixels below the mana bar, so it acts as the key for the grey wasted
        // share.
        SpriteBase blankSprite = SpriteLoader.GetSpriteLoader().CreateBlankSprite(36f / 180f, 54f / 180f, false);
        regenBox.AddChild(blankSprite);
        blankSprite.SetColor(barBackgroundColour, 0.0f);
        blankSprite.transform.localPosition = new Vector3(0.35f + healthTilesBar.Width - blankSprite.Width, manaTilesBar.transform.localPosition.y - blankSprite.Height - 6f / 180f, -0.1f);
        TextMeshBase wastedLabel = TextMeshBase.CreateNew("fonts/Harmony");
        regenBox.AddChild(wastedLabel);
        wastedLabel.DefaultColor = darkTextColour;
        wastedLabel.Text = textManager.GetText("ScoreScreen_Wasted");
        // The "Wasted" text is placed just left of the swatch, with a 36-pixel gap, using its own
        // measured width.
        wastedLabel.transform.localPosition = new Vector3(blankSprite.transform.localPosition.x - wastedLabel.Width - 36f / 180f, manaTilesBar.transform.localPosition.y - 6f / 180f, -0.1f);
        TextMeshBase tilesLabel = TextMeshBase.CreateNew("fonts/Harmony");
        regenBox.AddChild(tilesLabel);
        tilesLabel.DefaultColor = darkTextColour;
        tilesLabel.Text = textManager.GetText("ScoreScreen_Tiles");
        tilesLabel.transform.localPosition = new Vector3(0.4f, manaTilesBar.transform.localPosition.y - 6f / 180f, -0.1f);
        // The experience group is 912 by 840 pixels and sits directly under regenBox.
        SpriteBase expBox = SpriteLoader.GetSpriteLoader().CreateStretchedBorderedSprite("textures/UI/panels/BPanelSheet01", new Vector4(202f, 2f, 230f, 54f), 912f / 180f, 840f / 180f, 12, 12, 26, 26);
        AddChild(expBox);
        expBox.transform.localPosition = new Vector3(480f / 180f, regenBox.transform.localPosition.y - expBox.Height, -0.05f);
        TextMeshBase expLabel = TextMeshBase.CreateNew("fonts/DDcalli_18");
        expLabel.DefaultColor = lightTextColour;
        expLabel.Text = textManager.GetText("ScoreScreen_Exp");
        AddChild(expLabel);
        expLabel.transform.localPosition = new Vector3(expBox.transform.localPosition.x + 54f / 180f, expBox.transform.localPosition.y + expBox.Height - 45f / 180f, -0.1f);
        // Scans the activity list in order. Each positive levelUp replaces the level used for
        // later entries, while entries before any level-up use 0. An entry carrying both a levelUp
        // and an enemy is measured against its own new level.
        var numExp = 0;
        var numEnemies = 0;
        var maxExp = 0;
        float avgExp = 0;
        var currentLevelUp = 0;
        foreach (var activityListStruct in scoreData.activityList)
        {
            if (activityListStruct.levelUp > 0)
            {
                currentLevelUp = activityListStruct.levelUp;
            }

            // Only enemies below level 11 that lack NoExperienceEffect are counted. Each adds its
            // level minus the current level-up value to the sum. For example, after a levelUp of
            // 2, enemies of level 3 and 5 give differences 1 and 3: a sum of 4 over 2 enemies and
            // a max of 3.
            if (activityListStruct.enemy != null && activityListStruct.enemy.Level < 11 && !activityListStruct.enemy.Effects.CheckEffect(typeof(NoExperienceEffect)))
            {
                var levelDiff = activityListStruct.enemy.Level - currentLevelUp;
                numExp += levelDiff;
                numEnemies++;
                // maxExp starts at 0, so negative differences never become the maximum. If every
                // counted enemy was below the player's level, the max shown is 0.
                if (levelDiff > maxExp)
                {
                    maxExp = levelDiff;
                }
            }
        }

        // The float division does not throw when numEnemies is 0; it yields NaN. The check that
        // follows replaces that with 0 before the value is shown.
        avgExp = numExp / (float)numEnemies;
        if (numEnemies == 0)
        {
            avgExp = 0.0f;
        }

        // Total XP goes top-left and bonus XP top-right, matching the layout of the other groups.
        SpriteBase xpBox = SpriteLoader.GetSpriteLoader().CreateStretchedBorderedSprite("textures/UI/panels/BPanelSheet01", new Vector4(202f, 2f, 230f, 54f), 420f / 180f, 288f / 180f, 12, 12, 26, 26);
        expBox.AddChild(xpBox);
        xpBox.transform.localPosition = new Vector3(xOffset, expBox.Height - xpBox.Height - 144f / 180f, -0.05f);
        TextMeshBase xpLabel = TextMeshBase.CreateNew("fonts/DDcalli_15");
        xpLabel.DefaultColor = lightTextColour;
        xpLabel.Text = textManager.GetText("ScoreScreen_XP");
        xpBox.AddChild(xpLabel);
        xpLabel.transform.localPosition = new Vector3(xpBox.Width / 2f - xpLabel.Width / 2f, xpBox.Height - 45f / 180f, -0.1f);
        TextMeshBase xpValue = TextMeshBase.CreateNew("fonts/PortCred_16");
        xpValue.DefaultColor = darkTextColour;
        xpBox.AddChild(xpValue);
        xpValue.Text = scoreData.totalXP.ToString();
        xpValue.transform.localPosition = new Vector3(xpBox.Width / 2f - xpValue.Width / 2f, xpValue.Height + 27f / 180f, -0.1f);
        SpriteBase bonusBox = SpriteLoader.GetSpriteLoader().CreateStretchedBorderedSprite("textures/UI/panels/BPanelSheet01", new Vector4(202f, 2f, 230f, 54f), 420f / 180f, 288f / 180f, 12, 12, 26, 26);
        expBox.AddChild(bonusBox);
        bonusBox.transform.localPosition = new Vector3(expBox.Width - bonusBox.Width - xOffset, expBox.Height - bonusBox.Height - 144f / 180f, -0.05f);
        TextMeshBase bonusLabel = TextMeshBase.CreateNew("fonts/DDcalli_15");
        bonusLabel.DefaultColor = lightTextColour;
        bonusLabel.Text = textManager.GetText("ScoreScreen_Bonus");
        bonusBox.AddChild(bonusLabel);
        bonusLabel.transform.localPosition = new Vector3(bonusBox.Width / 2f - bonusLabel.Width / 2f, bonusBox.Height - 45f / 180f, -0.1f);
        TextMeshBase bonusValue = TextMeshBase.CreateNew("fonts/PortCred_16");
        bonusValue.DefaultColor = darkTextColour;
        bonusBox.AddChild(bonusValue);
        bonusValue.Text = scoreData.bonusXP.ToString();
        bonusValue.transform.localPosition = new Vector3(bonusBox.Width / 2f - bonusValue.Width / 2f, bonusValue.Height + 27f / 180f, -0.1f);
        // The dark green channel is 128/256, which is exactly 0.5.
        var xpBarColour = new Color(0.0f, 128f / 256f, 0.0f, 1f);
        var bonusXpColour = new Color(0.0f, 1f, 0.0f, 1f);
        // The bar's maximum is total XP, and its filled part is the XP earned without bonus. The
        // background is bright green, so the unfilled tail shows the bonus. With 500 total and 100
        // bonus, 400 of 500 is dark green and the last fifth is bright green.
        StatBarDisplay xpBar = StatBarDisplay.CreateNew(scoreData.totalXP, scoreData.totalXP - scoreData.bonusXP, 780f / 180f, 60f / 180f, bonusXpColour, xpBarColour,
            xpBarColour, false, false, false);
        expBox.AddChild(xpBar);
        // The spacing is taken from healthTilesBar's height, which has the same 60/180 height as
        // this bar.
        xpBar.transform.localPosition = new Vector3(0.35f, xpBox.transform.localPosition.y - healthTilesBar.Height - 18f / 180f, -0.1f);
        xpBar.CurrentValue = scoreData.totalXP - scoreData.bonusXP;
        // This atlas sprite is 228 pixels wide (about 1.27 units) and 42/30, or 1.4 units, tall.
        // It is centred horizontally in expBox, 0.32 units above the bottom, and the
        // level-difference title sits inside its top.
        SpriteBase sprite = SpriteLoader.GetSpriteLoader().CreateSprite("textures/UI/panels/ScoreAtlas", new Vector4(848f, 179f, 886f, 221f), 228f / 180f, 42f / 30f);
        expBox.AddChild(sprite);
        sprite.transform.localPosition = new Vector3(expBox.Width / 2f - sprite.Width / 2f, 0.32f, -0.05f);
        TextMeshBase lvlDiffLabel = TextMeshBase.CreateNew("fonts/DDcalli_15");
        lvlDiffLabel.Alignment = TextAlignment.Center;
        lvlDiffLabel.DefaultColor = lightTextColour;
        lvlDiffLabel.Text = textManager.GetText("ScoreScreen_lvlDiff");
        sprite.AddChild(lvlDiffLabel);
        lvlDiffLabel.transform.localPosition = new Vector3(sprite.Width / 2f - lvlDiffLabel.Width / 2f, sprite.Height - 54f / 180f, -0.1f);
        // The average box is 282 pixels wide. Its right edge overlaps the centre sprite's left
        // edge by 18 pixels, and the max box at 306 overlaps the sprite's right edge by the same
        // amount.
        SpriteBase avgExpBox = SpriteLoader.GetSpriteLoader().CreateStretchedBorderedSprite("textures/UI/panels/BPanelSheet01", new Vector4(202f, 2f, 230f, 54f), 282f / 180f, 288f / 180f, 12, 12, 26, 26);
        expBox.AddChild(avgExpBox);
        avgExpBox.transform.localPosition = new Vector3(sprite.transform.localPosition.x - avgExpBox.Width + 18f / 180f, xOffset, -0.05f);
        TextMeshBase avgExpLabel = TextMeshBase.CreateNew("fonts/DDcalli_15");
        avgExpLabel.DefaultColor = lightTextColour;
        avgExpLabel.Text = textManager.GetText("ScoreScreen_Avg");
        avgExpBox.AddChild(avgExpLabel);
        avgExpLabel.transform.localPosition = new Vector3(avgExpBox.Width / 2f - avgExpLabel.Width / 2f, avgExpBox.Height - 45f / 180f, -0.1f);
        TextMeshBase avgExpValue = TextMeshBase.CreateNew("fonts/PortCred_16");
        avgExpValue.DefaultColor = darkTextColour;
        avgExpBox.AddChild(avgExpValue);
        // Prints up to two decimals and drops trailing zeros, so 2 becomes "2" and 7/3 becomes
        // "2.33". A negative average is shown as is.
        avgExpValue.Text = string.Format("{0:0.##}", avgExp);
        avgExpValue.transform.localPosition = new Vector3(avgExpBox.Width / 2f - avgExpValue.Width / 2f, avgExpValue.Height + 27f / 180f, -0.1f);
        SpriteBase maxExpBox = SpriteLoader.GetSpriteLoader().CreateStretchedBorderedSprite("textures/UI/panels/BPanelSheet01", new Vector4(202f, 2f, 230f, 54f), 282f / 180f, 288f / 180f, 12, 12, 26, 26);
        expBox.AddChild(maxExpBox);
        maxExpBox.transform.localPosition = new Vector3(sprite.transform.localPosition.x + sprite.Width - 18f / 180f, xOffset, -0.05f);
        TextMeshBase maxExpLabel = TextMeshBase.CreateNew("fonts/DDcalli_15");
        maxExpLabel.DefaultColor = lightTextColour;
        maxExpLabel.Text = textManager.GetText("ScoreScreen_Max");
        maxExpBox.AddChild(maxExpLabel);
        maxExpLabel.transform.localPosition = new Vector3(maxExpBox.Width / 2f - maxExpLabel.Width / 2f, maxExpBox.Height - 45f / 180f, -0.1f);
        TextMeshBase maxExpValue = TextMeshBase.CreateNew("fonts/PortCred_16");
        maxExpValue.DefaultColor = darkTextColour;
        maxExpBox.AddChild(maxExpValue);
        // This is the largest counted level difference, shown as an integer and never below 0.
        maxExpValue.Text = maxExp.ToString();
        maxExpValue.transform.localPosition = new Vector3(maxExpBox.Width / 2f - maxExpValue.Width / 2f, maxExpValue.Height + 27f / 180f, -0.1f);
    }
}
