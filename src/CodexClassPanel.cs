/*
 * Lays out one player class's codex entry from the bottom up: flavour text, a stack of trait rows,
 * the class portrait, the building sprite, a column of three challenge buttons, and the name on
 * top. Each element's y is derived from elements already placed, so the order of steps in
 * PopulatePanel carries the layout. Height ends as the name's y plus a border. Challenge buttons
 * read quest state from whichever quest manager is available, and they are built only when the
 * class has quests. MarkAsRead adds a New badge to the portrait the first time an unread entry is
 * shown.
 */
using System;
using UnityEngine;

public class CodexClassPanel : CodexBasePanel {
    protected TextMeshBase name;
    protected TextMeshBase desc;
    protected TextMeshBase buidingName;

    protected SpriteBase portrait;
    protected SpriteBase portraitBG;
    protected SpriteBase buildingPortrait;
    protected SpriteBase buildingPortraitBG;
    protected SpriteBase challengeBG;

    protected PlayerClass myClass;

    protected float myHeight;
    protected float myWidth;

    public static CodexClassPanel CreateNew(PlayerClass _class, float _width) {
        GameObject go = new GameObject();
        CodexClassPanel codexPanelClass = (CodexClassPanel)go.AddComponent(typeof(CodexClassPanel));

        codexPanelClass.myClass = _class;
        // Must be set before PopulatePanel, which sizes the description and trait rows from it.
        codexPanelClass.Width = _width;

        codexPanelClass.PopulatePanel();
        codexPanelClass.RefreshPanel();

        return codexPanelClass;
    }

