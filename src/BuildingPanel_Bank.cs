/*
 * Shows one shared sub panel where the kingdom spends gold on one more locker slot and one more
 * veto slot. The locker price comes from the slot count of the level 3 adventurers guild, and the
 * veto price from the kingdom's veto item count. PopulatePanel builds and lays out every widget
 * once. RefreshPanel can run many times: CreateNew(parent) calls it, and the buy buttons queue a
 * UIRefreshPanelEvent for this panel. Each run rebuilds prices, enabled state and click handlers
 * from the current kingdom state.
 */
using UnityEngine;

public class BuildingPanel_Bank : BuildingSubPanel_Base
{
    /// <summary>
    /// Holds the single instance that both CreateNew overloads reuse. It is built on the first call
    /// and is never replaced here.
    /// </summary>
    protected static BuildingPanel_Bank myPanel;

    protected TextMeshBase titleText;
    protected PaperTextButton lockerSlotBribeButton;
    protected TextMeshBase lockerCostText;
    protected PaperTextButton vetoSlotBribeButton;
    protected TextMeshBase vetoCostText;

    protected TextMeshBase lockerHeader;
    protected TextMeshBase vetoHeader;
    protected TextMeshBase lockerDesc;
    protected TextMeshBase vetoDesc;

    protected SpriteBase lockerCostSprite;
    protected SpriteBase vetoCostSprite;
    protected SpriteBase headerSprite;

    public BuildingPanel_Bank() {

    }

    public override void Update()
    {
        base.Update();

        //This is to avoid messy drawing of pixel fonts when text is changed
        if (stoppedMoving && !normalisedText)
        {
            normalisedText = true;

            titleText.NormalisePosition();

            lockerCostText.NormalisePosition();
            vetoCostText.NormalisePosition();
            lockerHeader.NormalisePosition();
            vetoHeader.NormalisePosition();
            lockerDesc.NormalisePosition();
            vetoDesc.NormalisePosition();
            lockerCostSprite.NormalisePosition();
            vetoCostSprite.NormalisePosition();
            headerSprite.NormalisePosition();
        }
    }

    /// <summary>
    /// Builds the panel on the first call and then parks it at (-100,-100). It does not refresh, so
    /// its widgets show whatever the last refresh left, or the "1000" defaults from PopulatePanel.
    /// </summary>
    public static BuildingPanel_Bank CreateNew()
    {
        if (myPanel == null)
        {
            GameObject go = new GameObject();

            BuildingPanel_Bank va = (BuildingPanel_Bank)go.AddComponent(typeof(BuildingPanel_Bank));
            va.PopulatePanel();

            myPanel = va;
        }
        myPanel.transform.localPosition = new Vector3(-100f, -100f, 0f);
        return myPanel;
    }

    /// <summary>
    /// Reuses the shared instance and gives it a new parent. It refreshes so the prices match the
    /// kingdom at the moment of opening, and it returns the same object each time so the caller's
    /// Contains check can spot it.
    /// </summary>
    public static BuildingPanel_Bank CreateNew(BuildingPanel_Base _parent)
    {
        if (myPanel == null)
        {
            GameObject go = new GameObject();

            BuildingPanel_Bank va = (BuildingPanel_Bank)go.AddComponent(typeof(BuildingPanel_Bank));
            va.PopulatePanel();

            myPanel = va;
        }

        myPanel.parentPanel = _parent;

        myPanel.RefreshPanel();

        return myPanel;
    }

