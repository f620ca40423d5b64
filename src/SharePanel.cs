/*
 * Shows a single shared popup panel with one share button per entry in sharePlatforms. GetPanel
 * creates the panel on first use, builds it off screen and refreshes it on every call. Show and
 * Hide both post a UIRegisterPopupPanelEvent and then move the panel to the screen centre or off
 * screen.
 */
using UnityEngine;

public class SharePanel : InfoPanelBase
{
    private PaperTextButton[] platformButtons;
    /// <summary>
    /// Sets the number and order of the buttons. Each platform's ToString() becomes the button
    /// label.
    /// </summary>
    private SharePlatform[] sharePlatforms = new SharePlatform[] { SharePlatform.Facebook, SharePlatform.Twitter };

    public static SharePanel GetPanel()
    {
        // The instance is created and populated only once; later calls reuse it and only refresh
        // it.
        if (instance == null)
        {
            instance = new GameObject().AddComponent<SharePanel>();
            instance.PopulatePanel();
            instance.MoveOffScreen();
            instance.Visible = true;
        }
        instance.RefreshPanel();
        return instance;
    }

    protected override void PopulatePanel()
    {
        base.PopulatePanel();
        
        Width = 10;
        Height = 10;

        platformButtons = new PaperTextButton[sharePlatforms.Length];
        for (int i = 0; i < sharePlatforms.Length; i++)
        {
            platformButtons[i] = PaperTextButton.CreateNew(4f, 1f, sharePlatforms[i].ToString(), 0);
            AddChild(platformButtons[i]);
            // Buttons are centred horizontally. The first one starts at the vertical middle, and
            // each later one sits 1.25 lower.
            platformButtons[i].LocalPosition = new Vector3(HalfWidth - platformButtons[i].HalfWidth, HalfHeight - i * 1.25f);
            // Releasing the mouse on a button queues a ShareScoreEvent with that platform, a fixed
            // message and a new 32×32 texture.
            platformButtons[i].AddEvent(InputEventType.MouseRelease, typeof(ShareScoreEvent), sharePlatforms[i], "SHARE THIS THING", new Texture2D(32,32));
        }

        SetBackground(SpriteLoader.GetSpriteLoader().CreatePaperSprite(Width, Height, 2));
    }

    public override void RefreshPanel()
    {
        base.RefreshPanel();
    }

    /// <summary>
    /// Holds the single panel created by GetPanel.
    /// </summary>
    static SharePanel instance;

    public void Show()
    {
        EventManager.AddEvent(new UIRegisterPopupPanelEvent(this, .3f));
        // The panel is registered as a popup for 0.3 before moving to the centre at depth -2.
        MoveToCenterOfScreen(-2);
    }

    public void Hide()
    {
        EventManager.AddEvent(new UIRegisterPopupPanelEvent(this, .3f));
        MoveOffScreen();
    }
}
