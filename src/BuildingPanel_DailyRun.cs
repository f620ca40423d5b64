/*
 * Shows daily-run statistics in a single shared instance kept in myPanel, which GetInstance
 * returns. PopulatePanel builds the controls and lays them out from the bottom up: start button,
 * calendar button with three text lines, leaderboard button, totals row, streak row, header and
 * title. It sets the panel height from the header and starts with the calendar hidden and "Click
 * to load" shown. The start button first raises CheckDailyRunEvent and CheckDailyStatsEvent.
 * SetDailyStats fills the boxes and reveals the calendar, and SetDailyStatus enables the start
 * button with the run seed or disables it with a tooltip.
 */
using System;
using UnityEngine;
public class BuildingPanel_DailyRun : BuildingSubPanel_Base
{

    //general ui
    protected TextMeshBase titleText;
    protected TextMeshBase streakHeading;
    protected TextMeshBase totalsHeading;
    protected TextMeshBase calenderTextTop;
    protected TextMeshBase calenderTextBottom;
    protected TextMeshBase calenderTextMiddle;
    protected TextMeshBase loadingText;
    protected SpriteBase headerSprite;
    protected ButtonBase calenderButton;
    protected PaperTextButton startDailyButton;
    protected PaperTextButton showLeaderboardButton;
    protected InfoBox currentStreakBox;
    protected InfoBox bestStreakBox;
    protected InfoBox totalTriesBox;
    protected InfoBox totalWinsBox;
    protected InfoBox winPercentageBox;

    //references to self
    protected static BuildingPanel_DailyRun myPanel;

    public BuildingPanel_DailyRun() : base()
    {

    }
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

