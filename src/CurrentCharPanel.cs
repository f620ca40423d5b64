/*
 * Builds and keeps up to date one side panel that sums up the run being set up. It shows the
 * dungeon, quest, race, class, the queued building preparations and their gold cost, and holds
 * buttons to play, cancel, repeat the previous run or start a random one. CreateNew makes the
 * shared instance, and PopulatePanel then creates every sprite, text and button once, each placed
 * relative to the ones before it. RefreshPanel rereads InfoCarrier, KingdomManager and the quest
 * manager, then rewrites texts, images, click handlers and enabled flags. setState sets the flags
 * for a KingdomState and ends by calling RefreshPanel.
 */
using UnityEngine;
using System.Collections.Generic;

public class CurrentCharPanel : InfoPanelBase
{
    /// <summary>
    /// playButton and cancelButton start disabled in PopulatePanel, and only setState enables them.
    /// RefreshPanel rebuilds the cancel handlers and moves both buttons in depth.
    /// </summary>
    public PaperTextButton playButton;
    public PaperTextButton cancelButton;
    /// <summary>
    /// Both buttons are created with no click handlers. RefreshPanel clears their handlers and adds
    /// them again on every call.
    /// </summary>
    public ButtonBase prevRunButton;
    public ButtonBase randomRunButton;
    public ToggleButton mapButton;
    public ToggleButton raceClassButton;
    public ToggleButton prepsButton;
    public ToggleButton autoAdvanceButton;
    public TextMeshBase titleText;
    public TextMeshBase titleTextShadow;
    public TextMeshBase dungeonText_To;
    public TextMeshBase dungeonText;
    public TextMeshBase raceClassText_As;
    public TextMeshBase raceText;
    public TextMeshBase classText;
    public TextMeshBase prepText_With;
    public TextMeshBase prepText_Cost;
    public TextMeshBase prepText_Gold;
    public TextMeshBase autoAdvanceText;
    public TextMeshBase questText_For;
    public TextMeshBase questText;
    public SpriteBase raceLine;
    public SpriteBase classLine;
    public SpriteBase questLine;
    public SpriteBase raceBox;
    public SpriteBase raceImage;
    public SpriteBase classBox;
    public SpriteBase classImage;
    /// <summary>
    /// When this is non-null, RefreshPanel passes it to itemInfoPanelAddition and brings
    /// itemInfoPanel on screen. When it is null, the panel is moved off screen.
    /// </summary>
    public InventoryItem item;
    public DDGameObject itemInfoPanel;
    public ItemInfoPanel itemInfoPanelAddition;
    /// <summary>
    /// prepLinesList and preparations are filled side by side, one entry each per loop pass in
    /// PopulatePanel, so index i in both lists refers to the same row.
    /// </summary>
    public List<SpriteBase> prepLinesList;
    public List<PreparationLine> preparations;
    /// <summary>
    /// currentClass and currentRace hold the class and race types whose images were last drawn.
    /// RefreshPanel compares them with the InfoCarrier choices and rebuilds an image only when the
    /// choice differs. Both start null.
    /// </summary>
    public System.Type currentClass;
    public System.Type currentRace;

    /// <summary>
    /// Set by the first CreateNew call and returned by every later call, so the panel is built only
    /// once.
    /// </summary>
    private static CurrentCharPanel myPanel;

    /// <summary>
    /// Width of the paper background, which is wider than the panel Width of 6.667 that
    /// PopulatePanel sets.
    /// </summary>
    protected float baseWidth = 7.3333335f;

    /// <summary>
    /// Number of preparation rows that PopulatePanel creates. RefreshPanel fills one row for each
    /// building that has a current preparation, and it indexes both lists by that running count.
    /// The number of such buildings therefore has to stay at or below this value.
    /// </summary>
    protected int maxPreps = 9;

    protected override void SetupDDGameObject()
    {
        base.SetupDDGameObject();
        // This runs after the base setup, so this RemoveOn value is the one left in place.
        this.RemoveOn = RemoveOnEnum.Never;
    }

    /// <summary>
    /// On the first call a new GameObject gets this component and PopulatePanel builds its
    /// contents. Later calls return the stored instance without rebuilding it. Unity's overloaded
    /// == reports a destroyed object as null, so if the panel's object was destroyed a fresh panel
    /// is built.
    /// </summary>
    public static CurrentCharPanel CreateNew()
    {
        if (myPanel == null)
        {
            GameObject obj = new GameObject("CurrentCharPanel");
            myPanel = obj.AddComponent(typeof(CurrentCharPanel)) as CurrentCharPanel;
            myPanel.PopulatePanel();
        }
        return myPanel;
    }

