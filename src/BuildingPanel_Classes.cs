/*
 * Shows a building's choice of classes as a row of class buttons, each with a column of three
 * challenge buttons whose frame, tooltip and click events come from the quest manager. One shared
 * instance is kept in myPanel. The first CreateNew call builds it and PopulatePanel creates three
 * class slots of three challenges each. CreateNew with a parent then stores the parent and calls
 * RefreshPanel, which parks every element and lays out one slot per possible class type. It also
 * greys out classes the building lacks and places the header, title and paper background above the
 * slots.
 */
using System;
using System.Collections.Generic;
using Assets.Scripts.Content;
using UnityEngine;

public class BuildingPanel_Classes : BuildingSubPanel_Base
{
    //general ui
    protected SpriteBase headerSprite;
    protected TextMeshBase titleText;

    //class content
    protected List<PrepOverlayButton> classButtons;
    /// <summary>
    /// Holds one array of three challenge buttons per class slot, indexed [slot][challenge];
    /// challengeSprites and challengeCompleteSprites use the same indexing, so index j in all three
    /// refers to the same challenge.
    /// </summary>
    protected List<ButtonBase[]> challengeButtons;
    protected List<SpriteBase[]> challengeSprites;
    protected List<SpriteBase[]> challengeCompleteSprites;

    //references to self
    private static BuildingPanel_Classes myPanel;

    public BuildingPanel_Classes() : base()
    {

    }
    /// <summary>
    /// Once the base reports that the panel has stopped moving, the title and header positions are
    /// normalised; the normalisedText flag limits this to one pass until it is cleared again.
    /// </summary>
    public void Update()
    {
        base.Update();

        if (stoppedMoving && !normalisedText)
        {
            normalisedText = true;
            titleText.NormalisePosition();
            headerSprite.NormalisePosition();
        }
    }

