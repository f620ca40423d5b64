/*
 * Builds the pre-run summary panel on a narrow paper background. A top-right plate names the
 * active quest, a daily dungeon with its date, or no quest, in that order of priority. The
 * character plate shows a race/class portrait, the adventurer's name and the race and class names.
 * A bottom plate shows a 3×3 grid of loadout slots, with an icon and tooltip for each Preparations
 * entry. CreateNew must assign scoreData before PopulatePanel, which reads advName and female from
 * it.
 */
using UnityEngine;

public class PrepStatPanel : InfoPanelBase {
    private ScoreData scoreData;

    protected override void SetupDDGameObject() {
        base.SetupDDGameObject();
        // The panel is kept on screen rather than removed automatically.
        RemoveOn = RemoveOnEnum.Never;
    }

    public static PrepStatPanel CreateNew(ScoreData _scoreData) {

        // Create a new game object, and attach the panel class object as a component to it
        GameObject go = new GameObject();
        PrepStatPanel panel = (PrepStatPanel)go.AddComponent(typeof(PrepStatPanel));
        panel.scoreData = _scoreData;
        panel.PopulatePanel();
        panel.Visible = true;
        panel.RefreshPanel();
        return panel;
    }

    protected override void PopulatePanel()
    {
        Color textColor = TextManager.DefaultTextColour;
        Color textColorLight = new Color(1.0f, 0.93333334f, 0.8666667f);
        float margin = 0.2f;

        // The paper is 5.0666666 wide (3 + 1.0666666 + 1) and 14.5 tall, and the plates below are
        // right-aligned to it with a 0.4 inset.
        SpriteBase PlankSprite = SpriteLoader.GetSpriteLoader().CreatePaperSprite(3f + 1.0666666f + 1f, 14.5f, 0);
        // Our new panel can have a background color
        this.SetBackground(PlankSprite);

        // Add a border element around our panel to show it off
        SpriteBase border = SpriteLoader.GetSpriteLoader().CreateBorderedSprite("textures/UI/panels/ScoreAtlas", new Vector4(645, 192, 723, 270), PlankSprite.Width, PlankSprite.Height, 26, 26, false);
        AddChild(border);
        // We want the border element to be behind everything inside our panel in the Z axis, so we modify the prefabs local Z position to be bihind all the other elements
        border.transform.localPosition = new Vector3(0.2f, -0.2f, 0.1f);

        SpriteBase butSprite = SpriteLoader.GetSpriteLoader().CreateStretchedBorderedSprite("textures/UI/panels/BPanelSheet01", new Vector4(202, 1, 230, 54), 4.3333335f, 2.3333333f, 12, 12, 26, 26);
        AddChild(butSprite);
        butSprite.transform.localPosition = new Vector3(Width - butSprite.Width - 0.4f, Height - butSprite.Height - 0.33333334f, -0.05f);
        TextMeshBase questHeader = TextMeshBase.CreateNew("fonts/DDcalli_18");
        questHeader.DefaultColor = textColorLight;
        questHeader.Text = textManager.GetText("AdvPerm_For");
        AddChild(questHeader);
        questHeader.transform.localPosition = new Vector3(butSprite.transform.localPosition.x + 0.25f, butSprite.transform.localPosition.y + butSprite.Height - 0.25f, -0.1f);

        TextMeshBase worldName = TextMeshBase.CreateNew("fonts/PortCred_16");
        worldName.DefaultColor = textColor;
        worldName.Width = 3.8333333f;
        // An active quest takes priority over the daily dungeon flag. The daily text puts the date
        // on a second line in day-month-year order.
        if (InfoCarrier.GetInfoCarrier().ActiveQuest != null) {
            worldName.Text = InfoCarrier.GetInfoCarrier().ActiveQuest.Name;
        }
        else if (InfoCarrier.GetInfoCarrier().DailyDungeon) {
            worldName.Text = textManager.GetText("AdvPerm_Daily") + "\n"+ InfoCarrier.GetInfoCarrier().DailyDate.ToString("dd-MM-yyyy");
        }
        else
        {
            worldName.Text = textManager.GetText("AdvPerm_NoQuest");
        }

        AddChild(worldName);
        worldName.transform.localPosition = new Vector3(butSprite.transform.localPosition.x + 0.25f, questHeader.transform.localPosition.y - questHeader.Height, -0.1f);


        // The race instance is built with scoreData.female, and the class instance is built from
        // ClassChoice alone.
        PlayerRace playR = (PlayerRace)InstanceBuilder.Build(InfoCarrier.GetInfoCarrier().RaceChoice, scoreData.female);
        PlayerClass playC = (PlayerClass)InstanceBuilder.Build(InfoCarrier.GetInfoCarrier().ClassChoice);

        SpriteBase classPlate = SpriteLoader.GetSpriteLoader().CreateSprite("textures/UI/panels/ScoreAtlas", new Vector4(819, 2, 954, 175), 4.5f, 5.766667f);
        AddChild(classPlate);
        classPlate.transform.localPosition = new Vector3(0.3f, butSprite.transform.localPosition.y - margin - classPlate.Height, -0.2f);

        // The portrait path is textures/Portraits/<race PortraitName>/<class PortraitName>, and a
        // 128×128 region of it is drawn 4 units square.
        string pPortrait = "textures/Portraits/";
        pPortrait += playR.PortraitName + "/";
        pPortrait += playC.PortraitName;
        SpriteBase classSprite = SpriteLoader.GetSpriteLoader().CreateSprite(pPortrait, new Vector4(0, 0, 128, 128), 4, 4);
        classPlate.AddChild(classSprite);
        classSprite.transform.localPosition = new Vector3(0.1f, 0.9f, 0.1f);

        TextMeshBase playName = TextMeshBase.CreateNew("fonts/Arial 24");
        playName.DefaultColor = textColor;
        playName.Text = scoreData.advName;
        AddChild(playName);
        // The name is centred on the class plate (less 0.2) near the top of the plate. The race
        // and class line below is centred the same way near the bottom.
        playName.transform.localPosition = new Vector3(classPlate.transform.localPosition.x + classPlate.Width / 2 - playName.Width / 2 - 0.2f, classPlate.transform.localPosition.y + classPlate.Height - 0.4f, -0.21f);

        TextMeshBase className = TextMeshBase.CreateNew("fonts/Arial 24");
        className.DefaultColor = textColor;
        className.Text = playR.Name + " " + playC.Name;
        AddChild(className);
        className.transform.localPosition = new Vector3(classPlate.transform.localPosition.x + classPlate.Width / 2 - className.Width / 2 - 0.2f, classPlate.transform.localPosition.y + 0.2f + className.Height, -0.21f);

        SpriteBase loadoutPlate = SpriteLoader.GetSpriteLoader().CreateStretchedBorderedSprite("textures/UI/panels/BPanelSheet01", new Vector4(202, 1, 230, 54), 4.3333335f, 5.3333335f, 12, 12, 26, 26);
        AddChild(loadoutPlate);
        loadoutPlate.transform.localPosition = new Vector3(Width - loadoutPlate.Width - 0.4f, 0.2f, -0.05f);

        TextMeshBase useHeader = TextMeshBase.CreateNew("fonts/DDcalli_18");
        useHeader.DefaultColor = textColorLight;
        useHeader.Text = textManager.GetText("AdvPerm_With");
        AddChild(useHeader);
        useHeader.transform.localPosition = new Vector3(loadoutPlate.transform.localPosition.x + 0.25f, loadoutPlate.transform.localPosition.y + loadoutPlate.Height - 0.25f, -0.1f);

        int row = 0;
        int col = 0;
        int colCount = 3;
        float incrementPos = 0.2f;
        // Nine slots are always drawn. An empty slot stays a 0.75-alpha frame, and any
        // Preparations entries beyond the ninth are not shown.
        for (int i = 0; i < 9; i++)
        {
            SpriteBase slotSprite = SpriteLoader.GetSpriteLoader().CreateSprite("textures/UI/panels/ScoreAtlas", new Vector4(889, 178, 919, 208), 1, 1);
            slotSprite.SetColor(new Color(1, 1, 1, 0.75f), 0);
            if(InfoCarrier.GetInfoCarrier().Preparations.Count > i)
            {
                SpriteBase butSpriteB = SpriteLoader.GetSpriteLoader().GetSpriteFromNumber(InfoCarrier.GetInfoCarrier().Preparations[i].GetSpriteNumber(), 1, 1, InfoCarrier.GetInfoCarrier().Preparations[i].GetHueShift());
                ButtonBase icon = ButtonBase.CreateNew(1, 1, butSpriteB, null, null, null);
                icon.ToolTip = InfoCarrier.GetInfoCarrier().Preparations[i].ListText;
                // The window tooltip reuses the plain ToolTip text and the button's current
                // sprite.
                icon.WindowToolip = new WindowTooltip(icon.ToolTip, icon.currentSprite, true);
                slotSprite.AddChild(icon);
                icon.transform.localPosition = new Vector3(0, 0, -0.1f);
            }

            loadoutPlate.AddChild(slotSprite);
            // Slots are spread in quarters across the width and height. For width 4.3333335,
            // columns land at x ≈ 0.483, 1.667 and 2.85. For height 5.3333335, rows land at y =
            // 3.2, 1.867 and 0.533.
            float xPos = ((loadoutPlate.Width + incrementPos * 2) / (colCount + 1)) * (col + 1) - 0.5f - incrementPos;
            float yPos = loadoutPlate.Height - 0.3f - (loadoutPlate.Height / (colCount + 1)) * (row + 1) - 0.5f;
            slotSprite.transform.localPosition = new Vector3(xPos, yPos, -0.1f);
            col++;
            if (col >= colCount)
            {
                col = 0;
                row++;
            }
        }
    }
}