    protected override void PopulatePanel()
    {
        // color1 is a dark brown used for body text and the ruled lines. color2 is a pale cream
        // used for the To, As and With labels, the dungeon name and the cost label.
        Color color1 = new Color(0.24f, 0.12f, 0f, 1f);
        Color color2 = new Color(1f, 0.93333334f, 0.8666667f, 1f);
        ClearBackground();
        SpriteBase background;
        // The background is baseWidth 7.333 wide, while the panel Width is 6.667. Shifting it left
        // by 0.333 makes it overhang the panel by 0.333 on each side. Its z of 0.1 is larger than
        // the z of every other child, all of which use zero or a negative z.
        background = SpriteLoader.GetSpriteLoader().CreatePaperSprite(baseWidth, 16.5f, 0);
        background.gameObject.AddComponent<BoxCollider>();
        AddChild(background);
        background.transform.localPosition = new Vector3(-0.33333334f, 0f,.1f);
        // Height and Width must be set before any child is placed, because the title, the section
        // buttons and the previous-run button are all positioned from them.
        Height = 16.5f;
        Width = 6.6666665f;
        base.transform.localPosition = new Vector3(20f, 2.5f, 0.0f);
        SpriteBase top = SpriteLoader.GetSpriteLoader().CreateSprite(Directory.UIpanels + "BPanelSheet01", new Vector4(202, 223, 407, 273), 7.0333333f, 1.7f);
        SpriteBase bottom = SpriteLoader.GetSpriteLoader().CreateSprite(Directory.UIpanels + "BPanelSheet01", new Vector4(202, 56, 407, 222), 7.0333333f, 5.5666666f);
        background.AddChild(top);
        // The top strip is placed 1.367 below the background's top edge, which is at y 16.5. That
        // puts its origin at y 15.133.
        top.transform.localPosition = new Vector3(0f, background.Height - 1.3666667f,-.1f);
        background.AddChild(bottom);
        bottom.transform.localPosition = new Vector3(0f, -0.16666667f,-.1f);
        titleText = TextMeshBase.CreateNew("fonts/PortCred_20");
        titleText.DefaultColor = Color.white;
        titleText.Text = textManager.GetText("AdvPerm_Permit");
        AddChild(titleText);
        // The title is centred as Width/2 minus half its own width. A title 4 wide therefore
        // starts at 3.333 - 2 = 1.333. It sits 0.2 below the panel's top edge.
        titleText.transform.localPosition = new Vector3((Width / 2f) - (titleText.Width / 2f), Height - 0.2f,-0.1f);
        titleTextShadow = TextMeshBase.CreateNew("fonts/PortCred_20");
        titleTextShadow.DefaultColor = Color.black;
        titleTextShadow.Text = textManager.GetText("AdvPerm_Permit");
        AddChild(titleTextShadow);
        // The shadow copies the title's position, shifted 0.033 right and 0.033 down, with a z
        // 0.01 greater than the title's.
        titleTextShadow.transform.localPosition = titleText.transform.localPosition + new Vector3(0.033333335f, -0.033333335f, 0.01f);
        Vector4 MapbackgroundCoords = new Vector4(202f, 1f, 230f, 55f);
        Vector4 MaphoverCoords = new Vector4(231f, 1f, 259f, 55f);
        Vector4 MapclickCoords = new Vector4(260f, 1f, 288f, 55f);
        // The enabled rectangle is the same as the background rectangle, so the toggled-on face
        // uses the same art as the idle face. The race/class and preparation buttons repeat these
        // four rectangles.
        Vector4 MapenabledCoords = new Vector4(202f, 1f, 230f, 55f);
        // MapWidth is Width + 0.1. Centring with a further 0.2 shift gives x = 3.333 - 3.383 - 0.2
        // = -0.25.
        float MapWidth = Width + 0.1f;
        SpriteBase mapButtonbackground =
            SpriteLoader.GetSpriteLoader().CreateStretchedBorderedSprite(
            Directory.UIpanels + "BPanelSheet01", MapbackgroundCoords, MapWidth, 1.8f, 12, 12, 26, 26);
        SpriteBase mapButtonhover =
            SpriteLoader.GetSpriteLoader().CreateStretchedBorderedSprite(
            Directory.UIpanels + "BPanelSheet01", MaphoverCoords, MapWidth, 1.8f, 12, 12, 26, 26);
        SpriteBase mapButtonclick =
            SpriteLoader.GetSpriteLoader().CreateStretchedBorderedSprite(
            Directory.UIpanels + "BPanelSheet01", MapclickCoords, MapWidth, 1.8f, 12, 12, 26, 26);
        SpriteBase mapButtonenabled =
            SpriteLoader.GetSpriteLoader().CreateStretchedBorderedSprite(
            Directory.UIpanels + "BPanelSheet01", MapenabledCoords, MapWidth, 1.8f, 12, 12, 26, 26);
        mapButton = ToggleButton.CreateNew(MapWidth, 1.8f,
                                                  mapButtonbackground, null, mapButtonhover, mapButtonclick, mapButtonenabled);
        AddChild(mapButton);
        // The button sits below the title: title y, minus the title height, minus a 0.3 gap, minus
        // the button's own height. Later y + Height offsets imply that the button's origin is its
        // lower edge.
        mapButton.transform.localPosition = new Vector3(Width / 2f - mapButton.Width / 2f - 0.2f,
                            titleText.transform.localPosition.y - titleText.Height - 0.3f - mapButton.Height, -0.2f);
        mapButton.ButtonEnabled = true;
        // A click first turns auto-advance off, passing false for both flags, and then switches to
        // the Map state. The race/class and preparation buttons register the same pair of events
        // with their own states.
        mapButton.AddEvent(InputEventType.MouseRelease, typeof(SetAutoAdvanceEvent), new object[] { false, false });
        mapButton.AddEvent(InputEventType.MouseRelease, typeof(SetStateEvent), new object[] { KingdomState.Map });
        dungeonText_To = TextMeshBase.CreateNew("fonts/DDcalli_18");
        dungeonText_To.DefaultColor = color2;
        dungeonText_To.Text = textManager.GetText("AdvPerm_To");
        AddChild(dungeonText_To);
        // The To label sits 0.25 below the button's top edge. The dungeon name is placed after it,
        // 0.1 past the label's measured width and 0.05 higher. The name stays empty until
        // RefreshPanel fills it.
        dungeonText_To.transform.localPosition = new Vector3(mapButton.transform.localPosition.x + 0.3f,
                                                mapButton.transform.localPosition.y + mapButton.Height - 0.25f, -0.3f);
        dungeonText = TextMeshBase.CreateNew("fonts/PortCred_16");
        dungeonText.DefaultColor = color2;
        dungeonText.Text = string.Empty;
        AddChild(dungeonText);
        dungeonText.transform.localPosition = new Vector3(
            dungeonText_To.transform.localPosition.x + dungeonText_To.Width + 0.1f,
            dungeonText_To.transform.localPosition.y + 0.05f, -0.3f);
        questText_For = TextMeshBase.CreateNew("fonts/DDcalli_18");
        questText_For.DefaultColor = color1;
        questText_For.Text = textManager.GetText("AdvPerm_For");
        AddChild(questText_For);
        // The For label is placed near the bottom of the map button, its own height plus 0.2 above
        // the button's lower edge. The quest name follows it just as the dungeon name follows To.
        questText_For.transform.localPosition = new Vector3(mapButton.transform.localPosition.x + 0.3f,
                                                mapButton.transform.localPosition.y + questText_For.Height + 0.2f, -0.3f);
        questText = TextMeshBase.CreateNew("fonts/PortCred_16");
        questText.DefaultColor = color1;
        questText.Text = string.Empty;
        AddChild(questText);
        questText.transform.localPosition = new Vector3(
            questText_For.transform.localPosition.x + questText_For.Width + 0.1f,
            questText_For.transform.localPosition.y + 0.05f, -0.3f);
        // The underline spans the button width minus 0.7 minus the For label's width. It starts
        // where the quest text starts and sits 0.1 above the label's bottom.
        questLine = SpriteLoader.GetSpriteLoader().CreateBlankSprite(
            mapButton.Width - 0.7f - questText_For.Width, 0.033333335f, false);
        AddChild(questLine);
        questLine.SetColor(color1);
        questLine.transform.localPosition = new Vector3(
            questText_For.transform.localPosition.x + questText_For.Width + 0.1f,
            questText_For.transform.localPosition.y - questText_For.Height + 0.1f, -0.3f);
        Vector4 RaceClassbackgroundCoords = new Vector4(202f, 1f, 230f, 55f);
        Vector4 RaceClasshoverCoords = new Vector4(231f, 1f, 259f, 55f);
        Vector4 RaceClassclickCoords = new Vector4(260f, 1f, 288f, 55f);
        Vector4 RaceClassenabledCoords = new Vector4(202f, 1f, 230f, 55f);
        // RaceClassWidth equals MapWidth, so the state sprites below, which are built with
        // MapWidth, match the button's width.
        float RaceClassWidth = Width + 0.1f;
        SpriteBase raceClassButtonbackground =
            SpriteLoader.GetSpriteLoader().CreateStretchedBorderedSprite(
            Directory.UIpanels + "BPanelSheet01", RaceClassbackgroundCoords, MapWidth, 2.5f, 12, 12, 26, 26);
        SpriteBase raceClassButtonhover =
            SpriteLoader.GetSpriteLoader().CreateStretchedBorderedSprite(
            Directory.UIpanels + "BPanelSheet01", RaceClasshoverCoords, MapWidth, 2.5f, 12, 12, 26, 26);
        SpriteBase raceClassButtonclick =
            SpriteLoader.GetSpriteLoader().CreateStretchedBorderedSprite(
            Directory.UIpanels + "BPanelSheet01", RaceClassclickCoords, MapWidth, 2.5f, 12, 12, 26, 26);
        SpriteBase raceClassButtonenabled =
            SpriteLoader.GetSpriteLoader().CreateStretchedBorderedSprite(
            Directory.UIpanels + "BPanelSheet01", RaceClassenabledCoords, MapWidth, 2.5f, 12, 12, 26, 26);
        raceClassButton = ToggleButton.CreateNew(
            RaceClassWidth, 2.5f, raceClassButtonbackground, null, raceClassButtonhover, raceClassButtonclick, raceClassButtonenabled);
        AddChild(raceClassButton);
        // Stacked 0.1 below the map button and centred the same way, giving x = -0.25.
        raceClassButton.transform.localPosition = new Vector3(
            Width / 2f - raceClassButton.Width / 2f - 0.2f,
            mapButton.transform.localPosition.y - raceClassButton.Height - 0.1f, -0.2f);
        raceClassButton.ButtonEnabled = true;
        raceClassButton.AddEvent(InputEventType.MouseRelease, typeof(SetAutoAdvanceEvent), new object[] { false, false });
        raceClassButton.AddEvent(InputEventType.MouseRelease, typeof(SetStateEvent), new object[] { KingdomState.RaceClassChoice });
        raceClassText_As = TextMeshBase.CreateNew("fonts/DDcalli_18");
        raceClassText_As.DefaultColor = color2;
        raceClassText_As.Text = textManager.GetText("AdvPerm_As");
        AddChild(raceClassText_As);
        raceClassText_As.transform.localPosition = new Vector3(
            raceClassButton.transform.localPosition.x + 0.3f,
            raceClassButton.transform.localPosition.y + raceClassButton.Height - 0.25f, -0.3f);
        raceText = TextMeshBase.CreateNew("fonts/PortCred_16");
        raceText.DefaultColor = color1;
        raceText.Text = textManager.GetText("AdvPerm_Race");
        AddChild(raceText);
        // The race text starts at the button's horizontal centre. RefreshPanel recentres it after
        // it writes the actual race name. classText is handled the same way.
        raceText.transform.localPosition = new Vector3(
            raceClassButton.transform.localPosition.x + raceClassButton.Width / 2f,
            raceClassText_As.transform.localPosition.y - raceClassText_As.Height - 0.1f, -0.3f);
        // Both rules are the button width minus 3.5 long. raceLine starts 1.5 in from the left
        // edge, and classLine ends 1.5 in from the right edge, so the pair mirror each other.
        raceLine = SpriteLoader.GetSpriteLoader().CreateBlankSprite(
            raceClassButton.Width - 3.5f, 0.033333335f, false);
        AddChild(raceLine);
        raceLine.SetColor(color1);
        raceLine.transform.localPosition = new Vector3(
            raceClassButton.transform.localPosition.x + 1.5f,
            raceText.transform.localPosition.y - raceText.Height + 0.1f, -0.3f);
        SpriteBase raceLineLines = SpriteLoader.GetSpriteLoader().CreateSprite(Directory.UIpanels + "BPanelSheet01",
            new Vector4(470f, 66f, 483f, 79f), 0.43333334f, 0.43333334f);
        raceLine.AddChild(raceLineLines);
        // The ornament is placed 0.3 before the right end of raceLine and is vertically centred on
        // the 0.033-thick line. The class ornament below sits 0.3 before the left end of
        // classLine.
        raceLineLines.transform.localPosition = new Vector3(
            raceLine.Width - 0.3f,
            -(raceLineLines.Height / 2f) + 0.033333335f, 0f);
        raceBox = SpriteLoader.GetSpriteLoader().CreateSprite(Directory.UIpanels + "BPanelSheet01",
            new Vector4(485f, 1f, 532f, 49f), 1.5666667f, 1.5666667f);
        AddChild(raceBox);
        // raceBox sits 0.2 inside the button's left edge and 0.1 above its bottom. classBox
        // mirrors it at the right edge minus 0.2 minus its own width.
        raceBox.transform.localPosition = new Vector3(
            raceClassButton.transform.localPosition.x + 0.2f,
            raceClassButton.transform.localPosition.y + 0.1f, -0.3f);
        classText = TextMeshBase.CreateNew("fonts/PortCred_16");
        classText.DefaultColor = color1;
        classText.Text = textManager.GetText("AdvPerm_Class");
        AddChild(classText);
        classText.transform.localPosition = new Vector3(
            raceClassButton.transform.localPosition.x + raceClassButton.Width / 2f,
            raceLine.transform.localPosition.y - 0.1f, -0.3f);
        classLine = SpriteLoader.GetSpriteLoader().CreateBlankSprite(
            raceClassButton.Width - 3.5f, 0.033333335f, false);
        AddChild(classLine);
        classLine.SetColor(color1);
        classLine.transform.localPosition = new Vector3(
            raceClassButton.transform.localPosition.x + raceClassButton.Width - classLine.Width - 1.5f,
            classText.transform.localPosition.y - classText.Height + 0.1f, -0.3f);
        SpriteBase classLinesLines = SpriteLoader.GetSpriteLoader().CreateSprite(Directory.UIpanels + "BPanelSheet01",
        new Vector4(456f, 66f, 469f, 79f), 0.43333334f, 0.43333334f);
        classLine.AddChild(classLinesLines);
        classLinesLines.transform.localPosition = new Vector3(
            -0.3f,
            -(classLinesLines.Height / 2f) + 0.033333335f, 0f);
        classBox = SpriteLoader.GetSpriteLoader().CreateSprite(Directory.UIpanels + "BPanelSheet01",
            new Vector4(533f, 1f, 580f, 49f), 1.5666667f, 1.5666667f);
        AddChild(classBox);
        classBox.transform.localPosition = new Vector3(
            raceClassButton.transform.localPosition.x + raceClassButton.Width - 0.2f - classBox.Width,
            raceClassButton.transform.localPosition.y + 0.1f, -0.3f);
        Vector4 PrepsbackgroundCoords = new Vector4(202f, 1f, 230f, 55f);
        Vector4 PrepshoverCoords = new Vector4(231f, 1f, 259f, 55f);
        Vector4 PrepsclickCoords = new Vector4(260f, 1f, 288f, 55f);
        Vector4 PrepsenabledCoords = new Vector4(202f, 1f, 230f, 55f);
        float PrepsWidth = Width + 0.1f;
        // The preparation button is 8.2 high so that it can hold the header and all maxPreps rows,
        // which are spaced 0.7 apart.
        float PrepsHeight = 8.2f;
        SpriteBase prepsButtonbackground =
            SpriteLoader.GetSpriteLoader().CreateStretchedBorderedSprite(
            Directory.UIpanels + "BPanelSheet01", PrepsbackgroundCoords, PrepsWidth, PrepsHeight, 12, 12, 26, 26);
        SpriteBase prepsButtonhover =
            SpriteLoader.GetSpriteLoader().CreateStretchedBorderedSprite(
            Directory.UIpanels + "BPanelSheet01", PrepshoverCoords, PrepsWidth, PrepsHeight, 12, 12, 26, 26);
        SpriteBase prepsButtonclick =
            SpriteLoader.GetSpriteLoader().CreateStretchedBorderedSprite(
            Directory.UIpanels + "BPanelSheet01", PrepsclickCoords, PrepsWidth, PrepsHeight, 12, 12, 26, 26);
        SpriteBase prepsButtonenabled =
            SpriteLoader.GetSpriteLoader().CreateStretchedBorderedSprite(
            Directory.UIpanels + "BPanelSheet01", PrepsenabledCoords, PrepsWidth, PrepsHeight, 12, 12, 26, 26);
        // Each preparation state sprite gets a 2-high bottom strip cut from its own rectangle,
        // with borders 12, 50, 26 and 26. The strip is attached at the parent's origin with z
        // 0.001, so it shows and hides together with that state sprite.
        SpriteBase prepsButtonbackgroundBottom =
            SpriteLoader.GetSpriteLoader().CreateStretchedBorderedSprite(
            Directory.UIpanels + "BPanelSheet01", new Vector4(289f, 1f, 353f, 55f), PrepsWidth, 2f, 12, 50, 26, 26);
        SpriteBase prepsButtonhoverBottom =
            SpriteLoader.GetSpriteLoader().CreateStretchedBorderedSprite(
            Directory.UIpanels + "BPanelSheet01", new Vector4(354f, 1f, 418f, 55f), PrepsWidth, 2f, 12, 50, 26, 26);
        SpriteBase prepsButtonclickBottom =
            SpriteLoader.GetSpriteLoader().CreateStretchedBorderedSprite(
            Directory.UIpanels + "BPanelSheet01", new Vector4(419f, 1f, 483f, 55f), PrepsWidth, 2f, 12, 50, 26, 26);
        SpriteBase prepsButtonenabledBottom =
            SpriteLoader.GetSpriteLoader().CreateStretchedBorderedSprite(
            Directory.UIpanels + "BPanelSheet01", new Vector4(289f, 1f, 353f, 55f), PrepsWidth, 2f, 12, 50, 26, 26);
        prepsButtonbackground.AddChild(prepsButtonbackgroundBottom);
        prepsButtonbackgroundBottom.transform.localPosition = new Vector3(0f, 0f, 0.001f);
        prepsButtonhover.AddChild(prepsButtonhoverBottom);
        prepsButtonhoverBottom.transform.localPosition = new Vector3(0f, 0f, 0.001f);
        prepsButtonclick.AddChild(prepsButtonclickBottom);
        prepsButtonclickBottom.transform.localPosition = new Vector3(0f, 0f, 0.001f);
        prepsButtonenabled.AddChild(prepsButtonenabledBottom);
        prepsButtonenabledBottom.transform.localPosition = new Vector3(0f, 0f, 0.001f);
        prepsButton = ToggleButton.CreateNew(
            PrepsWidth, PrepsHeight, prepsButtonbackground, null, prepsButtonhover, prepsButtonclick, prepsButtonenabled);
        AddChild(prepsButton);
        // Stacked 0.1 below the race/class button.
        prepsButton.transform.localPosition = new Vector3(
            Width / 2f - prepsButton.Width / 2f - 0.2f,
            raceClassButton.transform.localPosition.y - prepsButton.Height - 0.1f, -0.2f);
        prepsButton.ButtonEnabled = true;
        prepsButton.AddEvent(InputEventType.MouseRelease, typeof(SetAutoAdvanceEvent), new object[] { false, false });
        prepsButton.AddEvent(InputEventType.MouseRelease, typeof(SetStateEvent), new object[] { KingdomState.Preparation });
        // The click sound comes from this queued AudioClickEvent, because PlaySounds is switched
        // off on this button.
        prepsButton.AddEvent(InputEventType.MouseRelease, typeof(AudioClickEvent), new object[] { 0f });
        prepsButton.PlaySounds = false;
        prepText_With = TextMeshBase.CreateNew("fonts/DDcalli_18");
        prepText_With.DefaultColor = color2;
        prepText_With.Text = textManager.GetText("AdvPerm_With");
        AddChild(prepText_With);
        prepText_With.transform.localPosition = new Vector3(prepsButton.transform.localPosition.x + 0.3f,
                prepsButton.transform.localPosition.y + prepsButton.Height - 0.25f, -0.3f);
        preparations = new List<PreparationLine>(); ;
        prepLinesList = new List<SpriteBase>(maxPreps);
        // Row y is the With label's y minus its height minus 0.1, minus (count + 1) × 0.7. Row 0
        // is therefore 0.8 below the label's bottom and row 8 is 6.4 below it. Each pass also
        // creates a PreparationLine of the same width, owned by this panel. RefreshPanel later
        // places each one 0.1 above its matching ruled line.
        for (int count = 0; count < maxPreps; count++)
        {
            SpriteBase prepLine = SpriteLoader.GetSpriteLoader().CreateBlankSprite(
                prepsButton.Width - 0.7f, 0.033333335f, false);
            prepLine.SetColor(color1);
            AddChild(prepLine);
            prepLine.transform.localPosition = new Vector3(prepsButton.transform.localPosition.x + 0.3f,
                prepText_With.transform.localPosition.y - prepText_With.Height - 0.1f - ((count + 1) * 0.70000005f), -0.3f);
            prepLinesList.Add(prepLine);
            preparations.Add(new PreparationLine(prepsButton.Width - 0.7f, this));
        }
        prepText_Cost = TextMeshBase.CreateNew("fonts/PortCred_16");
        prepText_Cost.DefaultColor = color2;
        AddChild(prepText_Cost);
        prepText_Cost.Text = TextManager.getTextManager().GetText("Kingdom_prepcost_display");
        // The cost label is right-aligned so that its right end sits 1.667 inside the button's
        // right edge. The gold amount then goes 0.5 to its right, inside that margin.
        prepText_Cost.transform.localPosition = new Vector3(
            prepsButton.transform.localPosition.x + prepsButton.Width - 1.6666666f -
            prepText_Cost.Width,
            prepsButton.transform.localPosition.y + prepText_Cost.Height + 0.15f,
            -0.3f);
        prepText_Gold = TextMeshBase.CreateNew("fonts/PortCred_16");
        prepText_Gold.DefaultColor = color1;
        AddChild(prepText_Gold);
        prepText_Gold.transform.localPosition = new Vector3(
            prepText_Cost.transform.localPosition.x + prepText_Cost.Width + 0.5f,
            prepText_Cost.transform.localPosition.y,
            -0.3f);
        // Shows 0 until RefreshPanel sums the current preparation costs.
        prepText_Gold.Text = "0";
        SpriteBase autoButtonBackground = SpriteLoader.GetSpriteLoader().CreateSprite(Directory.UIpanels + "BPanelSheet01",
            new Vector4(408f, 80f, 436f, 108f), 0.93333334f, 0.93333334f);
        SpriteBase autoButtonhover = SpriteLoader.GetSpriteLoader().CreateSprite(Directory.UIpanels + "BPanelSheet01",
            new Vector4(438f, 80f, 466f, 108f), 0.93333334f, 0.93333334f);
        SpriteBase autoButtonclick = SpriteLoader.GetSpriteLoader().CreateSprite(Directory.UIpanels + "BPanelSheet01",
            new Vector4(468f, 80f, 496f, 108f), 0.93333334f, 0.93333334f);
        SpriteBase autoButtonenabled = SpriteLoader.GetSpriteLoader().CreateSprite(Directory.UIpanels + "BPanelSheet01",
            new Vector4(468f, 80f, 496f, 108f), 0.93333334f, 0.93333334f);
        SpriteBase autoButtonenabledCheck = SpriteLoader.GetSpriteLoader().CreateSprite(Directory.UIpanels + "BPanelSheet01",
            new Vector4(468f, 110f, 496f, 138f), 0.93333334f, 0.93333334f);
        // The check overlay sits on the enabled sprite at z -0.01. This toggle passes that sprite
        // as the second CreateNew argument, where the section toggles pass null.
        autoButtonenabled.AddChild(autoButtonenabledCheck);
        autoButtonenabledCheck.transform.localPosition = new Vector3(0f, 0f, -0.01f);
        autoAdvanceButton = ToggleButton.CreateNew(0.93333334f, 0.93333334f,
            autoButtonBackground, autoButtonenabled, autoButtonhover, autoButtonclick);
        this.AddChild(autoAdvanceButton);
        // Placed at the panel's left edge, 0.1 below the preparation button. The previous-run and
        // random-run buttons share this row.
        autoAdvanceButton.transform.localPosition = new Vector3(
            0f,
            prepsButton.transform.localPosition.y - autoAdvanceButton.Height - 0.1f, -0.2f);
        autoAdvanceButton.ToolTip = TextManager.getTextManager().GetText("Setup_Tooltip_AutoAdvance");
        // Toggling on queues SetAutoAdvanceEvent(true, true), a refresh of this panel and a click
        // sound. Toggling off queues the same three events, but with SetAutoAdvanceEvent(false,
        // true).
        autoAdvanceButton.AddEvent(MouseEventToggles.toggledOn, typeof(SetAutoAdvanceEvent), new object[] { true, true });
        autoAdvanceButton.AddEvent(MouseEventToggles.toggledOn, typeof(UIRefreshPanelEvent), new object[] { this });
        autoAdvanceButton.AddEvent(MouseEventToggles.toggledOn, typeof(AudioClickEvent), new object[] { 0f });
        autoAdvanceButton.AddEvent(MouseEventToggles.toggledOff, typeof(SetAutoAdvanceEvent), new object[] { false, true });
        autoAdvanceButton.AddEvent(MouseEventToggles.toggledOff, typeof(UIRefreshPanelEvent), new object[] { this });
        autoAdvanceButton.AddEvent(MouseEventToggles.toggledOff, typeof(AudioClickEvent), new object[] { 0f });
        autoAdvanceText = TextMeshBase.CreateNew("fonts/PortCred_16");
        autoAdvanceText.DefaultColor = new Color(0.24f, 0.12f, 0f, 1f);
        AddChild(autoAdvanceText);
        autoAdvanceText.Text = TextManager.getTextManager().GetText("Setup_AutoAdvance");
        // The label starts 0.2 right of the checkbox. Its y is raised by half the checkbox height
        // plus half its own height.
        autoAdvanceText.transform.localPosition = new Vector3(autoAdvanceButton.transform.localPosition.x+autoAdvanceButton.Width+0.2f,
            autoAdvanceButton.transform.localPosition.y + (autoAdvanceButton.Height / 2f + autoAdvanceText.Height/2f), -0.05f);

        SpriteBase prevButtonBackground = SpriteLoader.GetSpriteLoader().CreateSprite(Directory.UIpanels + "BPanelSheet01",
            new Vector4(408f, 80f, 436f, 108f), 0.93333334f, 0.93333334f);
        SpriteBase prevButtonhover = SpriteLoader.GetSpriteLoader().CreateSprite(Directory.UIpanels + "BPanelSheet01",
            new Vector4(438f, 80f, 466f, 108f), 0.93333334f, 0.93333334f);
        SpriteBase prevButtonclick = SpriteLoader.GetSpriteLoader().CreateSprite(Directory.UIpanels + "BPanelSheet01",
            new Vector4(468f, 80f, 496f, 108f), 0.93333334f, 0.93333334f);
        SpriteBase prevButtonenabled = SpriteLoader.GetSpriteLoader().CreateSprite(Directory.UIpanels + "BPanelSheet01",
            new Vector4(498f, 80f, 526f, 108f), 0.93333334f, 0.93333334f);
        // Each of the four state sprites carries a matching overlay from a second row of the
        // sheet, set 0.01 in front of it in z. The random-run button repeats this pattern with a
        // different row.
        SpriteBase prevButtonenabledLeft = SpriteLoader.GetSpriteLoader().CreateSprite(Directory.UIpanels + "BPanelSheet01",
            new Vector4(408f, 230f, 436f, 258f), 0.93333334f, 0.93333334f);
        prevButtonBackground.AddChild(prevButtonenabledLeft);
        prevButtonenabledLeft.transform.localPosition = new Vector3(0f, 0f, -0.01f);
        SpriteBase prevButtonenabledUp = SpriteLoader.GetSpriteLoader().CreateSprite(Directory.UIpanels + "BPanelSheet01",
            new Vector4(438f, 230f, 466f, 258f), 0.93333334f, 0.93333334f);
        prevButtonhover.AddChild(prevButtonenabledUp);
        prevButtonenabledUp.transform.localPosition = new Vector3(0f, 0f, -0.01f);
        SpriteBase prevButtonenabledRight = SpriteLoader.GetSpriteLoader().CreateSprite(Directory.UIpanels + "BPanelSheet01",
            new Vector4(468f, 230f, 496f, 258f), 0.93333334f, 0.93333334f);
        prevButtonclick.AddChild(prevButtonenabledRight);
        prevButtonenabledRight.transform.localPosition = new Vector3(0f, 0f, -0.01f);
        SpriteBase prevButtonenabledDown = SpriteLoader.GetSpriteLoader().CreateSprite(Directory.UIpanels + "BPanelSheet01",
            new Vector4(498f, 230f, 526f, 258f), 0.93333334f, 0.93333334f);
        prevButtonenabled.AddChild(prevButtonenabledDown);
        prevButtonenabledDown.transform.localPosition = new Vector3(0f, 0f, -0.01f);
        prevRunButton = ButtonBase.CreateNew(0.93333334f, 0.93333334f,
            prevButtonBackground, prevButtonhover, prevButtonclick, prevButtonenabled);
        AddChild(prevRunButton);
        // Flush with the panel's right edge at x = 6.667 - 0.933 = 5.733. The random-run button
        // sits directly to its left at x 4.8.
        prevRunButton.transform.localPosition = new Vector3(Width - prevRunButton.Width,
            autoAdvanceButton.transform.localPosition.y, -0.2f);
        prevRunButton.ButtonEnabled = true;
        prevRunButton.ToolTip = textManager.GetText("Setup_PreviousRun_Tooltip");

        SpriteBase randButtonBackground = SpriteLoader.GetSpriteLoader().CreateSprite(Directory.UIpanels + "BPanelSheet01",
            new Vector4(408f, 80f, 436f, 108f), 0.93333334f, 0.93333334f);
        SpriteBase randButtonhover = SpriteLoader.GetSpriteLoader().CreateSprite(Directory.UIpanels + "BPanelSheet01",
            new Vector4(438f, 80f, 466f, 108f), 0.93333334f, 0.93333334f);
        SpriteBase randButtonclick = SpriteLoader.GetSpriteLoader().CreateSprite(Directory.UIpanels + "BPanelSheet01",
            new Vector4(468f, 80f, 496f, 108f), 0.93333334f, 0.93333334f);
        SpriteBase randButtonenabled = SpriteLoader.GetSpriteLoader().CreateSprite(Directory.UIpanels + "BPanelSheet01",
            new Vector4(498f, 80f, 526f, 108f), 0.93333334f, 0.93333334f); 
        SpriteBase randButtonenabledLeft = SpriteLoader.GetSpriteLoader().CreateSprite(Directory.UIpanels + "BPanelSheet01",
            new Vector4(408f, 200f, 436f, 228f), 0.93333334f, 0.93333334f);
        randButtonBackground.AddChild(randButtonenabledLeft);
        randButtonenabledLeft.transform.localPosition = new Vector3(0f, 0f, -0.01f);
        SpriteBase randButtonenabledUp = SpriteLoader.GetSpriteLoader().CreateSprite(Directory.UIpanels + "BPanelSheet01",
            new Vector4(438f, 200f, 466f, 228f), 0.93333334f, 0.93333334f);
        randButtonhover.AddChild(randButtonenabledUp);
        randButtonenabledUp.transform.localPosition = new Vector3(0f, 0f, -0.01f);
        SpriteBase randButtonenabledRight = SpriteLoader.GetSpriteLoader().CreateSprite(Directory.UIpanels + "BPanelSheet01",
            new Vector4(468f, 200f, 496f, 228f), 0.93333334f, 0.93333334f);
        randButtonclick.AddChild(randButtonenabledRight);
        randButtonenabledRight.transform.localPosition = new Vector3(0f, 0f, -0.01f);
        SpriteBase randButtonenabledDown = SpriteLoader.GetSpriteLoader().CreateSprite(Directory.UIpanels + "BPanelSheet01",
            new Vector4(498f, 200f, 526f, 228f), 0.93333334f, 0.93333334f);
        randButtonenabled.AddChild(randButtonenabledDown);
        randButtonenabledDown.transform.localPosition = new Vector3(0f, 0f, -0.01f);
        randomRunButton = ButtonBase.CreateNew(0.93333334f, 0.93333334f,
            randButtonBackground, randButtonhover, randButtonclick, randButtonenabled);
        AddChild(randomRunButton);
        randomRunButton.transform.localPosition = new Vector3(prevRunButton.transform.localPosition.x - randomRunButton.Width,
            autoAdvanceButton.transform.localPosition.y, -0.2f);
        randomRunButton.ButtonEnabled = true;
        randomRunButton.ToolTip = textManager.GetText("Setup_RandomRun_Tooltip");

        playButton = PaperTextButton.CreateNew(3f, 1f, textManager.GetText("Kingdom_goplay_button"), 3);
        AddChild(playButton);
        // Play sits at x 3.3 and cancel at x 0.3, both 0.2 below the auto-advance row, at z 2.
        // RefreshPanel moves them to z -0.2, then back to z 2 under one condition.
        playButton.transform.localPosition = new Vector3(
            3.3f, autoAdvanceButton.transform.localPosition.y - 0.2f - playButton.Height, 2f);
        playButton.ButtonEnabled = false;
        playButton.Color = new Color(0.5f, 1f, 0.5f, 1f);
        playButton.AddEvent(InputEventType.MouseRelease, typeof(GoPlayEvent), new object[] { });
        cancelButton = PaperTextButton.CreateNew(3f, 1f, textManager.GetText("Kingdom_cancel_button"), 3);
        AddChild(cancelButton);
        cancelButton.transform.localPosition = new Vector3(
            0.3f, autoAdvanceButton.transform.localPosition.y - 0.2f - cancelButton.Height, 2f);
        cancelButton.ButtonEnabled = false;
        cancelButton.Color = new Color(1f, 0.5f, 0.5f, 1f);
        // RefreshPanel clears cancelButton's handlers and re-adds these two, so any change here
        // has to be mirrored there.
        cancelButton.AddEvent(InputEventType.MouseRelease, typeof(ClearSetupEvent), new object[] { });
        cancelButton.AddEvent(InputEventType.MouseRelease, typeof(SetStateEvent), new object[] { KingdomState.Building });

        // Both images start from the same sprite number. RefreshPanel swaps each one for the
        // chosen race or class sprite, or moves it off screen.
        raceImage = SpriteLoader.GetSpriteLoader().GetSpriteFromNumber(22543, 1f, 1f);
        raceBox.AddChild(raceImage);
        classImage = SpriteLoader.GetSpriteLoader().GetSpriteFromNumber(22543, 1f, 1f);
        classBox.AddChild(classImage);
        // The item panel is 6.933 by 6.4 × 1.5 = 9.6. The detail view is nested at offset (0.767,
        // 3.033).
        itemInfoPanel =
            SpriteLoader.GetSpriteLoader().GetSpriteFromNumber(29707, 6.9333334f, 6.4f * 1.5f);
        AddChild(itemInfoPanel);
        itemInfoPanelAddition = ItemInfoPanel.CreateNew(ItemInfoDisplayType.full,
            5.5f, 6.2f, 6.2f);
        itemInfoPanel.AddChild(itemInfoPanelAddition);
        itemInfoPanelAddition.transform.localPosition = new Vector3(
            0.76666665f, 3.0333333f, -0.1f);
    }

