/*
 * Shows one shared backdrop panel for the selected inventory item, carrying a Use button or a
 * drag-to-cast hint in touch mode. CreateNew makes and populates the single static instance on the
 * first call and reuses it afterwards. SetItem registers the panel as a compound blocking panel,
 * stores the item and slot, sets the background and refreshes. Hide unregisters it and moves it
 * off screen. Destroy only hides, so the instance survives for the next CreateNew.
 */
using UnityEngine;

public class ItemInfoPanelBackground : InfoPanelBase
{
    private static ItemInfoPanelBackground myPanel;

    private PaperTextButton useButton;

    private InventoryItem item;

    private InventorySlot slot;

    private bool usable;

    private SpriteBase extensionSprite;

    private TextMeshBase dragToCastText;

    private bool showing;

    public bool IsShowing
    {
        get
        {
            return showing;
        }
    }

    public InventoryItem Item
    {
        get
        {
            return item;
        }
    }

    public static ItemInfoPanelBackground CreateNew()
    {
        if (myPanel == null)
        {
            myPanel = new GameObject("ItemInfoPanelBackground").AddComponent<ItemInfoPanelBackground>();
            myPanel.PopulatePanel();
        }
        myPanel.Visible = true;
        myPanel.RefreshPanel();

        return myPanel;
    }

    public void SetItem(InventoryItem _item, InventorySlot _slot, bool _usable)
    {
        showing = true;
        GameManager.interfaceManager.AddCompoundBlockingPanel(this);
        item = _item;
        slot = _slot;
        usable = _usable;
        item.MouseOverItem();
        SpriteBase sprite = SpriteLoader.GetSpriteLoader().GetSpriteFromNumber(29707, 6.9333334f, 9.6f);
        SetBackground(sprite);
        RefreshPanel();
    }

    protected override void PopulatePanel()
    {
        useButton = PaperTextButton.CreateNew(3f, 1.5f,TextManager.Text("Inventory_Use"));
        AddChild(useButton);

        extensionSprite = SpriteLoader.GetSpriteLoader().CreateSprite("textures/UI/panels/"  + "EnemySelectedPanel", new Vector4(212, 1, 423, 116), 7.0666666f, 3.9f);
        AddChild(extensionSprite);
        extensionSprite.LocalPosition = new Vector3(0, 0, -0.1f);

        dragToCastText = TextMeshBase.CreateNew("fonts/PortCred_28", Color.white);
        dragToCastText.Text = TextManager.Text("Inventory_DragToCast");
        AddChild(dragToCastText);

        base.PopulatePanel();
    }

    public override void RefreshPanel()
    {
        // In touch mode, once the player holds no item of this type, an
        // InventoryToggleInfoPanelEvent(false) is queued; this refresh still runs to the end.
        if (item != null && slot != null && Controls.TouchMode && !GameManager.player.Inventory.HasItemType(item.GetType()))
        {
            EventManager.AddEvent(new InventoryToggleInfoPanelEvent(false, null, null));
        }
        // Events are cleared on every refresh so the reused instance never stacks handlers. The
        // Use button gets them in order: block the click, use the item (seal items open the
        // use-on-inventory panel instead), then refresh this panel. The button is enabled only
        // while CanUseNow holds.
        useButton.ClearAllEvents();
        if (item != null && Controls.TouchMode && usable && item.Usable)
        {
            if (!item.CanBeDragCasted)
            {
                useButton.AddEvent(InputEventType.MouseRelease, typeof(UIBlockCurrentClickEvent), null);
                useButton.LocalPosition = new Vector3(HalfWidth - useButton.HalfWidth, 1.25f, -0.2f);
                dragToCastText.MoveOffScreen();
                if (item.GetType() == typeof(CompressionSealItem) || item.GetType() == typeof(TransmutationSealItem))
                {
                    useButton.AddEvent(InputEventType.MouseRelease, typeof(ShowUseOnInventoryPanelEvent), new object[]{item});
                }
                else
                {
                    useButton.AddEvent(InputEventType.MouseRelease, typeof(InventoryTryUseItemEvent), new object[]{slot, item});
                }
                useButton.AddEvent(InputEventType.MouseRelease, typeof(UIRefreshPanelEvent), new object[]{this});
                useButton.ButtonEnabled = item.CanUseNow();
            }
            else
            {
                // Drag-castable items show the hint text in place of the button.
                dragToCastText.LocalPosition = new Vector3(HalfWidth - dragToCastText.HalfWidth, 2.5f, -0.2f);
                useButton.MoveOffScreen();
            }
            extensionSprite.Visible = true;
        }
        else
        {
            dragToCastText.MoveOffScreen();
            extensionSprite.Visible = false;
            useButton.MoveOffScreen();
        }
        base.RefreshPanel();
    }

    public void Hide()
    {
        // The event is queued only on a change from showing to hidden, so repeated Hide calls
        // queue it once.
        if (showing)
        {
            EventManager.AddEvent(new UINoPredictionEvent());
        }
        showing = false;
        GameManager.interfaceManager.RemoveCompoundBlockingPanel(this, false);
        MoveOffScreen();
    }

    public override void Destroy()
    {
        Hide();
    }
}