    /// <summary>
    /// Widgets stack from the bottom up, with y growing upward. The locker button sits at y 0.3,
    /// with its cost sprite and text to its right, and its description and header above it. The
    /// veto group repeats the same pattern above the locker header. The header sprite and title go
    /// on top, and the background height is taken from the title, so the panel's height follows the
    /// stack.
    /// </summary>
    protected override void PopulatePanel()
    {
        headerSprite = (SpriteLoader.GetSpriteLoader()).GetSpriteFromNumber(51207, 6.6666665f, 1.3f);
        AddChild(headerSprite);

        titleText = TextMeshBase.CreateNew("fonts/PortCred_20");
        titleText.DefaultColor = Color.black;
        AddChild(titleText);
        titleText.Text = textManager.GetText("BuildingPanel_bankServices");
        titleText.Width = 5f;

        //both buttons card on left

        lockerSlotBribeButton = PaperTextButton.CreateNew(3f, 1f, textManager.GetText("BuildingPanel_buy"), 0);

        AddChild(lockerSlotBribeButton);
        // The button's right edge sits on the panel's centre line, and the cost sprite starts 0.2
        // to the right of that line.
        lockerSlotBribeButton.transform.localPosition = new Vector3(Width / 2 - lockerSlotBribeButton.Width, 0.3f, -0.15f);
        lockerSlotBribeButton.LockVisibility = true;

        lockerCostSprite = (SpriteLoader.GetSpriteLoader()).GetSpriteFromNumber(3072, 0.75f, 0.75f);
        AddChild(lockerCostSprite);
        // The sprite's y is the button's y plus half the button's height minus half the sprite's
        // height, which lines the two up on a shared middle.
        lockerCostSprite.transform.localPosition = new Vector3(Width / 2 + 0.2f, lockerSlotBribeButton.transform.localPosition.y + lockerSlotBribeButton.Height / 2 - lockerCostSprite.Height / 2, -0.1f);
        lockerCostSprite.LockVisibility = true;

        lockerCostText = TextMeshBase.CreateNew("fonts/Arial 28");
        lockerCostText.DefaultColor = TextManager.DefaultTextColour;
        AddChild(lockerCostText);
        // RefreshPanel overwrites this with the computed price or the sold-out text.
        lockerCostText.Text = "1000";
        lockerCostText.transform.localPosition = new Vector3(lockerCostSprite.transform.localPosition.x + lockerCostSprite.Width + 0.2f, lockerSlotBribeButton.transform.localPosition.y + lockerSlotBribeButton.Height / 2 + lockerCostText.Height / 2, -0.1f);

        lockerDesc = TextMeshBase.CreateNew("fonts/Arial 24");
        lockerDesc.DefaultColor = TextManager.DefaultTextColour;
        AddChild(lockerDesc);
        lockerDesc.Text = textManager.GetText("Bank_BuyLocker_ToolTip");
        lockerDesc.Width = 6f;
        // The description is 6 wide and centred. It sits above the button at the button's y plus
        // its height, plus its own height, plus a 0.2 gap.
        lockerDesc.transform.localPosition = new Vector3(Width/2 - lockerDesc.Width/2, lockerSlotBribeButton.transform.localPosition.y + lockerSlotBribeButton.Height + lockerDesc.Height + 0.2f, -0.1f);

        lockerHeader = TextMeshBase.CreateNew("fonts/PortCred_16");
        lockerHeader.DefaultColor = TextManager.DefaultTextColour;
        AddChild(lockerHeader);
        lockerHeader.Text = textManager.GetText("BuildingPanel_bankLocker");
        lockerHeader.Width = 6f;
        // The header goes 0.2 plus its own height above the description's y.
        lockerHeader.transform.localPosition = new Vector3(Width/2 - lockerHeader.Width/2, lockerDesc.transform.localPosition.y + 0.2f + lockerHeader.Height, -0.1f);


        vetoSlotBribeButton = PaperTextButton.CreateNew(3f, 1f, textManager.GetText("BuildingPanel_buy"), 1);
        AddChild(vetoSlotBribeButton);
        // The veto button starts 0.3 above the locker header, so the veto group stacks on top of
        // the whole locker group.
        vetoSlotBribeButton.transform.localPosition = new Vector3(Width / 2 - vetoSlotBribeButton.Width, lockerHeader.transform.localPosition.y + 0.3f, -0.15f);
        vetoSlotBribeButton.LockVisibility = true;


        vetoCostSprite = (SpriteLoader.GetSpriteLoader()).GetSpriteFromNumber(3072, 0.75f, 0.75f);
        AddChild(vetoCostSprite);
        vetoCostSprite.transform.localPosition = new Vector3(Width / 2 + 0.2f, vetoSlotBribeButton.transform.localPosition.y + vetoSlotBribeButton.Height / 2 - vetoCostSprite.Height / 2, -0.1f);
        vetoCostSprite.LockVisibility = true;


        vetoCostText = TextMeshBase.CreateNew("fonts/Arial 28");
        vetoCostText.DefaultColor = TextManager.DefaultTextColour;
        AddChild(vetoCostText);
        vetoCostText.Text = "1000";
        vetoCostText.transform.localPosition = new Vector3(vetoCostSprite.transform.localPosition.x + vetoCostSprite.Width + 0.2f, vetoSlotBribeButton.transform.localPosition.y + vetoSlotBribeButton.Height / 2 + vetoCostText.Height / 2, -0.1f);


        vetoDesc = TextMeshBase.CreateNew("fonts/Arial 24");
        vetoDesc.DefaultColor = TextManager.DefaultTextColour;
        AddChild(vetoDesc);
        vetoDesc.Text = textManager.GetText("Bank_BuyVeto_ToolTip");
        vetoDesc.Width = 6f;
        vetoDesc.transform.localPosition = new Vector3(Width / 2 - vetoDesc.Width / 2, vetoSlotBribeButton.transform.localPosition.y + vetoSlotBribeButton.Height + vetoDesc.Height + 0.2f, -0.1f);


        vetoHeader = TextMeshBase.CreateNew("fonts/PortCred_16");
        vetoHeader.DefaultColor = TextManager.DefaultTextColour;
        AddChild(vetoHeader);
        vetoHeader.Text = textManager.GetText("BuildingPanel_bankVeto");
        vetoHeader.Width = 6f;
        vetoHeader.transform.localPosition = new Vector3(Width / 2 - vetoHeader.Width / 2, vetoDesc.transform.localPosition.y + 0.2f + vetoHeader.Height, -0.1f);


        // The header sprite sits 0.2 above the veto header, which makes it the highest widget
        // apart from the title.
        headerSprite.transform.localPosition = new Vector3(Width/2 - headerSprite.Width/2, vetoHeader.transform.localPosition.y + 0.2f, -0.1f);

        // The title is placed over the top of the header sprite, lowered by 0.2333.
        titleText.transform.localPosition = new Vector3(Width / 2 - titleText.Width / 2, headerSprite.transform.localPosition.y + headerSprite.Height - 0.23333333f, -0.15f);

        //Backgrounds and panel height
        SpriteBase background = (SpriteLoader.GetSpriteLoader()).CreatePaperSprite(baseWidth, titleText.transform.localPosition.y + 0.3f, 1);
        // The background height is the title's y plus 0.3. Any widget placed above the title
        // without changing this height would fall outside the background.
        SetBackground(background);


        // The base step runs last, after all children and the background exist.
        base.PopulatePanel();
    }