    /// <summary>
    /// Can be called repeatedly. Every handler list it manages is removed or cleared before
    /// handlers are added, and cost and rows are recomputed from zero.
    /// </summary>
    public override void RefreshPanel()
    {
        // The base refresh runs first, before any field of this panel is rewritten.
        base.RefreshPanel();
        dungeonText.Text = InfoCarrier.GetInfoCarrier().DungeonName;
        raceText.Text = InfoCarrier.GetInfoCarrier().RaceName;
        classText.Text = InfoCarrier.GetInfoCarrier().ClassName;
        // x is the button's x plus half the button width minus half the text width. With button x
        // -0.25, button width 6.767 and text width 2, that gives -0.25 + 3.383 - 1 = 2.133. y and
        // z stay as set in PopulatePanel.
        raceText.transform.localPosition = new Vector3(
            raceClassButton.transform.localPosition.x + raceClassButton.Width / 2f - raceText.Width / 2f,
             raceText.transform.localPosition.y, raceText.transform.localPosition.z);
        classText.transform.localPosition = new Vector3(
            raceClassButton.transform.localPosition.x + raceClassButton.Width / 2f - classText.Width / 2f,
             classText.transform.localPosition.y, classText.transform.localPosition.z);

        // When the race changes, forceMove makes the class image be rebuilt as well, even if the
        // class type is unchanged. For example, switching race alone still redraws both images.
        bool forceMove = false;
        if(currentRace != InfoCarrier.GetInfoCarrier().RaceChoice)
        {
            forceMove = true;
            if( InfoCarrier.GetInfoCarrier().RaceChoice != null)
            {
                // A PlayerRace is built from the chosen type, with ForceFemale passed in, only to
                // read its SpriteNum. The image is then centred in raceBox: a 1-wide image in the
                // 1.567 box lands at 0.283.
                PlayerRace sRace = (PlayerRace)InstanceBuilder.Build(InfoCarrier.GetInfoCarrier().RaceChoice, new object[] { InfoCarrier.GetInfoCarrier().ForceFemale });
                raceImage.ChangeSpriteTo(sRace.SpriteNum);
                raceImage.transform.localPosition = new Vector3(
                    raceBox.Width / 2f - raceImage.Width / 2f,
                    raceBox.Height / 2f - raceImage.Height / 2f, -0.05f);
            }
            else
            {
                // With no race chosen, the image is moved off screen rather than changed.
                raceImage.MoveOffScreen();
            }
        }
        // Recorded after the comparison, whether or not the image changed, so the next call
        // compares against this choice.
        currentRace = InfoCarrier.GetInfoCarrier().RaceChoice;
        if(currentClass != InfoCarrier.GetInfoCarrier().ClassChoice
            || forceMove)
        {
            if (InfoCarrier.GetInfoCarrier().ClassChoice != null)
            {
                PlayerClass sClass = (PlayerClass)InstanceBuilder.Build(InfoCarrier.GetInfoCarrier().ClassChoice);
                classImage.ChangeSpriteTo(sClass.SpriteNumber);
                classImage.transform.localPosition = new Vector3(
                    classBox.Width / 2f - classImage.Width / 2f,
                    classBox.Height / 2f - classImage.Height / 2f, -0.05f);
            }
            else
            {
                classImage.MoveOffScreen();
            }
        }
        currentClass = InfoCarrier.GetInfoCarrier().ClassChoice;
        // The hover handlers are always removed here. They are added again only when a kingdom
        // dungeon matches InfoCarrier.Dungeon and Controls.MouseMode is true, so outside mouse
        // mode hovering shows nothing.
        mapButton.RemoveEvent(InputEventType.MouseOver, typeof(ShowDungeonInfoEvent));
        mapButton.RemoveEvent(InputEventType.MouseOut, typeof(HideExtraInfoEvent));
        if (InfoCarrier.GetInfoCarrier().Dungeon != null)
        {
            DungeonBuildingBase dungeon = null;
            // Takes the first kingdom dungeon whose DungeonType equals the chosen type.
            foreach (DungeonBuildingBase d in KingdomManager.kingdom.Dungeons)
            {
                if (d.DungeonType == InfoCarrier.GetInfoCarrier().Dungeon)
                {
                    dungeon = d;
                    break;
                }
            }
            if (dungeon != null
                && Controls.MouseMode)
            {
                mapButton.AddEvent(InputEventType.MouseOver, typeof(ShowDungeonInfoEvent), new object[] { dungeon, false, true });
                mapButton.AddEvent(InputEventType.MouseOut, typeof(HideExtraInfoEvent), new object[] { });
            }
        }
        // The text defaults to the no-quest string. It is replaced with the quest's name only when
        // an active quest exists and is not hidden.
        questText.Text = textManager.GetText("AdvPerm_NoQuest");
        if (InfoCarrier.GetInfoCarrier().ActiveQuest != null
            && !InfoCarrier.GetInfoCarrier().ActiveQuest.Hidden)
        {
            questText.Text = InfoCarrier.GetInfoCarrier().ActiveQuest.Name;
        }
        // The toggle is synced to the kingdom's AutoAdvance only when the two differ, and MouseOut
        // is called after the change.
        if (autoAdvanceButton.ToggledOn != KingdomManager.kingdom.AutoAdvance)
        {
            autoAdvanceButton.ToggledOn = KingdomManager.kingdom.AutoAdvance;
            autoAdvanceButton.MouseOut();
        }
        // The list is rebuilt from the two fixed handlers. The preparation loop below then adds
        // one RemovePrepEvent for each removable preparation.
        cancelButton.ClearAllEvents();
        cancelButton.AddEvent(InputEventType.MouseRelease, typeof(ClearSetupEvent), new object[] { });
        cancelButton.AddEvent(InputEventType.MouseRelease, typeof(SetStateEvent), new object[] { KingdomState.Building });
        prevRunButton.ClearAllEvents();
        // The three flags record which parts of the previous run could be restored. They decide
        // the next state and whether the button is enabled.
        bool setDungeon = false;
        bool setRaceChoice = false;
        bool setClassChoice = false;
        if(InfoCarrier.GetInfoCarrier().PrevActiveQuest != null)
        {
            // Every current quest whose runtime type equals that of the previous active quest gets
            // a SetQuestEvent carrying the live quest instance. Quests set no flag, so a quest
            // alone leaves the button disabled.
            foreach (QuestBase q in KingdomManager.questManager.CurrentQuests)
            {
                if (q.GetType() == InfoCarrier.GetInfoCarrier().PrevActiveQuest.GetType())
                {
                    prevRunButton.AddEvent(InputEventType.MouseRelease, typeof(SetQuestEvent),
                        new object[] { q, q.Name });
                }
            }
        }
        if(InfoCarrier.GetInfoCarrier().PrevDungeon != null)
        {
            // There is no break here, so every matching dungeon adds a SetDungeonEvent and sets
            // setDungeon.
            foreach(DungeonBuildingBase d in KingdomManager.kingdom.Dungeons)
            {
                if(d.DungeonType == InfoCarrier.GetInfoCarrier().PrevDungeon)
                {
                    setDungeon = true;
                    prevRunButton.AddEvent(InputEventType.MouseRelease, typeof(SetDungeonEvent),
                        new object[] { d.Dungeon, d.Name, false});
                }
            }
            // For the four tutorial dungeon types, the flags are cleared and every SetDungeonEvent
            // is removed, so those dungeons are never restored. The race and class blocks below
            // still set their flags again when previous choices exist.
            if(InfoCarrier.GetInfoCarrier().PrevDungeon == typeof(TutorialDungeon01)
                || InfoCarrier.GetInfoCarrier().PrevDungeon == typeof(TutorialDungeon02)
                || InfoCarrier.GetInfoCarrier().PrevDungeon == typeof(TutorialDungeon03)
                || InfoCarrier.GetInfoCarrier().PrevDungeon == typeof(TutorialDungeon04))
            {
                setDungeon = false;
                setClassChoice = false;
                setRaceChoice = false;
                prevRunButton.RemoveEvent(InputEventType.MouseRelease, typeof(SetDungeonEvent));
            }
        }
        if (InfoCarrier.GetInfoCarrier().PrevRaceChoice != null)
        {
            setRaceChoice = true;
            // A PlayerRace is built with false only to read its Name. The type and that name are
            // then passed to RaceChoiceEvent.
            string raceName = ((PlayerRace)InstanceBuilder.Build(InfoCarrier.GetInfoCarrier().PrevRaceChoice, new object[] { false })).Name;
            prevRunButton.AddEvent(InputEventType.MouseRelease, typeof(RaceChoiceEvent), new object[] { InfoCarrier.GetInfoCarrier().PrevRaceChoice, raceName });
        }
        if (InfoCarrier.GetInfoCarrier().PrevClassChoice != null)
        {
            setClassChoice = true;
            string className = ((PlayerClass)InstanceBuilder.Build(InfoCarrier.GetInfoCarrier().PrevClassChoice)).Name;
            prevRunButton.AddEvent(InputEventType.MouseRelease, typeof(ClassChoiceEvent), new object[] { InfoCarrier.GetInfoCarrier().PrevClassChoice, className });
        }
        // With dungeon, race and class all restored, the next state is Preparation. With no
        // dungeon, it is Map. With a dungeon but race or class missing, it is RaceClassChoice.
        if (setDungeon && setRaceChoice && setClassChoice)
        {
            prevRunButton.AddEvent(InputEventType.MouseRelease, typeof(SetStateEvent), new object[] { KingdomState.Preparation });
        }
        else if (!setDungeon)
        {
            prevRunButton.AddEvent(InputEventType.MouseRelease, typeof(SetStateEvent), new object[] { KingdomState.Map });
        }
        else if (!setRaceChoice || !setClassChoice)
        {
            prevRunButton.AddEvent(InputEventType.MouseRelease, typeof(SetStateEvent), new object[] { KingdomState.RaceClassChoice });
        }
        // When nothing could be restored, the button is disabled. Otherwise it is enabled.
        prevRunButton.ButtonEnabled = true;
        if (!setDungeon && !setRaceChoice && !setClassChoice)
        {
            prevRunButton.ButtonEnabled = false;
        }

        // The handler is always re-added, but the button is enabled only once CityExpansionQuest
        // is in CompleteQuests. A null questManager leaves it disabled.
        randomRunButton.ClearAllEvents();
        randomRunButton.AddEvent(InputEventType.MouseRelease, typeof(RandomRunEvent), new object[] { });
        randomRunButton.ButtonEnabled = false;
        if (KingdomManager.questManager != null
            && KingdomManager.questManager.CompleteQuests.Contains(typeof(CityExpansionQuest)))
        {
            randomRunButton.ButtonEnabled = true;
        }
        // The cost is recomputed from zero. Every row is moved off screen first, so rows left over
        // from an earlier refresh with more preparations do not stay visible.
        KingdomManager.kingdom.PreparationCost = 0;
        for (int count = 0; count < preparations.Count; count++)
        {
            preparations[count].baseObject.MoveOffScreen();
        }
        int prepCount = 0;
        // Buildings with preparations costing 50 and 30 fill rows 0 and 1 in Buildings order, and
        // the cost becomes 80.
        foreach (BuildingBase b in KingdomManager.kingdom.Buildings)
        {
            if (b.CurrentPrep != null)
            {
                KingdomManager.kingdom.PreparationCost += b.CurrentPrep.Cost;
                preparations[prepCount].SetBuildingSlot(b.CurrentPrep);
                preparations[prepCount].baseObject.transform.localPosition = new Vector3(
                                                0f, prepLinesList[prepCount].transform.localPosition.y + 0.1f, 0f);
                // Only removable preparations get a RemovePrepEvent on the cancel button.
                if (b.CurrentPrep.Removable)
                {
                    cancelButton.AddEvent(InputEventType.MouseRelease, typeof(RemovePrepEvent),
                        new object[] { b.CurrentPrep });
                }
                prepCount++;
            }
        }
        prepText_Gold.Text = KingdomManager.kingdom.PreparationCost.ToString();
        // With Gold 60 and cost 80, the marker string is prefixed to the amount. With Gold equal
        // to the cost, the plain amount stays.
        if (KingdomManager.kingdom.Gold < KingdomManager.kingdom.PreparationCost)
        {
            prepText_Gold.Text = "!#a#!" + KingdomManager.kingdom.PreparationCost.ToString();
        }
        // All three section buttons are enabled and reset with MouseOut, then disabled again when
        // no Tavern building exists.
        mapButton.ButtonEnabled = true;
        raceClassButton.ButtonEnabled = true;
        prepsButton.ButtonEnabled = true;
        mapButton.MouseOut();
        raceClassButton.MouseOut();
        prepsButton.MouseOut();
        if (!KingdomStateHandler.BuildingExists(typeof(Tavern)))
        {
            mapButton.ButtonEnabled = false;
            raceClassButton.ButtonEnabled = false;
            prepsButton.ButtonEnabled = false;
        }
        // Both buttons return to z -0.2 on every refresh. They go back to z 2 only when both are
        // disabled and CityExpansionQuest is complete. This reads the enabled flags that setState
        // has just set.
        playButton.transform.localPosition = new Vector3(
            playButton.transform.localPosition.x, playButton.transform.localPosition.y, -0.2f);
        cancelButton.transform.localPosition = new Vector3(
            cancelButton.transform.localPosition.x, cancelButton.transform.localPosition.y, -0.2f);
        if (cancelButton.ButtonEnabled == false
            && playButton.ButtonEnabled == false
            && KingdomManager.questManager != null
            && KingdomManager.questManager.CompleteQuests.Contains(typeof(CityExpansionQuest)))
        {
            playButton.transform.localPosition = new Vector3(
            playButton.transform.localPosition.x, playButton.transform.localPosition.y, 2f);
            cancelButton.transform.localPosition = new Vector3(
            cancelButton.transform.localPosition.x, cancelButton.transform.localPosition.y, 2f);
        }

        // The item panel is placed at (-0.3, 1.1, -0.7) only while an item is set.
        if (item != null)
        {
            itemInfoPanelAddition.ChangeItem(item);
            itemInfoPanel.transform.localPosition = new Vector3(
                -0.3f, 1.1f, -0.7f);
        }
        else
        {
            itemInfoPanel.MoveOffScreen();
        }
    }