    protected override void PopulatePanel() {
        float border = 0.2f;

        // description text
        this.desc = TextMeshBase.CreateNew("fonts/Arial 24");
        this.desc.DefaultColor = TextManager.DefaultTextColour;
        this.desc.Width = Width;
        this.desc.Text = myClass.FlavourText;
        AddChild(this.desc);
        desc.transform.localPosition = new Vector3(0, border + desc.Height, -0.1f);

        // traits
        float traitY = desc.transform.localPosition.y;
        // Walks the traits last to first because rows stack upward, which leaves the first trait
        // at the top.
        for (int i=myClass.Traits.Count-1; i>=0; i--) {
            // Each trait type is instantiated with the codex's effect manager, here only to read
            // its codex texts and sprite.
            AppliedEffect trait = (AppliedEffect)InstanceBuilder.Build(myClass.Traits[i], new object[] { CodexMainPanel.effectManager});
            TextMeshBase traitText = TextMeshBase.CreateNew("fonts/Arial 24");
            traitText.DefaultColor = TextManager.DefaultTextColour;
            traitText.Width = Width - border;
            traitText.Text = trait.CodexDescription;
            AddChild(traitText);
            // Two borders above the previous row's top, plus the text's own Height, the stacking
            // rule used for text throughout.
            traitText.transform.localPosition = new Vector3(border, traitY + border + border + traitText.Height, -0.1f);

            SpriteBase traitSprite = trait.GetSprite();
            AddChild(traitSprite);
            traitSprite.transform.localPosition = new Vector3(0, traitText.transform.localPosition.y + border, -0.1f);

            TextMeshBase traitName = TextMeshBase.CreateNew("fonts/PortCred_20");
            traitName.Text = trait.CodexShortDescription;
            AddChild(traitName);
            traitName.transform.localPosition = new Vector3(traitSprite.Width + border + 0.01f, traitSprite.transform.localPosition.y + traitSprite.Height, -0.1f);

            // Border frames come from atlas rows 44 pixels apart, chosen by trait index: trait 0
            // uses rows 1 to 43, and trait 1 uses rows 45 to 87.
            Vector4 borderSpriteV = new Vector4(268,1+i*44, 557,43+i*44);
            SpriteBase borderSprite = SpriteLoader.GetSpriteLoader().CreateSprite("textures/CodexAtlas", borderSpriteV, 289.0f/30, 43.0f/30);
            AddChild(borderSprite);
            borderSprite.transform.localPosition = traitSprite.transform.localPosition + new Vector3(-0.3f, -0.55f, 0.01f);

            // set up next
            traitY = borderSprite.transform.localPosition.y + borderSprite.Height;
        }

        // portrait
        string portPath = "textures/Portraits/Human"+UseFem()+"/"+myClass.PortraitName;
        if (myClass.GetType() == typeof(ClassGorgon) ||
            myClass.GetType() == typeof(ClassHalfDragon) ||
            myClass.GetType() == typeof(ClassVampire) ||
            myClass.GetType() == typeof(ClassGoatMan) ||
            myClass.GetType() == typeof(ClassRatMonarch)) {
            portPath = "textures/Portraits/Monster/"+myClass.PortraitName;
        }
        portrait = SpriteLoader.GetSpriteLoader().CreateSprite(portPath, new Vector4(0, 0, 128, 128), 3, 3);
        AddChild(portrait);
        portrait.transform.localPosition = new Vector3(0, traitY + border + border, -0.1f);

        portraitBG = SpriteLoader.GetSpriteLoader().CreateSprite("textures/CodexAtlas", new Vector4(315, 546,422, 655), 107.0f/30, 109.0f/30);
        AddChild(portraitBG);
        portraitBG.transform.localPosition = portrait.transform.localPosition + new Vector3(-0.3f, -0.3f, -0.01f);

        // building portrait
        buildingPortrait = SpriteLoader.GetSpriteLoader().GetSpriteFromNumber(myClass.BuildingSpriteNum, 44.0f/10, 65.0f/30);
        AddChild(buildingPortrait);
        buildingPortrait.transform.localPosition = new Vector3(portrait.transform.localPosition.x+portrait.Width+border*2, portrait.transform.localPosition.y - border, -0.1f);

        buildingPortraitBG = SpriteLoader.GetSpriteLoader().CreateSprite("textures/CodexAtlas", new Vector4(425, 481,563, 550), 138.0f/30, 69.0f/30);
        AddChild(buildingPortraitBG);
        buildingPortraitBG.transform.localPosition = buildingPortrait.transform.localPosition + new Vector3(-0.2f, -0.1f, 0.01f);

        // challenge dungeon button group
        challengeBG = SpriteLoader.GetSpriteLoader().CreateSprite("textures/CodexAtlas", new Vector4(612,295, 649,400), 37.0f/30, 105.0f/30);
        AddChild(this.challengeBG);
        challengeBG.transform.localPosition = new Vector3(buildingPortrait.transform.localPosition.x+buildingPortrait.Width, buildingPortrait.transform.localPosition.y - border, -0.1f);

        QuestManager questman;
        // Prefers the GameManager's quest manager and falls back to the KingdomManager's when that
        // is null.
        if (GameManager.questManager != null) questman = GameManager.questManager;
        else questman = KingdomManager.questManager;

        // Every button starts with the unavailable tooltip. The steps below overwrite it for
        // quests that are current, missing or complete.
        string[] tooltips = {TextManager.getTextManager().GetText("ClassChallenge_Unavailable"), TextManager.getTextManager().GetText("ClassChallenge_Unavailable"), TextManager.getTextManager().GetText("ClassChallenge_Unavailable")};
        System.Type[] questTypes = questman.GetClassQuests(myClass.GetType());
        QuestBase[] quests = new QuestBase[3];
        // Each number drops by 4 when its quest is current and by another 4 when complete. Button
        // 2 starts at 13, goes to 9 for either state, and to 5 if both hold.
        int[] btnSpriteNumbers = {12, 13, 14};
        bool[] complete = new bool[3];
        // Indexes 0 to 2 below need GetClassQuests to return at least three types whenever it
        // returns any. With none, no buttons are made.
        if (questTypes.Length > 0) {
            foreach (QuestBase _quest in questman.CurrentQuests) {
                for (int i=0; i<3; i++) {
                    // The current quest's own instance is kept, so its description can be shown
                    // with the click-to-play prompt.
                    if (_quest.GetType() == questTypes[i]) {
                        btnSpriteNumbers[i] -= 4;
                        quests[i] = _quest;
                        tooltips[i] = _quest.Description + "\n" + TextManager.getTextManager().GetText("ClassChallenge_ClickToPlay");
                    }
                }
            }

            for (int i=0; i<3; i++) {
                if (quests[i] == null) {
                    // Quests not in progress are built fresh only to read their hint for the
                    // tooltip.
                    quests[i] = (QuestBase)InstanceBuilder.Build(questTypes[i]);
                    tooltips[i] = TextManager.getTextManager().GetText("ClassChallenge_Unavailable")+"\n"+quests[i].Hint;
                }
                // Completed quests have their reward, reward item and completion events cleared on
                // the instance held here. They also get a completed tooltip that replaces the
                // earlier ones.
                if (questman.CompleteQuests.Contains(questTypes[i])) {
                    btnSpriteNumbers[i] -= 4;
                    complete[i] = true;
                    quests[i].Reward = 0;
                    quests[i].RewardItem = null;
                    quests[i].ClearCompletionEvents();
                    tooltips[i] = quests[i].Description + "\n" + TextManager.getTextManager().GetText("ClassChallenge_Complete");
                }
            }

            ButtonBase[] questButtons = new ButtonBase[3];

            for (int i=0; i<3; i++) {
                SpriteBase questButtonSprite = SpriteLoader.GetSpriteLoader().GetSpriteFromNumber(63499, 20.0f/30, 20.0f/30);
                // The number sprite shown comes from the adjusted value in btnSpriteNumbers,
                // combined by bitwise OR with a fixed base number.
                SpriteBase questButtonSpriteNumber = SpriteLoader.GetSpriteLoader().GetSpriteFromNumber((UInt16)(63488 | btnSpriteNumbers[i]), 30.0f/30, 30.0f/30);
                questButtons[i] = ButtonBase.CreateNew(20.0f/30, 20.0f/30, questButtonSprite, null, null);
                questButtons[i].AddChild(questButtonSpriteNumber);
                questButtonSpriteNumber.transform.localPosition = new Vector3(0,0,-0.005f);
                // Completed challenges get a second, larger overlay sprite on top of the number.
                if ( complete[i] ) {
                    SpriteBase questButtonSpriteComplete = SpriteLoader.GetSpriteLoader().GetSpriteFromNumber(63499, 30.0f/30, 30.0f/30);
                    questButtons[i].AddChild(questButtonSpriteComplete);
                    questButtonSpriteComplete.transform.localPosition = new Vector3(1.0f/9, 1.0f/9,-0.01f);
                }
                AddChild(questButtons[i]);
                questButtons[i].Visible = true;
                questButtonSprite.Visible = false;
                // Each tooltip opens with the text for its slot, ClassChallenge_1 to _3, followed
                // by the state text worked out above.
                questButtons[i].ToolTip = TextManager.getTextManager().GetText("ClassChallenge_"+(i+1))+"\n"+tooltips[i];
            }

            // The first button is centred on the challenge box and sits 1 unit plus its own height
            // below the box's top. The next two stack downward with gaps of 0.1.
            questButtons[0].transform.localPosition = new Vector3(challengeBG.transform.localPosition.x+challengeBG.Width/2 - questButtons[0].Width/2, challengeBG.transform.localPosition.y+challengeBG.Height - 1f - questButtons[0].Height, -0.2f);
            questButtons[1].transform.localPosition = new Vector3(questButtons[0].transform.localPosition.x, questButtons[0].transform.localPosition.y - questButtons[1].Height - 0.1f, -0.2f);
            questButtons[2].transform.localPosition = new Vector3(questButtons[1].transform.localPosition.x, questButtons[1].transform.localPosition.y - questButtons[2].Height - 0.1f, -0.2f);
        }

        // name header
        this.name = TextMeshBase.CreateNew("fonts/PortCred_28");
        this.name.DefaultColor = TextManager.DefaultTextColour;
        this.name.Text = myClass.Name;
        AddChild(this.name);
        // Centred over the building sprite and placed one border above the portrait's top.
        name.transform.localPosition = new Vector3(buildingPortrait.transform.localPosition.x + buildingPortrait.Width/2 - name.Width/2, portrait.transform.localPosition.y + portrait.Height + border, -0.1f);

        // Set general panel stuff
        Height = name.transform.localPosition.y + border;
        ClearBackground();
    }
    private string UseFem() {
        // Range with int arguments returns 0 to 99, so values 51 to 99 pick the female folder: 49
        // chances in 100, drawn again each time the path is built.
        int fem = UnityEngine.Random.Range(0, 100);
        if (fem > 50) return "Fem";
        return string.Empty;
    }

    public override void RefreshPanel() {
        base.RefreshPanel();

        name.NormalisePosition();
        desc.NormalisePosition();
    }

    public override void MarkAsRead(string _codexString) {
        // Removing the entry from the shared set of new entries means only the first call per
        // entry adds the badge.
        if (InfoCarrier.GetInfoCarrier().CodexEntriesNew.Contains(_codexString)) {
            InfoCarrier.GetInfoCarrier().CodexEntriesNew.Remove(_codexString);
            DDGameObject newSymbol = GetNewSymbol();
            this.portrait.AddChild(newSymbol);
            newSymbol.transform.localPosition = new Vector3(-0.2f, portrait.Height+0.2f, -0.1f);
        }
    }
}