    /// <summary>
    /// Returns null until one of the CreateNew overloads has run.
    /// </summary>
    public static BuildingPanel_DailyRun GetInstance()
    {
        return myPanel;
    }
    //factory methods
    public static BuildingPanel_DailyRun CreateNew()
    {
        // Builds the panel only on the first call; later calls reuse it and reset its position to
        // (-100, -100).
        if (myPanel == null)
        {
            GameObject go = new GameObject();
            BuildingPanel_DailyRun temp = (BuildingPanel_DailyRun)go.AddComponent(typeof(BuildingPanel_DailyRun));
            temp.PopulatePanel();
            myPanel = temp;
        }

        myPanel.transform.localPosition = new Vector3(-100, -100, 0);

        return myPanel;
    }
    public static BuildingPanel_DailyRun CreateNew(BuildingPanel_Base _parent)
    {
        if (myPanel == null)
        {
            GameObject go = new GameObject();
            BuildingPanel_DailyRun temp = (BuildingPanel_DailyRun)go.AddComponent(typeof(BuildingPanel_DailyRun));
            temp.PopulatePanel();
            myPanel = temp;
        }

        // The parent is stored before RefreshPanel runs; this panel's population does not depend
        // on it.
        myPanel.parentPanel = _parent;
        myPanel.RefreshPanel();
        return myPanel;
    }
    protected override void PopulatePanel()
    {
        // Two streak boxes share the width left after two 0.3 margins, and three total boxes share
        // it after 0.3 and 0.4. Example: Width 10 gives 4.7 and 3.1.
        float bigBoxWidth = (this.Width - 0.3f - 0.3f) * 0.5f;
        float smallBoxWidth = (Width - 0.3f - 0.4f) / 3f;
        headerSprite = SpriteLoader.GetSpriteLoader().GetSpriteFromNumber(51204, 6.66666651f, 1.3f);
        this.AddChild(headerSprite);

        titleText = TextMeshBase.CreateNew("fonts/PortCred_20");
        titleText.DefaultColor = Color.black;
        this.AddChild(titleText);
        titleText.Text = TextManager.Text("TownCrier_DailyRun_Title");

        streakHeading = TextMeshBase.CreateNew("fonts/DDcalli_18", TextManager.DefaultTextColour);
        this.AddChild(streakHeading);
        streakHeading.Text = TextManager.Text("TownCrier_DailyRun_Streak");

        totalsHeading = TextMeshBase.CreateNew("fonts/DDcalli_18", TextManager.DefaultTextColour);
        this.AddChild(totalsHeading);
        totalsHeading.Text = TextManager.Text("TownCrier_DailyRun_Totals");

        currentStreakBox = InfoBox.CreateNew(TextManager.Text("TownCrier_DailyRun_Current"), "?", bigBoxWidth, 1.8f);
        this.AddChild(currentStreakBox);

        bestStreakBox = InfoBox.CreateNew(TextManager.Text("TownCrier_DailyRun_Best"), "?", bigBoxWidth, 1.8f);
        this.AddChild(bestStreakBox);

        totalTriesBox = InfoBox.CreateNew(TextManager.Text("TownCrier_DailyRun_Starts"), "?", smallBoxWidth, 1.80f);
        this.AddChild(totalTriesBox);

        totalWinsBox = InfoBox.CreateNew(TextManager.Text("TownCrier_DailyRun_Wins"), "?", smallBoxWidth, 1.80f);
        this.AddChild(totalWinsBox);

        winPercentageBox = InfoBox.CreateNew(TextManager.Text("TownCrier_DailyRun_Ratio"), "?", smallBoxWidth, 1.80f);
        this.AddChild(winPercentageBox);

        //leaderboard button
        showLeaderboardButton = PaperTextButton.CreateNew(5f, 1f, TextManager.Text("TownCrier_DailyRun_LeaderboardButton"), 0);
        this.AddChild(showLeaderboardButton);
        showLeaderboardButton.TextMesh.Alignment = TextAlignment.Center;
        showLeaderboardButton.AddEvent(InputEventType.MouseRelease, typeof(ShowLeaderboardEvent), new object[] { true, true });
        //calender button
        SpriteBase normalSprite = SpriteLoader.GetSpriteLoader().CreateSprite("textures/UI/panels/BPanelSheet01", new Vector4(417f, 545f, 619f, 667f), 202f / 30f, 122f / 30f);
        SpriteBase hoverSprite = SpriteLoader.GetSpriteLoader().CreateSprite("textures/UI/panels/BPanelSheet01", new Vector4(417f, 668f, 619f, 790f), 202f / 30f, 122f / 30f);
        calenderButton = ButtonBase.CreateNew(202f / 30f, 122f / 30f, normalSprite, null, null, hoverSprite);
        calenderButton.ShowTooltipsWhenDisabled = true;
        // The NUMBER placeholder in the localised tooltip is replaced with 5.
        calenderButton.ToolTip = TextManager.Text("TownCrier_DailyRun_BonusGoldTooltip").Replace("NUMBER", 5.ToString());
        this.AddChild(calenderButton);
        //other calender items
        calenderTextTop = TextMeshBase.CreateNew("fonts/Keira_16");
        // These texts are placeholders; the calendar stays hidden until SetDailyStats overwrites
        // them.
        calenderTextTop.Text = "Last played";
        this.AddChild(calenderTextTop);
        calenderTextMiddle = TextMeshBase.CreateNew("fonts/Keira_24");
        calenderTextMiddle.Text = "27";
        this.AddChild(calenderTextMiddle);
        calenderTextBottom = TextMeshBase.CreateNew("fonts/Keira_16");
        calenderTextBottom.Text = "days ago";
        this.AddChild(calenderTextBottom);


        loadingText = TextMeshBase.CreateNew("fonts/DDcalli_24", TextManager.DefaultTextColour);
        loadingText.Text = TextManager.Text("TownCrier_DailyRun_Loading");
        loadingText.Alignment = TextAlignment.Center;
        this.AddChild(loadingText);

        startDailyButton = PaperTextButton.CreateNew(5f, 1f, TextManager.Text("TownCrier_DailyRun_StartDailyButton"), 0);
        this.AddChild(startDailyButton);
        startDailyButton.Color = new Color(0.5f, 1, 0.5f);
        startDailyButton.TextMesh.Alignment = TextAlignment.Center;
        startDailyButton.ShowTooltipsWhenDisabled = true;

        // Each element's y is taken from the one laid out before it, so moving or resizing a lower
        // element shifts everything above it.
        startDailyButton.LocalPosition = new Vector3(this.HalfWidth - startDailyButton.HalfWidth, 0.3f);
        calenderButton.LocalPosition = new Vector3(this.HalfWidth - calenderButton.HalfWidth - 0.2f, startDailyButton.LocalPosition.y + startDailyButton.Height, -0.2f);
        showLeaderboardButton.LocalPosition = new Vector3(this.HalfWidth - showLeaderboardButton.HalfWidth, calenderButton.LocalPosition.y + calenderButton.Height + 0.1f);

        totalTriesBox.LocalPosition = new Vector3(0.1f, showLeaderboardButton.LocalPosition.y + showLeaderboardButton.Height + 0.2f);
        totalWinsBox.AlignWith(totalTriesBox, totalTriesBox.Width + 0.1f);
        winPercentageBox.AlignWith(totalWinsBox, totalWinsBox.Width + 0.1f);
        // The heading's y adds its own height less 0.1 to the top of the totals row; the streak
        // heading further down uses the same rule.
        totalsHeading.LocalPosition = new Vector3(this.HalfWidth - totalsHeading.HalfWidth, totalTriesBox.LocalPosition.y + totalTriesBox.Height + -0.1f + totalsHeading.Height);

        currentStreakBox.LocalPosition = new Vector3(0.1f, totalsHeading.LocalPosition.y + 0.1f);
        bestStreakBox.AlignWith(currentStreakBox, currentStreakBox.Width + 0.1f);
        streakHeading.LocalPosition = new Vector3(this.HalfWidth - streakHeading.HalfWidth, currentStreakBox.LocalPosition.y + currentStreakBox.Height + -0.1f + streakHeading.Height);

        headerSprite.LocalPosition = new Vector3(this.HalfWidth - headerSprite.HalfWidth, streakHeading.LocalPosition.y);

        titleText.LocalPosition = new Vector3(this.HalfWidth - titleText.HalfWidth, headerSprite.LocalPosition.y + headerSprite.HalfHeight + titleText.HalfHeight);

        // The panel height ends at the header's top edge, and the paper background is created at
        // that height.
        Height = headerSprite.LocalPosition.y + headerSprite.Height;
        SpriteBase bg = SpriteLoader.GetSpriteLoader().CreatePaperSprite(this.baseWidth, Height, 1);
        this.SetBackground(bg);

        //initial content config
        loadingText.Text = "Click to load";

        // Until SetDailyStatus runs, a release on the start button asks for the run check and the
        // statistics.
        startDailyButton.AddEvent(InputEventType.MouseRelease, typeof(CheckDailyRunEvent), new object[] { false, true });
        startDailyButton.AddEvent(InputEventType.MouseRelease, typeof(CheckDailyStatsEvent), null);
        startDailyButton.ButtonEnabled = true;

        // The loading text is centred over the hidden calendar area using the normal sprite's half
        // sizes, and sits 0.1 further back in depth.
        loadingText.LocalPosition = (calenderButton.LocalPosition + new Vector3(normalSprite.HalfWidth - loadingText.HalfWidth, normalSprite.HalfHeight + loadingText.HalfHeight, 0.1f));
        calenderButton.Visible = false;
        calenderTextTop.Visible = false;
        calenderTextMiddle.Visible = false;
        calenderTextBottom.Visible = false;

        calenderButton.LockVisibility = true;
        calenderTextTop.LockVisibility = true;
        calenderTextMiddle.LockVisibility = true;
        calenderTextBottom.LockVisibility = true;

        base.PopulatePanel();
    }
    public void SetDailyStats(int _currentStreak, int _bestStreak, int _totalAttempts, int _totalWins, int _daysSinceLastPlayed, int _daysUntilBonusGold)
    {
        currentStreakBox.ContentText = _currentStreak.ToString();
        bestStreakBox.ContentText = _bestStreak.ToString();
        totalTriesBox.ContentText = _totalAttempts.ToString();
        totalWinsBox.ContentText = _totalWins.ToString();
        // The win ratio is floored to a whole percent, so 7 wins from 9 attempts gives 77%. Zero
        // attempts gives "0%" and avoids dividing by zero.
        winPercentageBox.ContentText = (_totalAttempts > 0) ? ((int)Mathf.Floor((_totalWins/(float)_totalAttempts)*100f) + "%") : ("0%");

        // For 0 or 1 days since the last play, the calendar becomes a yellow dedication display
        // counting down to bonus gold. The button is disabled, but its tooltip still shows because
        // ShowTooltipsWhenDisabled was set in PopulatePanel.
        if (_daysSinceLastPlayed < 2)
        {
            calenderButton.ButtonEnabled = false;
            calenderButton.EnableTooltip = true;
            calenderTextTop.Text = TextManager.Text("TownCrier_DailyRun_DedicationBonus");
            calenderTextMiddle.Text = _daysUntilBonusGold.ToString();
            calenderTextBottom.Text = TextManager.Text("TownCrier_DailyRun_Attempts");
            calenderTextTop.DefaultColor = Color.yellow;
            calenderTextMiddle.DefaultColor = Color.yellow;
            calenderTextBottom.DefaultColor = Color.yellow;
            // The lines are offset from the calendar button's position. Top is near the button's
            // top, middle at its half height and bottom at a fixed 1.5.
            calenderTextTop.LocalPosition = calenderButton.LocalPosition + new Vector3(this.HalfWidth - 0.5f - calenderTextTop.HalfWidth + 0.1f, calenderButton.Height - 1f + calenderTextTop.HalfHeight, -0.1f);
            calenderTextMiddle.LocalPosition = calenderButton.LocalPosition + new Vector3(this.HalfWidth - 0.5f - calenderTextMiddle.HalfWidth + 0.1f, calenderButton.HalfHeight + calenderTextMiddle.HalfHeight, -0.1f);
            calenderTextBottom.LocalPosition = calenderButton.LocalPosition + new Vector3(this.HalfWidth - 0.5f - calenderTextBottom.HalfWidth + 0.1f, 1f + 0.5f, -0.1f);
        }
        else
        {
            // Otherwise the button is enabled, its tooltip is turned off and the text shows how
            // long ago the last play was, in black.
            calenderButton.ButtonEnabled = true;
            calenderButton.EnableTooltip = false;
            calenderTextTop.Text = TextManager.Text("TownCrier_DailyRun_LastPlayed");
            // Any count above 50000 is shown as never played. The leading newline moves the word
            // down a line, and the bottom line is left empty.
            if (_daysSinceLastPlayed > 50000)
            {
                calenderTextMiddle.Text = "\n" + TextManager.Text("TownCrier_Never");
                calenderTextBottom.Text = string.Empty;
            }
            else
            {
                calenderTextMiddle.Text = _daysSinceLastPlayed.ToString();
                calenderTextBottom.Text = TextManager.Text("TownCrier_DailyRun_DaysAgo");
            }
            calenderTextTop.DefaultColor = Color.black;
            calenderTextMiddle.DefaultColor = Color.black;
            calenderTextBottom.DefaultColor = Color.black;
            calenderTextTop.LocalPosition = calenderButton.LocalPosition + new Vector3(this.HalfWidth - 0.5f - calenderTextTop.HalfWidth + 0.1f, calenderButton.Height - 1.25f + calenderTextTop.HalfHeight, -0.1f);
            calenderTextMiddle.LocalPosition = calenderButton.LocalPosition + new Vector3(this.HalfWidth - 0.5f - calenderTextMiddle.HalfWidth + 0.1f, calenderButton.HalfHeight + calenderTextMiddle.HalfHeight - 0.2f, -0.1f);
            calenderTextBottom.LocalPosition = calenderButton.LocalPosition + new Vector3(this.HalfWidth - 0.5f - calenderTextBottom.HalfWidth + 0.1f, 1f + 0.5f, -0.1f);
        }

        // The calendar first becomes visible here, after its texts and positions are set.
        calenderButton.Visible = true;
        calenderTextTop.Visible = true;
        calenderTextMiddle.Visible = true;
        calenderTextBottom.Visible = true;

    }