    /// <summary>
    /// Applies a KingdomState to the panel's buttons and then refreshes it. RefreshPanel's depth
    /// check depends on the flags set here.
    /// </summary>
    public void setState(KingdomState kingdomState)
    {
        // Both buttons are reset to disabled before the switch, so only the matching case enables
        // cancel. A state without a case leaves the toggles as they were and cancel disabled.
        playButton.ButtonEnabled = false;
        cancelButton.ButtonEnabled = false;
        // A SetHintEvent(0) is queued on every state change.
        EventManager.AddEvent(new SetHintEvent(0));
        prepText_Gold.Visible = true;
        switch (kingdomState)
        {
            case KingdomState.Building:
                mapButton.ToggledOn = false;
                raceClassButton.ToggledOn = false;
                prepsButton.ToggledOn = false;
                break;
            case KingdomState.Map:
                mapButton.ToggledOn = true;
                raceClassButton.ToggledOn = false;
                prepsButton.ToggledOn = false;
                cancelButton.ButtonEnabled = true;
                break;
            case KingdomState.RaceClassChoice:
                mapButton.ToggledOn = false;
                raceClassButton.ToggledOn = true;
                prepsButton.ToggledOn = false;
                cancelButton.ButtonEnabled = true;
                break;
            case KingdomState.Preparation:
                mapButton.ToggledOn = false;
                raceClassButton.ToggledOn = false;
                prepsButton.ToggledOn = true;
                cancelButton.ButtonEnabled = true;
                break;
        }
        // MouseOut is called on each toggle after its ToggledOn value is set.
        mapButton.MouseOut();
        raceClassButton.MouseOut();
        prepsButton.MouseOut();
        // Play depends only on class, race and dungeon all being chosen, not on the state. The
        // Building state with all three chosen still enables play.
        if (InfoCarrier.GetInfoCarrier().ClassChoice != null &&
            InfoCarrier.GetInfoCarrier().RaceChoice != null &&
            InfoCarrier.GetInfoCarrier().Dungeon != null)
        {
            playButton.ButtonEnabled = true;
        }
        // Called last so that RefreshPanel sees the enabled flags set above.
        RefreshPanel();
    }
}
