using UnityEngine;

/// <summary>
/// End-of-run summary panel. The whole layout is built once from a single ScoreData in
/// PopulatePanel. The panel is never removed automatically.
/// </summary>
public class MainStatPanel : InfoPanelBase
{
    private ScoreData scoreData;
    public MainStatPanel() : base()
    {
    }

    protected override void SetupDDGameObject()
    {
        base.SetupDDGameObject();
        // The summary stays up until code closes it explicitly, instead of going away on the base
        // class's usual triggers.
        RemoveOn = RemoveOnEnum.Never;
    }

    /// <summary>
    /// Order matters here: scoreData must be assigned before PopulatePanel runs, because
    /// PopulatePanel reads it throughout. The panel is shown only after it is built, and then
    /// refreshed.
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
        Color color1 = new Color(0.24f, 0.12f, 0.0f);
        Color color2 = new Color(byte.MaxValue / (float)byte.MaxValue, 238f / byte.MaxValue, 221f / byte.MaxValue);
        // Sizes and offsets throughout are written as a count over 180. For example, 3840/180 ≈
        // 21.33 wide and 2610/180 = 14.5 high for the paper background.
        SpriteBase paperSprite = SpriteLoader.GetSpriteLoader().CreatePaperSprite(3840f / 180f, 2610f / 180f, 3);
        SetBackground(paperSprite);
        SpriteBase borderedSprite1 = SpriteLoader.GetSpriteLoader().CreateBorderedSprite("textures/UI/panels/ScoreAtlas", new Vector4(645f, 192f, 723f, 270f), paperSprite.Width, paperSprite.Height, 26, 26, false);
        AddChild(borderedSprite1);
        // The border sits slightly down-right of the paper and at a larger z than the content,
        // which keeps it behind the text and boxes.
        borderedSprite1.transform.localPosition = new Vector3(0.2f, -0.2f, 0.1f);
        string text1 = string.Empty;
        Vector4 headingRect;
        // Survival is checked first, so a run that did not survive always shows the defeat heading
        // whatever victory holds. Only surviving runs can show retreat or victory, and each
        // outcome selects its own strip from the score atlas.
        if (!scoreData.survival)
        {
            text1 += TextManager.Text("Score_Heading_Defeat");
            headingRect = new Vector4(2f, 2f, 636f, 65f);
        }
        else if (!scoreData.victory)
        {
            text1 += TextManager.Text("Score_Heading_Retreat");
            headingRect = new Vector4(2f, 134f, 636f, 197f);
        }
        else
        {
            text1 += TextManager.Text("Score_Heading_Victory");
            headingRect = new Vector4(2f, 68f, 636f, 131f);
        }
        string her2 = text1 + " " + InfoCarrier.GetInfoCarrier().DungeonName + " " + TextManager.Text("Score_Heading_As_A") + " ";
        // A race name that is null, empty or a single space is left out, giving "... as a Class!"
        // rather than "... as a  Class!" with a doubled space.
        if (InfoCarrier.GetInfoCarrier().RaceName == " " || string.IsNullOrEmpty(InfoCarrier.GetInfoCarrier().RaceName))
        {
            her2 = her2 + InfoCarrier.GetInfoCarrier().ClassName + "!";
        }
        else
        {
            string her1 = her2;
            her2 = her1 + InfoCarrier.GetInfoCarrier().RaceName + " " + InfoCarrier.GetInfoCarrier().ClassName + "!";
        }
        SpriteBase spriteBase1 = SpriteLoader.GetSpriteLoader().CreateSprite("textures/UI/panels/ScoreAtlas", headingRect, 3804f / 180f, 378f / 180f);
        AddChild(spriteBase1);
        // The heading strip is pinned to the top edge of the panel, so its y depends on Height
        // already being set by the background.
        spriteBase1.transform.localPosition = new Vector3(0.0f, Height - spriteBase1.Height, -0.09f);
        TextMeshBase textMeshBase1 = TextMeshBase.CreateNew("fonts/DDcalli_18");
        AddChild(textMeshBase1);
        textMeshBase1.DefaultColor = color2;
        textMeshBase1.Width = 3840f / 180f;
        textMeshBase1.Text = ((string)(her2));
        textMeshBase1.transform.localPosition = new Vector3(480f / 180f, Height - 0.75f, -0.1f);
        // The recorded statistic is the composed heading text. It is already localised and
        // includes the dungeon, race and class names, not just an outcome code.
        EventManager.AddEvent(new SaveStatEvent("RunEnd", her2));
        float xOffset = 36f / 180f;
        // Stats box, top section. Its four sub-boxes are children of it, so their positions are
        // relative to its corner: two at the top inset by xOffset and 144/180 from the top, and
        // two at the bottom inset by xOffset on both axes.
        SpriteBase borderedSprite2 = SpriteLoader.GetSpriteLoader().CreateStretchedBorderedSprite("textures/UI/panels/BPanelSheet01", new Vector4(202f, 2f, 230f, 54f), 912f / 180f, 744f / 180f, 12, 12, 26, 26);
        AddChild(borderedSprite2);
        borderedSprite2.transform.localPosition = new Vector3(480f / 180f, Height - borderedSprite2.Height - 312f / 180f, -0.05f);
        TextMeshBase textMeshBase2 = TextMeshBase.CreateNew("fonts/DDcalli_18");
        textMeshBase2.DefaultColor = color2;
        textMeshBase2.Text = textManager.GetText("ScoreScreen_Stats");
        AddChild(textMeshBase2);
        textMeshBase2.transform.localPosition = new Vector3(borderedSprite2.transform.localPosition.x + 54f / 180f, borderedSprite2.transform.localPosition.y + borderedSprite2.Height - 45f / 180f, -0.1f);
        SpriteBase borderedSprite3 = SpriteLoader.GetSpriteLoader().CreateStretchedBorderedSprite("textures/UI/panels/BPanelSheet01", new Vector4(202f, 2f, 230f, 54f), 420f / 180f, 288f / 180f, 12, 12, 26, 26);
        borderedSprite2.AddChild(borderedSprite3);
        borderedSprite3.transform.localPosition = new Vector3(xOffset, borderedSprite2.Height - borderedSprite3.Height - 144f / 180f, -0.05f);
        TextMeshBase textMeshBase3 = TextMeshBase.CreateNew("fonts/DDcalli_15");
        textMeshBase3.DefaultColor = color2;
        textMeshBase3.Text = textManager.GetText("ScoreScreen_Time");
        borderedSprite3.AddChild(textMeshBase3);
        textMeshBase3.transform.localPosition = new Vector3(borderedSprite3.Width / 2f - textMeshBase3.Width / 2f, borderedSprite3.Height - 45f / 180f, -0.1f);
        // This splits playTime into minutes and zero-padded seconds. With integer seconds, 125
        // gives "2:05" and 59 gives "0:59".
        var text2 = scoreData.playTime / 60 + ":" + string.Format("{0:00}", scoreData.playTime - scoreData.playTime / 60 * 60);
        TextMeshBase textMeshBase4 = TextMeshBase.CreateNew("fonts/PortCred_16");
        textMeshBase4.DefaultColor = color1;
        borderedSprite3.AddChild(textMeshBase4);
        textMeshBase4.Text = text2;
        // The value sits near the bottom of its box and the label near the top, both centred
        // horizontally using their own measured widths. That means Text must be set before Width
        // is read.
        textMeshBase4.transform.localPosition = new Vector3(borderedSprite3.Width / 2f - textMeshBase4.Width / 2f, textMeshBase4.Height + 27f / 180f, -0.1f);
        SpriteBase borderedSprite4 = SpriteLoader.GetSpriteLoader().CreateStretchedBorderedSprite("textures/UI/panels/BPanelSheet01", new Vector4(202f, 2f, 230f, 54f), 420f / 180f, 288f / 180f, 12, 12, 26, 26);
        borderedSprite2.AddChild(borderedSprite4);
        borderedSprite4.transform.localPosition = new Vector3(borderedSprite2.Width - borderedSprite4.Width - xOffset, borderedSprite2.Height - borderedSprite4.Height - 144f / 180f, -0.05f);
        TextMeshBase textMeshBase5 = TextMeshBase.CreateNew("fonts/DDcalli_15");
        textMeshBase5.DefaultColor = color2;
        textMeshBase5.Text = textManager.GetText("ScoreScreen_Damage");
        borderedSprite4.AddChild(textMeshBase5);
        textMeshBase5.transform.localPosition = new Vector3(borderedSprite3.Width / 2f - textMeshBase5.Width / 2f, borderedSprite3.Height - 45f / 180f, -0.1f);
        TextMeshBase textMeshBase6 = TextMeshBase.CreateNew("fonts/PortCred_16");
        textMeshBase6.DefaultColor = color1;
        borderedSprite4.AddChild(textMeshBase6);
        textMeshBase6.Text = scoreData.totalDamageDealt.ToString();
        textMeshBase6.transform.localPosition = new Vector3(borderedSprite3.Width / 2f - textMeshBase6.Width / 2f, textMeshBase6.Height + 27f / 180f, -0.1f);
        SpriteBase borderedSprite5 = SpriteLoader.GetSpriteLoader().CreateStretchedBorderedSprite("textures/UI/panels/BPanelSheet01", new Vector4(202f, 2f, 230f, 54f), 420f / 180f, 288f / 180f, 12, 12, 26, 26);
        borderedSprite2.AddChild(borderedSprite5);
        borderedSprite5.transform.localPosition = new Vector3(xOffset, xOffset, -0.05f);
        TextMeshBase textMeshBase7 = TextMeshBase.CreateNew("fonts/DDcalli_15");
        textMeshBase7.DefaultColor = color2;
        textMeshBase7.Text = textManager.GetText("ScoreScreen_Attacks");
        borderedSprite5.AddChild(textMeshBase7);
        textMeshBase7.transform.localPosition = new Vector3(borderedSprite5.Width / 2f - textMeshBase7.Width / 2f, borderedSprite5.Height - 45f / 180f, -0.1f);
        TextMeshBase textMeshBase8 = TextMeshBase.CreateNew("fonts/PortCred_16");
        textMeshBase8.DefaultColor = color1;
        borderedSprite5.AddChild(textMeshBase8);
        textMeshBase8.Text = scoreData.numAttacks.ToString();
        textMeshBase8.transform.localPosition = new Vector3(borderedSprite5.Width / 2f - textMeshBase8.Width / 2f, textMeshBase8.Height + 27f / 180f, -0.1f);
        SpriteBase borderedSprite6 = SpriteLoader.GetSpriteLoader().CreateStretchedBorderedSprite("textures/UI/panels/BPanelSheet01", new Vector4(202f, 2f, 230f, 54f), 420f / 180f, 288f / 180f, 12, 12, 26, 26);
        borderedSprite2.AddChild(borderedSprite6);
        borderedSprite6.transform.localPosition = new Vector3(borderedSprite2.Width - borderedSprite6.Width - xOffset, xOffset, -0.05f);
        TextMeshBase textMeshBase9 = TextMeshBase.CreateNew("fonts/DDcalli_15");
        textMeshBase9.DefaultColor = color2;
        textMeshBase9.Text = textManager.GetText("ScoreScreen_Mana");
        borderedSprite6.AddChild(textMeshBase9);
        textMeshBase9.transform.localPosition = new Vector3(borderedSprite5.Width / 2f - textMeshBase9.Width / 2f, borderedSprite5.Height - 45f / 180f, -0.1f);
        TextMeshBase textMeshBase10 = TextMeshBase.CreateNew("fonts/PortCred_16");
        textMeshBase10.DefaultColor = color1;
        borderedSprite6.AddChild(textMeshBase10);
        textMeshBase10.Text = scoreData.numManaSpend.ToString();
        textMeshBase10.transform.localPosition = new Vector3(borderedSprite5.Width / 2f - textMeshBase10.Width / 2f, textMeshBase10.Height + 27f / 180f, -0.1f);
        SpriteBase borderedSprite7 = SpriteLoader.GetSpriteLoader().CreateStretchedBorderedSprite("textures/UI/panels/BPanelSheet01", new Vector4(202f, 2f, 230f, 54f), 912f / 180f, 660f / 180f, 12, 12, 26, 26);
        AddChild(borderedSprite7);
        // The regen box is stacked directly below the stats box by subtracting its own height from
        // the stats box's y.
        borderedSprite7.transform.localPosition = new Vector3(480f / 180f, borderedSprite2.transform.localPosition.y - borderedSprite7.Height, -0.05f);
        TextMeshBase textMeshBase11 = TextMeshBase.CreateNew("fonts/DDcalli_18");
        textMeshBase11.DefaultColor = color2;
        textMeshBase11.Text = textManager.GetText("ScoreScreen_Regen");
        AddChild(textMeshBase11);
        textMeshBase11.transform.localPosition = new Vector3(borderedSprite7.transform.localPosition.x + 54f / 180f, borderedSprite7.transform.localPosition.y + borderedSprite7.Height - 45f / 180f, -0.1f);
        SpriteBase borderedSprite8 = SpriteLoader.GetSpriteLoader().CreateStretchedBorderedSprite("textures/UI/panels/BPanelSheet01", new Vector4(202f, 2f, 230f, 54f), 420f / 180f, 288f / 180f, 12, 12, 26, 26);
        borderedSprite7.AddChild(borderedSprite8);
        borderedSprite8.transform.localPosition = new Vector3(borderedSprite7.Width - borderedSprite8.Width - xOffset, borderedSprite7.Height - borderedSprite8.Height - 144f / 180f, -0.05f);
        TextMeshBase textMeshBase12 = TextMeshBase.CreateNew("fonts/DDcalli_15");
        textMeshBase12.DefaultColor = color2;
        textMeshBase12.Text = textManager.GetText("ScoreScreen_Mana");
        borderedSprite8.AddChild(textMeshBase12);
        textMeshBase12.transform.localPosition = new Vector3(borderedSprite8.Width / 2f - textMeshBase12.Width / 2f, borderedSprite8.Height - 45f / 180f, -0.1f);
        TextMeshBase textMeshBase13 = TextMeshBase.CreateNew("fonts/PortCred_16");
        textMeshBase13.DefaultColor = color1;
        borderedSprite8.AddChild(textMeshBase13);
        textMeshBase13.Text = scoreData.manaRegen.ToString();
        textMeshBase13.transform.localPosition = new Vector3(borderedSprite8.Width / 2f - textMeshBase13.Width / 2f, textMeshBase13.Height + 27f / 180f, -0.1f);
        SpriteBase borderedSprite9 = SpriteLoader.GetSpriteLoader().CreateStretchedBorderedSprite("textures/UI/panels/BPanelSheet01", new Vector4(202f, 2f, 230f, 54f), 420f / 180f, 288f / 180f, 12, 12, 26, 26);
        borderedSprite7.AddChild(borderedSprite9);
        borderedSprite9.transform.localPosition = new Vector3(xOffset, borderedSprite7.Height - borderedSprite9.Height - 144f / 180f, -0.05f);
        TextMeshBase textMeshBase14 = TextMeshBase.CreateNew("fonts/DDcalli_15");
        textMeshBase14.DefaultColor = color2;
        textMeshBase14.Text = textManager.GetText("ScoreScreen_Health");
        borderedSprite9.AddChild(textMeshBase14);
        textMeshBase14.transform.localPosition = new Vector3(borderedSprite9.Width / 2f - textMeshBase14.Width / 2f, borderedSprite9.Height - 45f / 180f, -0.1f);
        TextMeshBase textMeshBase15 = TextMeshBase.CreateNew("fonts/PortCred_16");
        textMeshBase15.DefaultColor = color1;
        borderedSprite9.AddChild(textMeshBase15);
        textMeshBase15.Text = scoreData.healthRegen.ToString();
        textMeshBase15.transform.localPosition = new Vector3(borderedSprite9.Width / 2f - textMeshBase15.Width / 2f, textMeshBase15.Height + 27f / 180f, -0.1f);
        var color3 = new Color(207f / byte.MaxValue, 0.0f, 0.0f, 1f);
        var color4 = new Color(0.0f, 76f / byte.MaxValue, 1f, 1f);
        var color5 = new Color(44f / byte.MaxValue, 44f / byte.MaxValue, 44f / byte.MaxValue, 1f);
        // The bar's maximum is tiles used plus tiles wasted, and its fill is tiles used. So 30
        // used and 10 wasted fills 3/4 of the bar, and the grey background shows the wasted share.
        // When both are zero, the maximum is zero.
        StatBarDisplay statBarDisplay1 = StatBarDisplay.CreateNew(scoreData.healthTiles + scoreData.healthTilesWasted, scoreData.healthTiles, 780f / 180f, 60f / 180f, color5,
            color3, color3, false, false, false);
        borderedSprite7.AddChild(statBarDisplay1);
        statBarDisplay1.transform.localPosition = new Vector3(0.35f, borderedSprite9.transform.localPosition.y - statBarDisplay1.Height, -0.1f);
        statBarDisplay1.CurrentValue = scoreData.healthTiles;
        TextMeshBase textMeshBase16 = TextMeshBase.CreateNew("fonts/Harmony");
        statBarDisplay1.AddChild(textMeshBase16);
        textMeshBase16.Text = scoreData.healthTiles.ToString();
        // Used count goes at the left end just above the bar, and wasted count is right-aligned at
        // the other end.
        textMeshBase16.transform.localPosition = new Vector3(6f / 180f, statBarDisplay1.Height, -0.1f);
        TextMeshBase textMeshBase17 = TextMeshBase.CreateNew("fonts/Harmony");
        statBarDisplay1.AddChild(textMeshBase17);
        textMeshBase17.Text = scoreData.healthTilesWasted.ToString();
        textMeshBase17.transform.localPosition = new Vector3(statBarDisplay1.Width - textMeshBase17.Width - 6f / 180f, statBarDisplay1.Height, -0.1f);
        StatBarDisplay statBarDisplay2 = StatBarDisplay.CreateNew(scoreData.manaTiles + scoreData.manaTilesWasted, scoreData.manaTiles, 780f / 180f, 60f / 180f, color5,
            color4, color4, false, false, false);
        borderedSprite7.AddChild(statBarDisplay2);
        // The mana bar sits directly under the health bar, one bar-height lower.
        statBarDisplay2.transform.localPosition = new Vector3(0.35f, statBarDisplay1.transform.localPosition.y - statBarDisplay1.Height, -0.1f);
        statBarDisplay2.CurrentValue = scoreData.manaTiles;
        TextMeshBase textMeshBase18 = TextMeshBase.CreateNew("fonts/Harmony");
        statBarDisplay2.AddChild(textMeshBase18);
        textMeshBase18.Text = scoreData.manaTiles.ToString();
        textMeshBase18.transform.localPosition = new Vector3(6f / 180f, statBarDisplay2.Height, -0.1f);
        TextMeshBase textMeshBase19 = TextMeshBase.CreateNew("fonts/Harmony");
        statBarDisplay2.AddChild(textMeshBase19);
        textMeshBase19.Text = scoreData.manaTilesWasted.ToString();
        textMeshBase19.transform.localPosition = new Vector3(statBarDisplay2.Width - textMeshBase19.Width - 6f / 180f, statBarDisplay2.Height, -0.1f);
        // A small grey swatch is drawn in the bar background colour, next to the "Wasted" label,
        // as a key for the unfilled part of the bars. The "Tiles" label sits at the left on the
        // same row.
        SpriteBase blankSprite = SpriteLoader.GetSpriteLoader().CreateBlankSprite(36f / 180f, 54f / 180f, false);
        borderedSprite7.AddChild(blankSprite);
        blankSprite.SetColor(color5, 0.0f);
        blankSprite.transform.localPosition = new Vector3(0.35f + statBarDisplay1.Width - blankSprite.Width, statBarDisplay2.transform.localPosition.y - blankSprite.Height - 6f / 180f, -0.1f);
        TextMeshBase textMeshBase20 = TextMeshBase.CreateNew("fonts/Harmony");
        borderedSprite7.AddChild(textMeshBase20);
        textMeshBase20.DefaultColor = color1;
        textMeshBase20.Text = textManager.GetText("ScoreScreen_Wasted");
        textMeshBase20.transform.localPosition = new Vector3(blankSprite.transform.localPosition.x - textMeshBase20.Width - 36f / 180f, statBarDisplay2.transform.localPosition.y - 6f / 180f, -0.1f);
        TextMeshBase textMeshBase21 = TextMeshBase.CreateNew("fonts/Harmony");
        borderedSprite7.AddChild(textMeshBase21);
        textMeshBase21.DefaultColor = color1;
        textMeshBase21.Text = textManager.GetText("ScoreScreen_Tiles");
        textMeshBase21.transform.localPosition = new Vector3(0.4f, statBarDisplay2.transform.localPosition.y - 6f / 180f, -0.1f);
        SpriteBase borderedSprite10 = SpriteLoader.GetSpriteLoader().CreateStretchedBorderedSprite("textures/UI/panels/BPanelSheet01", new Vector4(202f, 2f, 230f, 54f), 912f / 180f, 840f / 180f, 12, 12, 26, 26);
        AddChild(borderedSprite10);
        // The experience box is stacked below the regen box in the same way.
        borderedSprite10.transform.localPosition = new Vector3(480f / 180f, borderedSprite7.transform.localPosition.y - borderedSprite10.Height, -0.05f);
        TextMeshBase textMeshBase22 = TextMeshBase.CreateNew("fonts/DDcalli_18");
        textMeshBase22.DefaultColor = color2;
        textMeshBase22.Text = textManager.GetText("ScoreScreen_Exp");
        AddChild(textMeshBase22);
        textMeshBase22.transform.localPosition = new Vector3(borderedSprite10.transform.localPosition.x + 54f / 180f, borderedSprite10.transform.localPosition.y + borderedSprite10.Height - 45f / 180f, -0.1f);
        var numExp = 0;
        var numEnemies = 0;
        var maxExp = 0;
        float avgExp = 0;
        var currentLevelUp = 0;
        // Activity entries are walked in order. currentLevelUp keeps the most recent positive
        // levelUp, so each enemy is compared against the level reached before it appeared. Entries
        // with levelUp of zero or less leave it unchanged.
        foreach (var activityListStruct in scoreData.activityList)
        {
            if (activityListStruct.levelUp > 0)
            {
                currentLevelUp = activityListStruct.levelUp;
            }

            // Only entries with an enemy below level 11 that does not carry NoExperienceEffect
            // count toward the average and maximum. All other entries are skipped, apart from any
            // level-up they record.
            if (activityListStruct.enemy != null && activityListStruct.enemy.Level < 11 && !activityListStruct.enemy.Effects.CheckEffect(typeof(NoExperienceEffect)))
            {
                // levelDiff can be negative when the enemy is below the current level. It still
                // lowers the sum, but maxExp starts at 0 and so never shows below 0. For example,
                // enemies of level 3 and 5 after a level-up to 2 give diffs 1 and 3, an average of
                // 2 and a maximum of 3.
                var levelDiff = activityListStruct.enemy.Level - currentLevelUp;
                numExp += levelDiff;
                numEnemies++;
                if (levelDiff > maxExp)
                {
                    maxExp = levelDiff;
                }
            }
        }