    /// <summary>
    /// Puts back the loading message and re-centres it on the calendar button, using the button's
    /// half sizes rather than the sprite's.
    /// </summary>
    public void ShowLoadingText()
    {
        loadingText.Text = TextManager.Text("TownCrier_DailyRun_Loading");
        loadingText.LocalPosition = (calenderButton.LocalPosition + new Vector3(calenderButton.HalfWidth - loadingText.HalfWidth, calenderButton.HalfHeight + loadingText.HalfHeight, 0.1f));
    }

    /// <summary>
    /// Each branch removes the event type before adding it again, so repeated calls leave a single
    /// handler of that type. When the run is allowed, a release starts DailyRunEvent with the seed.
    /// When it is not, the check event is re-added with different arguments and the disabled
    /// tooltip is set.
    /// </summary>
    public void SetDailyStatus(int _seed, bool _canDoRun)
    {
        startDailyButton.ButtonEnabled = _canDoRun;
        if (_canDoRun)
        {
            startDailyButton.RemoveEvent(InputEventType.MouseRelease, typeof(DailyRunEvent));
            startDailyButton.AddEvent(InputEventType.MouseRelease, typeof(DailyRunEvent), new object[] { _seed, true });
            startDailyButton.ToolTip = string.Empty;
        }
        else
        {
            startDailyButton.RemoveEvent(InputEventType.MouseRelease, typeof(CheckDailyRunEvent));
            startDailyButton.AddEvent(InputEventType.MouseRelease, typeof(CheckDailyRunEvent), new object[] { false, false });
            startDailyButton.ToolTip = TextManager.getTextManager().GetText("TownCrier_DailyRun_RunButtonDisabledTooltip");
        }
    }

}