    //factory methods
    public static BuildingPanel_Classes CreateNew()
    {
        // Builds the panel lazily on the first call; later calls reuse the same instance and only
        // reset its position to (-100, -100).
        if (myPanel == null)
        {
            GameObject go = new GameObject();
            BuildingPanel_Classes temp = (BuildingPanel_Classes)go.AddComponent(typeof(BuildingPanel_Classes));
            temp.PopulatePanel();
            myPanel = temp;
        }

        myPanel.transform.localPosition = new Vector3(-100, -100, 0);

        return myPanel;
    }
    public static BuildingPanel_Classes CreateNew(BuildingPanel_Base _parent)
    {
        if (myPanel == null)
        {
            GameObject go = new GameObject();
            BuildingPanel_Classes temp = (BuildingPanel_Classes)go.AddComponent(typeof(BuildingPanel_Classes));
            temp.PopulatePanel();
            myPanel = temp;
        }

        // The parent has to be set before RefreshPanel, because RefreshPanel reads the class lists
        // from parentPanel.Building.
        myPanel.parentPanel = _parent;
        myPanel.DestroySidePanel();
        myPanel.RefreshPanel();
        return myPanel;
    }
    protected override void PopulatePanel()
    {
        headerSprite = SpriteLoader.GetSpriteLoader().GetSpriteFromNumber(51202, 6.66666651f, 1.3f);
        this.AddChild(headerSprite);

        titleText = TextMeshBase.CreateNew("fonts/PortCred_20");
        this.AddChild(titleText);
        titleText.DefaultColor = Color.black;
        titleText.Text = textManager.GetText("BuildingPanel_classes");
        titleText.Width = 5f;

        classButtons = new List<PrepOverlayButton>();
        challengeSprites = new List<SpriteBase[]>();
        challengeButtons = new List<ButtonBase[]>();
        challengeCompleteSprites = new List<SpriteBase[]>();

        RaceHuman test = new RaceHuman(false);

        // Each slot's arrays are added to the lists before they are filled, so the assignments in
        // the inner loop are visible through the lists.
        for (int i = 0; i < 3; i++)
        {
            PrepOverlayButton b = PrepOverlayButton.CreateNew(PrepType.Class);
            classButtons.Add(b);
            this.AddChild(b);
            b.OverlayIcon = SpriteLoader.GetSpriteLoader().GetSpriteFromNumber(4096, 1f, 1f);

            ButtonBase[] bArr = new ButtonBase[3];
            SpriteBase[] sArr = new SpriteBase[3];
            SpriteBase[] csArr = new SpriteBase[3];

            challengeSprites.Add(sArr);
            challengeButtons.Add(bArr);
            challengeCompleteSprites.Add(csArr);

            for (int j = 0; j < 3; j++)
            {
                // 63488 has no low bits set, so OR-ing j gives frames 63488, 63489 and 63490 for
                // the three challenges; RefreshPanel later swaps the frame through sheet 63488
                // using the values in types.
                sArr[j] = SpriteLoader.GetSpriteLoader().GetSpriteFromNumber(63488 | j, 1f, 1f);
                bArr[j] = ButtonBase.CreateNew(1f, 1f, sArr[j], null, null);

                //create the complete sprite for the button
                SpriteBase completeSprite = SpriteLoader.GetSpriteLoader().GetSpriteFromNumber(63491, 1f, 1f);
                csArr[j] = completeSprite;
                bArr[j].AddChild(completeSprite);
                // A depth of 5 keeps the completion mark behind the button; RefreshPanel brings it
                // forward to -0.01 only for completed challenges.
                completeSprite.transform.localPosition = new Vector3(0.6f / 3.6f, 0.6f / 3.6f, 5);
                
                this.AddChild(bArr[j]);
            }
        }

        // The base populate runs after every child has been added.
        base.PopulatePanel();
    }
    public override void RefreshPanel()
    {
        //loop through class buttons and setup accordingly
        Type currentType = null;
        RaceHuman dummyRace = new RaceHuman(false);
        SpriteSheet currentSheet = null;

        foreach (PrepOverlayButton button in classButtons)
        {
            //clear out info
            button.transform.localPosition = new Vector3(1, 1, 5);
        }
        foreach (ButtonBase[] bArr in challengeButtons)
        {
            foreach (ButtonBase b in bArr)
            {
                b.ClearAllEvents();
                b.ToolTip = string.Empty;
                b.transform.localPosition = new Vector3(1, 1, 5);
            }
        }

        // Slot i shows PossibleClassTypes[i]; the lists hold three slots.
        for (int i = 0; i < parentPanel.Building.PossibleClassTypes.Count; i++)
        {
            currentType = parentPanel.Building.PossibleClassTypes[i];

            //create a dummy class to get the class info
            PlayerClass dummyClass = (PlayerClass)currentType.GetConstructor(Type.EmptyTypes).Invoke(null);
            classButtons[i].classType = dummyClass;
            classButtons[i].ToolTip = "!#a#!" + dummyClass.Name + "\n\n!#w#!" + dummyClass.Description;
            //change touch detail event to class class details
            if (Controls.TouchMode)
            {
                classButtons[i].ClearAllEvents();
                classButtons[i].AddEvent(InputEventType.MouseRelease, typeof(PrepTooltipDetailShowEvent), new object[] { classButtons[i].ToolTip, this });
                classButtons[i].ToolTip = string.Empty;
            }
            classButtons[i].ChangeOverlayIcon(dummyClass.SpriteNumber);

            //check greyout
            classButtons[i].greyedOut = false;
            classButtons[i].OverlayIcon.SetColor(Color.white);
            // A class is available if the building lists it in ClassTypes or as any value of
            // RaceClassTypes; otherwise its slot is flagged and its icon tinted grey.
            if (!parentPanel.Building.ClassTypes.Contains(currentType) && !parentPanel.Building.RaceClassTypes.ContainsValue(currentType))
            {
                classButtons[i].greyedOut = true;
                classButtons[i].OverlayIcon.SetColor(Color.gray);
            }

            //handle class challenges
            string[] challengeTexts = new string[] { TextManager.getTextManager().GetText("ClassChallenge_Unavailable"), TextManager.getTextManager().GetText("ClassChallenge_Unavailable"), TextManager.getTextManager().GetText("ClassChallenge_Unavailable") };
            // When this is non-empty, the loops below read indexes 0 to 2 of it.
            Type[] challengeTypes = KingdomManager.questManager.GetClassQuests(currentType);
            QuestBase[] relevantQuestArr = new QuestBase[3] { null, null, null };
            // Values 4 to 6 pick a locked frame per challenge; each applicable case subtracts 4,
            // so running gives 0 to 2 and complete gives 0 to 2 too, and a quest both running
            // and complete is reduced only once.
            int[] types = new int[3] { 4, 5, 6 };
            bool[] completes = new bool[3] { false, false, false };

            if (challengeTypes.Length > 0)
            {
                // Every current quest is compared with all three challenge types; a match takes
                // the running frame, keeps the live quest and uses the click-to-play text.
                foreach (QuestBase q in KingdomManager.questManager.CurrentQuests)
                {
                    for (int j = 0; j < 3; j++)
                    {
                        if (q.GetType() == challengeTypes[j])
                        {
                            types[j] -= 4;
                            relevantQuestArr[j] = q;
                            challengeTexts[j] = q.Description + "\n!#w#!" + TextManager.getTextManager().GetText("ClassChallenge_ClickToPlay");
                        }
                    }
                }
                for (int j = 0; j < 3; j++)
                {
                    // For a challenge that is not running, a fresh instance is built so its Hint
                    // can be shown next to the unavailable text.
                    if (relevantQuestArr[j] == null)
                    {
                        relevantQuestArr[j] = (QuestBase)InstanceBuilder.Build(challengeTypes[j]);
                        challengeTexts[j] = TextManager.getTextManager().GetText("ClassChallenge_Unavailable") + "\n!#w#!" + relevantQuestArr[j].Hint;
                    }
                    // The reward is zeroed and completion events are cleared on whichever instance
                    // relevantQuestArr holds, which can be the running quest taken from
                    // CurrentQuests. Example: a challenge that is not running but is complete goes
                    // from 5 to 1.
                    if (KingdomManager.questManager.CompleteQuests.Contains(challengeTypes[j]))
                    {
                        if (types[j] >= 4)
                            types[j] -= 4;
                        completes[j] = true;
                        relevantQuestArr[j].Reward = 0;
                        relevantQuestArr[j].ClearCompletionEvents();
                        challengeTexts[j] = relevantQuestArr[j].Description + "\n!#w#!" + TextManager.getTextManager().GetText("ClassChallenge_Complete");
                    }

                }

                for (int j = 0; j < 3; j++)
                {
                    currentSheet = SpriteLoader.GetSpriteLoader().GetSpriteSheet(63488);
                    //switch icon according to challenge status
                    currentSheet.ChangeSpriteTo(challengeSprites[i][j], types[j]);
                    //make challenge complete sprite visible
                    if (completes[j])
                    {
                        challengeCompleteSprites[i][j].transform.localPosition = new Vector3(0.6f / 3.6f, 0.6f / 3.6f, -0.01f);
                    }
                    else
                    {
                        challengeCompleteSprites[i][j].transform.localPosition = new Vector3(0.6f / 3.6f, 0.6f / 3.6f, 5);
                    }

                    //challenge buttons
                    challengeButtons[i][j].Visible = true;

                    //enable/disable challenge button if quest is running/complete
                    challengeButtons[i][j].ToolTip = TextManager.getTextManager().GetText("ClassChallenge_" + (j + 1).ToString()) + "\n!#w#!" + challengeTexts[j];
                    bool useAngels = false;
                    challengeButtons[i][j].ClearAllEvents();
                    // A value below 4 means the challenge is running or complete. It can only be
                    // started, and useAngels set, while the kingdom is in the Nightfall state.
                    if (types[j] < 4)
                    {
                        if ((int)KingdomManager.kingdom.CurrentState == (int)KingdomState.Nightfall)
                        {
                            if (Controls.MouseMode)
                            {
                                // In mouse mode a release sets the quest, then closes the parent
                                // panel and hides extra info, in that order.
                                challengeButtons[i][j].AddEvent(InputEventType.MouseRelease, typeof(SetQuestEvent), new object[] { relevantQuestArr[j], relevantQuestArr[j].Name });
                                challengeButtons[i][j].AddEvent(InputEventType.MouseRelease, typeof(UIClosePanelEvent), new object[] { parentPanel });
                                challengeButtons[i][j].AddEvent(InputEventType.MouseRelease, typeof(HideExtraInfoEvent), new object[] { });
                            }
                            useAngels = true;
                        }
                    }
                    // Touch mode discards any mouse events added above and opens a detail view
                    // instead. That view carries a play action with SetQuestEvent when useAngels
                    // is set, and only the tooltip otherwise.
                    if (Controls.TouchMode)
                    {
                        challengeButtons[i][j].ClearAllEvents();
                        if (useAngels)
                        {
                            challengeButtons[i][j].AddEvent(InputEventType.MouseRelease, typeof(PrepActionDetailShowEvent), new object[] {challengeButtons[i][j].ToolTip, "play", typeof(SetQuestEvent), new object[] { relevantQuestArr[j], relevantQuestArr[j].Name }, this });
                        }
                        else
                        {
                            challengeButtons[i][j].AddEvent(InputEventType.MouseRelease, typeof(PrepTooltipDetailShowEvent), new object[] { challengeButtons[i][j].ToolTip, this });
                        }
                        challengeButtons[i][j].ToolTip = string.Empty;
                    }
                }

                // Slots are spread evenly: the centre of slot i is at (i + 1) * Width / (Count +
                // 1). Example: Width 9 with two classes centres them at 3 and 6. Challenge 2 sits
                // at y 0.3, challenge 1 above it and challenge 0 above that, each 0.1 apart.
                challengeButtons[i][2].transform.localPosition = new Vector3((((i + 1f) * (Width / ((float)parentPanel.Building.PossibleClassTypes.Count + 1f))) - challengeButtons[i][2].Width / 2f), 0.3f, -0.2f);
                challengeButtons[i][1].transform.localPosition = new Vector3(challengeButtons[i][2].transform.localPosition.x, challengeButtons[i][2].transform.localPosition.y + challengeButtons[i][2].Height + 0.1f, -0.2f);
                challengeButtons[i][0].transform.localPosition = new Vector3(challengeButtons[i][2].transform.localPosition.x, challengeButtons[i][1].transform.localPosition.y + challengeButtons[i][1].Height + 0.1f, -0.2f);

                // The class button sits 0.2 above the top challenge button.
                classButtons[i].transform.localPosition = new Vector3((((i + 1f) * (Width / ((float)parentPanel.Building.PossibleClassTypes.Count + 1f))) - classButtons[i].Width / 2f), (challengeButtons[i][0].transform.localPosition.y + challengeButtons[i][0].Height + 0.2f), -0.2f);
            }
            else
            {
                // With no challenges the class button drops to y 0.5, and its challenge buttons
                // are parked at its position pushed back 5 in depth.
                classButtons[i].transform.localPosition = new Vector3((((i + 1f) * (Width / ((float)parentPanel.Building.PossibleClassTypes.Count + 1f))) - classButtons[i].Width / 2f), 0.5f, -0.2f);

                //clear quest challenge buttons
                for (int j = 0; j < 3; j++)
                {
                    challengeButtons[i][j].ClearAllEvents();
                    challengeButtons[i][j].ToolTip = string.Empty;
                    challengeButtons[i][j].transform.localPosition = classButtons[i].transform.localPosition + new Vector3(0, 0, 5);
                }
            }
            classButtons[i].MouseOver();
            classButtons[i].MouseOut();
        }

        // The header is placed 0.4 above the first slot's class button, and the title is placed
        // against the header's top edge.
        headerSprite.transform.localPosition = new Vector3((this.Width / 2f) - (headerSprite.Width / 2f), classButtons[0].transform.localPosition.y + classButtons[0].Height + 0.4f, -0.1f);

        titleText.transform.localPosition = new Vector3((this.Width / 2f) - (titleText.Width / 2), headerSprite.transform.localPosition.y + headerSprite.Height - (7f / 30f), -0.15f);

        // The background is built last because its height depends on the title position: the
        // title's y plus 0.3.
        SpriteBase bg = SpriteLoader.GetSpriteLoader().CreatePaperSprite(this.baseWidth, titleText.transform.localPosition.y + 0.3f, 1);
        this.SetBackground(bg);
        titleText.NormalisePosition();
        headerSprite.NormalisePosition();
        base.RefreshPanel();
    }
}