        // With no counted enemies this float division yields NaN rather than throwing, so the
        // value is replaced with 0 just after.
        avgExp = numExp / (float)numEnemies;
        if (numEnemies == 0)
        {
            avgExp = 0.0f;
        }

        SpriteBase borderedSprite11 = SpriteLoader.GetSpriteLoader().CreateStretchedBorderedSprite("textures/UI/panels/BPanelSheet01", new Vector4(202f, 2f, 230f, 54f), 420f / 180f, 288f / 180f, 12, 12, 26, 26);
        borderedSprite10.AddChild(borderedSprite11);
        borderedSprite11.transform.localPosition = new Vector3(xOffset, borderedSprite10.Height - borderedSprite11.Height - 144f / 180f, -0.05f);
        TextMeshBase textMeshBase23 = TextMeshBase.CreateNew("fonts/DDcalli_15");
        textMeshBase23.DefaultColor = color2;
        textMeshBase23.Text = textManager.GetText("ScoreScreen_XP");
        borderedSprite11.AddChild(textMeshBase23);
        textMeshBase23.transform.localPosition = new Vector3(borderedSprite11.Width / 2f - textMeshBase23.Width / 2f, borderedSprite11.Height - 45f / 180f, -0.1f);
        TextMeshBase textMeshBase24 = TextMeshBase.CreateNew("fonts/PortCred_16");
        textMeshBase24.DefaultColor = color1;
        borderedSprite11.AddChild(textMeshBase24);
        textMeshBase24.Text = scoreData.totalXP.ToString();
        textMeshBase24.transform.localPosition = new Vector3(borderedSprite11.Width / 2f - textMeshBase24.Width / 2f, textMeshBase24.Height + 27f / 180f, -0.1f);
        SpriteBase borderedSprite12 = SpriteLoader.GetSpriteLoader().CreateStretchedBorderedSprite("textures/UI/panels/BPanelSheet01", new Vector4(202f, 2f, 230f, 54f), 420f / 180f, 288f / 180f, 12, 12, 26, 26);
        borderedSprite10.AddChild(borderedSprite12);
        borderedSprite12.transform.localPosition = new Vector3(borderedSprite10.Width - borderedSprite12.Width - xOffset, borderedSprite10.Height - borderedSprite12.Height - 144f / 180f, -0.05f);
        TextMeshBase textMeshBase25 = TextMeshBase.CreateNew("fonts/DDcalli_15");
        textMeshBase25.DefaultColor = color2;
        textMeshBase25.Text = textManager.GetText("ScoreScreen_Bonus");
        borderedSprite12.AddChild(textMeshBase25);
        textMeshBase25.transform.localPosition = new Vector3(borderedSprite12.Width / 2f - textMeshBase25.Width / 2f, borderedSprite12.Height - 45f / 180f, -0.1f);
        TextMeshBase textMeshBase26 = TextMeshBase.CreateNew("fonts/PortCred_16");
        textMeshBase26.DefaultColor = color1;
        borderedSprite12.AddChild(textMeshBase26);
        textMeshBase26.Text = scoreData.bonusXP.ToString();
        textMeshBase26.transform.localPosition = new Vector3(borderedSprite12.Width / 2f - textMeshBase26.Width / 2f, textMeshBase26.Height + 27f / 180f, -0.1f);
        var color6 = new Color(0.0f, 128f / 256f, 0.0f, 1f);
        var color7 = new Color(0.0f, 1f, 0.0f, 1f);
        // The XP bar's maximum is total XP and its fill is XP without the bonus. The bright green
        // background therefore shows the bonus share: 500 total with 100 bonus fills 400 of 500 in
        // dark green. If bonusXP exceeds totalXP, the fill goes negative.
        StatBarDisplay statBarDisplay3 = StatBarDisplay.CreateNew(scoreData.totalXP, scoreData.totalXP - scoreData.bonusXP, 780f / 180f, 60f / 180f, color7, color6,
            color6, false, false, false);
        borderedSprite10.AddChild(statBarDisplay3);
        // The spacing is taken from statBarDisplay1's height, which has the same 60/180 height as
        // this bar.
        statBarDisplay3.transform.localPosition = new Vector3(0.35f, borderedSprite11.transform.localPosition.y - statBarDisplay1.Height - 18f / 180f, -0.1f);
        statBarDisplay3.CurrentValue = scoreData.totalXP - scoreData.bonusXP;
        SpriteBase sprite = SpriteLoader.GetSpriteLoader().CreateSprite("textures/UI/panels/ScoreAtlas", new Vector4(848f, 179f, 886f, 221f), 228f / 180f, 42f / 30f);
        borderedSprite10.AddChild(sprite);
        // The level-difference strip is centred horizontally in the experience box. The average
        // and maximum boxes hang off its left and right edges, overlapping it by 18/180 on each
        // side.
        sprite.transform.localPosition = new Vector3(borderedSprite10.Width / 2f - sprite.Width / 2f, 0.32f, -0.05f);
        TextMeshBase textMeshBase27 = TextMeshBase.CreateNew("fonts/DDcalli_15");
        textMeshBase27.Alignment = TextAlignment.Center;
        textMeshBase27.DefaultColor = color2;
        textMeshBase27.Text = textManager.GetText("ScoreScreen_lvlDiff");
        sprite.AddChild(textMeshBase27);
        textMeshBase27.transform.localPosition = new Vector3(sprite.Width / 2f - textMeshBase27.Width / 2f, sprite.Height - 54f / 180f, -0.1f);
        SpriteBase borderedSprite13 = SpriteLoader.GetSpriteLoader().CreateStretchedBorderedSprite("textures/UI/panels/BPanelSheet01", new Vector4(202f, 2f, 230f, 54f), 282f / 180f, 288f / 180f, 12, 12, 26, 26);
        borderedSprite10.AddChild(borderedSprite13);
        borderedSprite13.transform.localPosition = new Vector3(sprite.transform.localPosition.x - borderedSprite13.Width + 18f / 180f, xOffset, -0.05f);
        TextMeshBase textMeshBase28 = TextMeshBase.CreateNew("fonts/DDcalli_15");
        textMeshBase28.DefaultColor = color2;
        textMeshBase28.Text = textManager.GetText("ScoreScreen_Avg");
        borderedSprite13.AddChild(textMeshBase28);
        textMeshBase28.transform.localPosition = new Vector3(borderedSprite13.Width / 2f - textMeshBase28.Width / 2f, borderedSprite13.Height - 45f / 180f, -0.1f);
        TextMeshBase textMeshBase29 = TextMeshBase.CreateNew("fonts/PortCred_16");
        textMeshBase29.DefaultColor = color1;
        borderedSprite13.AddChild(textMeshBase29);
        // Shows up to two decimals with trailing zeros dropped, so 2 shows as "2" and 1.666… as
        // "1.67".
        textMeshBase29.Text = string.Format("{0:0.##}", avgExp);
        textMeshBase29.transform.localPosition = new Vector3(borderedSprite13.Width / 2f - textMeshBase29.Width / 2f, textMeshBase29.Height + 27f / 180f, -0.1f);
        SpriteBase borderedSprite14 = SpriteLoader.GetSpriteLoader().CreateStretchedBorderedSprite("textures/UI/panels/BPanelSheet01", new Vector4(202f, 2f, 230f, 54f), 282f / 180f, 288f / 180f, 12, 12, 26, 26);
        borderedSprite10.AddChild(borderedSprite14);
        borderedSprite14.transform.localPosition = new Vector3(sprite.transform.localPosition.x + sprite.Width - 18f / 180f, xOffset, -0.05f);
        TextMeshBase textMeshBase30 = TextMeshBase.CreateNew("fonts/DDcalli_15");
        textMeshBase30.DefaultColor = color2;
        textMeshBase30.Text = textManager.GetText("ScoreScreen_Max");
        borderedSprite14.AddChild(textMeshBase30);
        textMeshBase30.transform.localPosition = new Vector3(borderedSprite14.Width / 2f - textMeshBase30.Width / 2f, borderedSprite14.Height - 45f / 180f, -0.1f);
        TextMeshBase textMeshBase31 = TextMeshBase.CreateNew("fonts/PortCred_16");
        textMeshBase31.DefaultColor = color1;
        borderedSprite14.AddChild(textMeshBase31);
        textMeshBase31.Text = maxExp.ToString();
        textMeshBase31.transform.localPosition = new Vector3(borderedSprite14.Width / 2f - textMeshBase31.Width / 2f, textMeshBase31.Height + 27f / 180f, -0.1f);
    }
}