    /// <summary>
    /// Each refresh first puts both groups back into a neutral state. Clearing the events stops
    /// handlers from an earlier refresh from piling up on the buttons. The cost widgets are hidden
    /// and each button is moved to z 10, and only a group whose required building exists is shown
    /// again at z -0.2.
    /// </summary>
    public override void RefreshPanel()
    {
        base.RefreshPanel();

        lockerSlotBribeButton.ButtonEnabled = true;
        lockerSlotBribeButton.ToolTip = string.Empty;
        lockerSlotBribeButton.transform.localPosition = new Vector3(lockerSlotBribeButton.transform.localPosition.x, lockerSlotBribeButton.transform.localPosition.y, 10f);
        lockerCostSprite.Visible = false;
        lockerCostText.Visible = false;
        lockerSlotBribeButton.ClearAllEvents();

        vetoSlotBribeButton.ButtonEnabled = true;
        vetoSlotBribeButton.ToolTip = string.Empty;
        vetoSlotBribeButton.transform.localPosition = new Vector3(vetoSlotBribeButton.transform.localPosition.x, vetoSlotBribeButton.transform.localPosition.y, 10f);
        vetoCostSprite.Visible = false;
        vetoCostText.Visible = false;
        vetoSlotBribeButton.ClearAllEvents();

        BuildingBase av = null;
        BuildingBase av2 = null;

        // GetType equality matches only these exact types, not subclasses. If a type appears more
        // than once, the last building in the list wins.
        foreach (BuildingBase b in KingdomManager.kingdom.Buildings)
        {
            if(b.GetType() == typeof(AdventurersGuild_lvl3))
            {
                av = b;
            }

            if(b.GetType() == typeof(Bazaar_lvl3))
            {
                av2 = b;
            }
        }
        // Locker prices by slot count: under 7 costs 9999, 7 costs 39999, and 8 costs 99999. At 9
        // or more the buy is shown as sold out further down.
        int cost = 9999;
        if(av != null)
        {

            lockerCostSprite.Visible = true;
            lockerCostText.Visible = true;
            lockerSlotBribeButton.Visible = true;
            lockerSlotBribeButton.transform.localPosition = new Vector3(lockerSlotBribeButton.transform.localPosition.x, lockerSlotBribeButton.transform.localPosition.y, -0.2f);
            if (av.Slots.Count >= 7) { cost = 39999; }
            if (av.Slots.Count >= 8) { cost = 99999; }
            

            lockerCostText.Text = cost + string.Empty;

            // Purchase handlers are registered only when gold covers the price. They are added in
            // this order: add the slot, change gold by -cost, then refresh this panel so the next
            // price appears. Otherwise the button is disabled and the price text is prefixed with
            // the "!#a#!" marker.
            if (KingdomManager.kingdom.Gold >= cost)
            {
                lockerSlotBribeButton.AddEvent(InputEventType.MouseRelease, typeof(LockerSlotAddEvent));
                lockerSlotBribeButton.AddEvent(InputEventType.MouseRelease, typeof(AddKingdomGoldEvent), -cost);
                lockerSlotBribeButton.AddEvent(InputEventType.MouseRelease, typeof(UIRefreshPanelEvent), this);
            }
            else
            {
                lockerSlotBribeButton.ButtonEnabled = false;
                lockerCostText.Text = "!#a#!" + lockerCostText.Text;
            }

            // This check comes after the gold check, so it overrides both branches. Handlers may
            // already be attached, but the button is disabled and moved back to z 10, and the text
            // becomes the sold-out string.
            if (av.Slots.Count >= 9)
            {
                lockerSlotBribeButton.ButtonEnabled = false;
                lockerSlotBribeButton.transform.localPosition = new Vector3(lockerSlotBribeButton.transform.localPosition.x, lockerSlotBribeButton.transform.localPosition.y, 10f);
                lockerCostSprite.Visible = false;
                lockerCostText.Text = textManager.GetText("Bank_BuyVetoLocker_SoldOut");
            }


            lockerDesc.Text = textManager.GetText("Bank_BuyLocker_ToolTip");
        }
        else
        {
            // Without the guild, only the description changes. The cost widgets stay hidden and
            // the button stays at z 10 from the reset above.
            lockerDesc.Text = textManager.GetText("Bank_BuyLocker_ToolTip_Wait");
        }

        // Veto prices use exact counts: 5 items cost 59999, 6 cost 79999, and any other count
        // below 7 keeps 19999. At 7 or more the buy is shown as sold out.
        int cost2 = 19999;
        if (av2 != null)
        {

            vetoCostSprite.Visible = true;
            vetoCostText.Visible = true;
            vetoSlotBribeButton.Visible = true;
            vetoSlotBribeButton.transform.localPosition = new Vector3(vetoSlotBribeButton.transform.localPosition.x, vetoSlotBribeButton.transform.localPosition.y, -0.2f);
            if (KingdomManager.kingdom.VetoItems.Count == 5) { cost2 = 59999; }
            if (KingdomManager.kingdom.VetoItems.Count == 6) { cost2 = 79999; }

            vetoCostText.Text = cost2 + string.Empty;

            if (KingdomManager.kingdom.Gold >= cost2)
            {
                vetoSlotBribeButton.AddEvent(InputEventType.MouseRelease, typeof(AddVetoSlotEvent));
                vetoSlotBribeButton.AddEvent(InputEventType.MouseRelease, typeof(AddKingdomGoldEvent), -cost2);
                vetoSlotBribeButton.AddEvent(InputEventType.MouseRelease, typeof(UIRefreshPanelEvent), this);
            }
            else
            {
                vetoSlotBribeButton.ButtonEnabled = false;
                vetoCostText.Text = "!#a#!" + vetoCostText.Text;
            }

            // As for lockers, the sold-out state overrides the price and any handlers added above
            // by disabling the button.
            if(KingdomManager.kingdom.VetoItems.Count >= 7)
            {
                vetoSlotBribeButton.ButtonEnabled = false;
                vetoSlotBribeButton.transform.localPosition = new Vector3(vetoSlotBribeButton.transform.localPosition.x, vetoSlotBribeButton.transform.localPosition.y, 10f);
                vetoCostSprite.Visible = false;
                vetoCostText.Text = textManager.GetText("Bank_BuyVetoLocker_SoldOut");
            }

            vetoDesc.Text = textManager.GetText("Bank_BuyVeto_ToolTip");
        }
        else
        {
             vetoDesc.Text = textManager.GetText("Bank_BuyVeto_ToolTip_Wait");
        }

        // Text changed above, so positions are normalised again here, without waiting for Update.
        titleText.NormalisePosition();

        lockerCostText.NormalisePosition();
        vetoCostText.NormalisePosition();
        lockerHeader.NormalisePosition();
        vetoHeader.NormalisePosition();
        lockerDesc.NormalisePosition();
        vetoDesc.NormalisePosition();
        lockerCostSprite.NormalisePosition();
        vetoCostSprite.NormalisePosition();
        headerSprite.NormalisePosition();
    }
}
