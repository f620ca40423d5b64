/*
 * Turns each frame's mouse and keyboard input into game events, and owns the side panels, the
 * message queue, the fullscreen fade cover and the named interface anchors. Update first converts
 * the mouse into a world position and a grid cell. While compound pop-up panels are open, it only
 * waits for a released click outside them to dismiss them all; otherwise, unless a fullscreen
 * panel blocks, it checks grid clicks, drags, key-driven movement and portrait hover. Fullscreen
 * blocking panels are stacked in depth behind a translucent cover. Awake must run first, since it
 * builds the panels, queue and anchor dictionary the other methods read.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class InterfaceManager : MonoBehaviour
{
    /// <summary>
    /// Grid cell under the mouse, with -1 marking off-grid; the Prev pair holds last frame's cell
    /// so CheckGridDrags can detect a move between cells.
    /// </summary>
    private int mouseGridX = -1, mouseGridY = -1, mouseGridXPrev, mouseGridYPrev;
    /// <summary>
    /// Cell where the left button last went down; it is compared with the release cell for double
    /// clicks and with the drag origin.
    /// </summary>
    protected GridPos downClickPos = new GridPos();
    /// <summary>
    /// Time of the last left-click release, in realtimeSinceStartup seconds; PreventDoubleClick
    /// zeroes it.
    /// </summary>
    protected float lastClickTime;
    protected GridPos lastClickPos = new GridPos();
    protected GridPos mouseGridPos;
    /// <summary>
    /// Time.time when the left button went down; set to null once the long click fires or the
    /// button is up, so a long click fires at most once per press.
    /// </summary>
    protected float? longClickTime = null;
    public PathManager pathManager;
    public TextManager textManager;
    public SwipeDetector swipeDetector;

    private bool dragIsHappening;

    #region Keys + Movement
    /// <summary>
    /// Offset from the player's tile chosen with the keys, each axis kept within -1..1 and reset to
    /// 0 after the move is issued.
    /// </summary>
    int keySelectX = 0, keySelectY = 0;
    #endregion

    #region Portraits
    /// <summary>
    /// Current and previous frame values, so portrait events fire only when the hover state
    /// changes.
    /// </summary>
    private bool overPortrait, wasOverPortrait;
    #endregion

    #region Panels
    protected EffectsPanel effectsPanel;
    protected PlayerInfoPanel infoPanel;
    protected GodActiveInfoPanel pietyPanel;
    protected MessagePanel messagePanel;
    protected TabbedPanelStack panelStack;
    #endregion

    #region Interface Stuff
    protected int predictDamageToPlayer;

    protected SpriteBase fadeCover;
    protected bool fadeOn;
    //Anchor objects to various parts of the interface.
    protected Dictionary<string, InterfaceAnchor> anchorList;

    private Vector2 mousePosition;
    #endregion

    #region Panel Blocking
    /// <summary>
    /// Panels that block all grid input; the last one added is drawn on top.
    /// </summary>
    protected List<InfoPanelBase> fullscreenBlockingPanels = new List<InfoPanelBase>();
    /// <summary>
    /// Pop-up panels dismissed together by a click outside them.
    /// </summary>
    protected List<InfoPanelBase> compoundBlockingPanels = new List<InfoPanelBase>();
    private Queue<string> messageQueue;
    /// <summary>
    /// Cleared when a compound panel is added and set again only after a frame with the left button
    /// up, so the press that opened a panel cannot also close it on release.
    /// </summary>
    private bool canRemoveCompoundBlockingPanels;
    /// <summary>
    /// Lasts for one frame: Update resets it after all checks.
    /// </summary>
    private bool blockClicksThisFrame;
    /// <summary>
    /// Persists until the left button is released, and while set it re-arms the one-frame block at
    /// the start of every Update.
    /// </summary>
    private bool blockCurrentClick;
    #endregion
    #region Properties

    public bool CompoundBlocking
    {
        get
        {
            return compoundBlockingPanels.Count > 0;
        }
    }

    public bool FullscreenBlocking
    {
        get
        {
            return fullscreenBlockingPanels.Count > 0;
        }
    }

    public Vector2 MousePosition
    {
        get
        {
            return mousePosition;
        }
    }

    public int MouseGridX
    {
        get
        {
            return mouseGridX;
        }
    }

    public int MouseGridY
    {
        get
        {
            return mouseGridY;
        }
    }

    public TabbedPanelStack PanelStack
    {
        get
        {
            return panelStack;
        }
    }

    public GodActiveInfoPanel PietyPanel
    {
        get
        {
            return pietyPanel;
        }
    }

    public EffectsPanel EffectsPanel
    {
        get
        {
            return effectsPanel;
        }
    }

    public bool ItemDragIsHappening
    {
        get
        {
            return dragIsHappening;
        }
        set
        {
            dragIsHappening = value;
        }
    }

    public SpriteBase FadeCover
    {
        get
        {
            return fadeCover;
        }
    }

    #endregion

    #region Core


    /// <summary>
    /// Builds the path manager, registers the event handlers and panels, and moves any anchors
    /// waiting in InterfaceAnchor.danglingAnchors into the dictionary, then clears that list so
    /// they are not registered twice.
    /// </summary>
    public void Awake()
    {
        pathManager = new PathManager();
        EventManager.AddHandler(new InterfaceHandler(this));
        EventManager.AddHandler(new ToggleGroupHandler());
        EventManager.AddHandler(new MouseOverHandler());
        EventManager.AddHandler(new SlideSelectorHandler());
        SetupPanels();
        messageQueue = new Queue<string>();

        anchorList = new Dictionary<string, InterfaceAnchor>();
        if(InterfaceAnchor.danglingAnchors != null)
        {
            for(int i = 0; i < InterfaceAnchor.danglingAnchors.Count; i++)
            {
                AddInterfaceAnchor(InterfaceAnchor.danglingAnchors[i]);
            }
            InterfaceAnchor.danglingAnchors.Clear();
        }
        dragIsHappening = false;
        keySelectX = 0;
        keySelectY = 0;

        swipeDetector = new SwipeDetector();
    }

    public void MakeMousePositionInvalid()
    {
        // The next Update overwrites these from the mouse again, so this only lasts until
        // CalcMousePosition runs.
        mouseGridX = -1;
        mouseGridY = -1;
    }

    public void BlockClicksThisFrame()
    {
        blockClicksThisFrame = true;
    }

    public void BlockCurrentClick()
    {
        // Has no effect unless the left button is held right now.
        if (Input.GetMouseButton(0))
            blockCurrentClick = true;
    }

    public void AddCompoundBlockingPanel(InfoPanelBase _panel)
    {
        if (_panel != null)
        {
            // Reset so the release of the current press cannot dismiss the panel just added.
            canRemoveCompoundBlockingPanels = false;
            compoundBlockingPanels.Add(_panel);
        }
    }

    private void RemoveAllCompoundBlockingPanels()
    {
        // Each pass removes and destroys index 0, so the list shrinks by one until it is empty.
        while (compoundBlockingPanels.Count > 0)
            RemoveCompoundBlockingPanel(compoundBlockingPanels[0]);
    }

    /// <summary>
    /// Removes only the first matching entry; a panel not in the list is ignored and nothing is
    /// blocked or destroyed.
    /// </summary>
    public void RemoveCompoundBlockingPanel(InfoPanelBase panel, bool destroy = true)
    {
        for (int i = 0; i < compoundBlockingPanels.Count; i++)
        {
            if (panel == compoundBlockingPanels[i])
            {
                // Blocks further clicks this frame so the click that closed the panel does not
                // also act on the grid.
                BlockClicksThisFrame();
                compoundBlockingPanels.RemoveAt(i);

                if (destroy)
                {
                    panel.Destroy();
                }

                return;
            }
        }
    }

    public void PreventDoubleClick()
    {
        // With the stored time at zero, the next release is outside the 0.35 s double-click window
        // unless the game started less than 0.35 s ago.
        lastClickTime = 0;
    }


    #endregion

    #region Input

    /// <summary>
    /// True only in a frame where one of the eight movement keys is released and none of them is
    /// still held. Example: hold Up, press Right, release Up while Right is down gives false;
    /// releasing Right then gives true.
    /// </summary>
    bool AllArrowsReleased()
    {
        // Implemented to prevent player from moving before they're finished selecting movement
        // by arrow keys
        bool test = false;
        if (Input.GetKeyUp(KeyCode.LeftArrow) ||
            Input.GetKeyUp(KeyCode.RightArrow) ||
            Input.GetKeyUp(KeyCode.UpArrow) ||
            Input.GetKeyUp(KeyCode.DownArrow) ||
            Input.GetKeyUp(KeyCode.PageDown) ||
            Input.GetKeyUp(KeyCode.Home) ||
            Input.GetKeyUp(KeyCode.PageUp) ||
            Input.GetKeyUp(KeyCode.End))
        {
            test = true;
        }

        if (test)
        {
            if (Input.GetKey(KeyCode.LeftArrow) ||
            Input.GetKey(KeyCode.RightArrow) ||
            Input.GetKey(KeyCode.UpArrow) ||
            Input.GetKey(KeyCode.DownArrow) ||
            Input.GetKey(KeyCode.PageDown) ||
            Input.GetKey(KeyCode.Home) ||
            Input.GetKey(KeyCode.PageUp) ||
            Input.GetKey(KeyCode.End))
            {
                test = false;
            }
        }

        return test;
    }

    /// <summary>
    /// Each key press moves the offset one step per axis, clamped to -1..1: Home is up-left, PageUp
    /// up-right, PageDown down-right, End down-left. Example: Up then Right from 0,0 gives 1,1, so
    /// the target is the player's tile plus (1,1). Any press updates the grid selector; the move is
    /// issued only once all keys are released. Runs only in mouse mode with a living player.
    /// </summary>
    void CheckDirectionInput()
    {
        if (Controls.MouseMode && GameManager.player.Health > 0)
        {
            bool keyPressStarted = false;
            if (Input.GetKeyDown(KeyCode.UpArrow) && keySelectY < 1)
            {
                keyPressStarted = true;
                keySelectY++;
            }
            if (Input.GetKeyDown(KeyCode.DownArrow) && keySelectY > -1)
            {
                keyPressStarted = true;
                keySelectY--;
            }
            if (Input.GetKeyDown(KeyCode.LeftArrow) && keySelectX > -1)
            {
                keyPressStarted = true;
                keySelectX--;
            }
            if (Input.GetKeyDown(KeyCode.RightArrow) && keySelectX < 1)
            {
                keyPressStarted = true;
                keySelectX++;
            }
            if (Input.GetKeyDown(KeyCode.Home))
            {
                keyPressStarted = true;
                if (keySelectX > -1)
                {
                    keySelectX--;
                }
                if (keySelectY < 1)
                {
                    keySelectY++;
                }
            }
            if (Input.GetKeyDown(KeyCode.PageUp))
            {
                keyPressStarted = true;
                if (keySelectX < 1)
                {
                    keySelectX++;
                }
                if (keySelectY < 1)
                {
                    keySelectY++;
                }
            }
            if (Input.GetKeyDown(KeyCode.PageDown))
            {
                keyPressStarted = true;
                if (keySelectX < 1)
                {
                    keySelectX++;
                }
                if (keySelectY > -1)
                {
                    keySelectY--;
                }
            }
            if (Input.GetKeyDown(KeyCode.End))
            {
                keyPressStarted = true;
                if (keySelectX > -1)
                {
                    keySelectX--;
                }
                if (keySelectY > -1)
                {
                    keySelectY--;
                }
            }
            // Target is computed every frame from the current offsets, not only on a press.
            int tileX = GameManager.player.GridPosX + keySelectX;
            int tileY = GameManager.player.GridPosY + keySelectY;

            if (keyPressStarted)
            {
                EventManager.AddEvent(new UISetGridSelectorEvent(new GridPos(tileX, tileY)));
            }

            if (AllArrowsReleased())
            {
                MovePlayer(tileX, tileY);
                EventManager.AddEvent(new UIRefreshTabPanelsEvent());
                // Offsets reset so the next selection starts again from the player's own tile.
                keySelectX = 0;
                keySelectY = 0;
            }


        }
    }

    /// <summary>
    /// Clears the selector first; an out-of-bounds target then does nothing else. For in-bounds
    /// tiles a path is generated, then an enemy tile is selected, a passable tile is moved to, and
    /// any other tile gets only the path.
    /// </summary>
    public void MovePlayer(int _destX, int _destY)
    {
        EventManager.AddEvent(new UIClearGridSelectorEvent());
        if (GameManager.gridManager.CurrentGrid.InBounds(_destX, _destY))
        {
            GameManager.interfaceManager.pathManager.GeneratePath(_destX, _destY);
            if (GameManager.gridManager.CurrentGrid.IsEnemy(_destX, _destY))
            {
                EventManager.AddEvent(new SelectEnemyAtPosEvent(new GridPos(_destX, _destY)));
            }
            else if (GameManager.gridManager.CurrentGrid.IsPassable(_destX, _destY))
            {
                EventManager.AddEvent(new MoveEvent(_destX, _destY, false));
            }
        }
    }

    /// <summary>
    /// Order matters: the held-click block is applied before the grid checks, and the one-frame
    /// block is cleared only after them.
    /// </summary>
    public void Update()
    {
        if (blockCurrentClick)
            blockClicksThisFrame = true;

        CalcMousePosition();

        if (CompoundBlocking)
        {
            // All three must hold: the mouse is outside every compound panel, the left button was
            // released this frame, and a button-up frame has passed since the last panel was
            // added.
            if (!MouseIsOverCompoundPanel() && Input.GetMouseButtonUp(0) && canRemoveCompoundBlockingPanels)
            {
                RemoveAllCompoundBlockingPanels();
            }
        }
        else
        {
            if (!FullscreenBlocking)
            {
                if (!blockClicksThisFrame)
                {
                    CheckGridClicks();
                    CheckGridDrags();
                    CheckDirectionInput();
                }
                // Portrait hover events still spawn while clicks are blocked this frame.
                SpawnPortraitEvents();
            }
        }

        CheckDebugKeys();

        if (!Input.GetMouseButton(0))
        {
            // Arms dismissal only after a frame with the left button up, so the release that
            // follows the opening press is ignored.
            if (CompoundBlocking)
            {
                canRemoveCompoundBlockingPanels = true;
            }
        }

        if (Input.GetKeyUp(KeyCode.Space) || Input.GetKeyUp(KeyCode.Return))
        {
            if (!FullscreenBlocking)
            {
                // Space or Return go to the current tabbed panel, or to the first-added fullscreen
                // panel when one blocks.
                if (panelStack.Count > 0)
                    panelStack.CurrentPanel.PlayerInteract();
            }
            else
            {
                fullscreenBlockingPanels[0].PlayerInteract();
            }
        }

        if(InfoCarrier.GetInfoCarrier().DemoMode && Input.GetKey(KeyCode.LeftShift) && Input.GetKey(KeyCode.R)) {
            EventManager.AddEvent(new SwitchSceneEvent("UpsellScene"));
        }

        if (Input.GetKeyDown(KeyCode.Tab) && !panelStack.HiddenTabs)
        {
            // Asks for the next tab by index plus one; any wrap past the last tab is left to the
            // panel stack.
            EventManager.AddEvent(new UIChangeTabEvent(panelStack, panelStack.CurrentPanelIndex + 1));
            EventManager.AddEvent(new AudioPaperClickEvent());
        }

        // The same BackQuote release also toggles the debug console in CheckDebugKeys this frame.
        if(Input.GetKeyUp(KeyCode.BackQuote))
        {
            EventManager.AddEvent(new UIChangeTabEvent(panelStack, 0));
        }

        //menu
        if (Input.GetKeyUp(KeyCode.Escape) || Input.GetKeyUp(KeyCode.Menu))

        {
            EventManager.AddEvent(new UIShowMenuEvent());
        }

        GameManager.player.Inventory.FireShortcuts();

        // At most one message panel is shown at a time; the next message is dequeued only while
        // messagePanel is null.
        if (messageQueue.Count >= 1 && messagePanel == null)
        {
            ShowCurrentMessage();
        }

        blockClicksThisFrame = false;

        // Cleared on the release frame itself, which is still blocked because the block was
        // re-armed at the top of this Update.
        if (blockCurrentClick && Input.GetMouseButtonUp(0))
            blockCurrentClick = false;
    }

    #endregion

    #region Grid Checking

    /// <summary>
    /// Cell = floor of the world offset from the grid's origin. Example: mouse x 3.7 with grid x
    /// 1.0 gives floor(2.7) = 2; an offset of -0.2 gives -1, which is off-grid.
    /// </summary>
    private void CalcMousePosition()
    {
        GridLevel curGrid = GameManager.gridManager.CurrentGrid;

        //Set mouse pos to the current mouse over grid.  Also do simpler grid pos check, used elsewhere
        mousePosition = Camera.main.ScreenToWorldPoint(Input.mousePosition);
        mouseGridX = (int)Math.Floor(mousePosition.x - GameManager.gridManager.CurrentGrid.transform.position.x);
        mouseGridY = (int)Math.Floor(mousePosition.y - GameManager.gridManager.CurrentGrid.transform.position.y);
        mouseGridPos = new GridPos(mouseGridX, mouseGridY);
        overPortrait = infoPanel.PortraitRect.Contains(mousePosition);

        //Remember where the mouse button went down.
        if (Input.GetMouseButtonDown(0))
        {
            // Set here, before CheckGridClicks runs in the same frame, so the press cell is
            // current when clicks are compared.
            downClickPos = mouseGridPos;
        }
    }

    /// <summary>
    /// Holding Command turns a left click into a right click. A long click fires after the button
    /// is held over 0.5 s on the press cell; a double click needs a release on the same cell as
    /// both the press and the previous click within 0.35 s, on a tile that is not an enemy.
    /// </summary>
    private void CheckGridClicks()
    {
        bool rClickModifier = Input.GetKey(KeyCode.LeftCommand) || Input.GetKey(KeyCode.RightCommand);
        if (Input.GetMouseButtonDown(0) && !rClickModifier)
        {
            longClickTime = Time.time;
        }

        if (GameManager.gridManager.CurrentGrid.InBounds(mouseGridPos))
        {
            if (Input.GetMouseButton(0) && !rClickModifier)
            {
                // Leaving the press cell pauses the long click without clearing the timer, so
                // returning while still held can still fire it.
                if (longClickTime != null && downClickPos == mouseGridPos)
                {
                    if ((Time.time - (float)longClickTime) > 0.5f)
                    {
                        EventManager.AddEvent(new GridLongClickEvent(mouseGridPos));
                        longClickTime = null;
                    }
                }
            }
            else
            {
                longClickTime = null;
            }

            if (Controls.MouseMode && Input.GetMouseButtonDown(1))
            {
                EventManager.AddEvent(new GridRightClickEvent(mouseGridPos));
                // Queued at the end so the mouse-over refresh runs after the click handlers.
                EventManager.AddEventAtEndOfQueue(new RefreshMouseOverGridEvent());
            }
            if (Input.GetMouseButtonUp(0))
            {
                if (!rClickModifier)
                {
                    if (lastClickPos == mouseGridPos && downClickPos == mouseGridPos && Time.realtimeSinceStartup - lastClickTime < 0.35f)
                    {
                        if(!GameManager.gridManager.CurrentGrid.IsEnemy(mouseGridPos.x, mouseGridPos.y)) {
                            EventManager.AddEvent(new GridDoubleClickEvent(mouseGridPos));
                        }
                    }
                    // Stores the press cell, not the release cell, for the next double-click
                    // comparison.
                    lastClickPos = new GridPos(downClickPos);
                    EventManager.AddEvent(new GridClickEvent(mouseGridPos));
                    lastClickTime = Time.realtimeSinceStartup;

                    //If there is a click on the grid, update the ranged target to handle any updated mouse position
                    //target updates that might be needed.
                    EventManager.AddEventAtEndOfQueue(new RefreshMouseOverGridEvent());
                }
                else
                {
                    EventManager.AddEvent(new GridRightClickEvent(mouseGridPos));
                    EventManager.AddEventAtEndOfQueue(new RefreshMouseOverGridEvent());
                }
            }
        }
        //Needs to be here or else a magic cursor appears on the next grid block to open up
        //on release off the grid.
        else if (Input.GetMouseButtonUp(0))
            EventManager.AddEvent(new OffGridClickEvent());
    }

    /// <summary>
    /// Compares this frame's cell with last frame's to emit drag and hover events. Holding Command
    /// returns before the previous cell is updated.
    /// </summary>
    private void CheckGridDrags()
    {
        if (Input.GetKey(KeyCode.LeftCommand) || Input.GetKey(KeyCode.RightCommand))
        {
            return;
        }
        bool dragHandled = false;
        if (mouseGridX != mouseGridXPrev || mouseGridY != mouseGridYPrev)
        {
            if (GameManager.gridManager.CurrentGrid.InBounds(mouseGridPos))
            {
                //Click and drag away from click position events used for dragging items off the grid
                //and the tile selector.
                if (Input.GetMouseButton(0))
                {
                    // A drag runs from last frame's cell to this one; the off-block event is added
                    // only when that origin is the cell where the button went down.
                    GridPos origPos = new GridPos(mouseGridXPrev, mouseGridYPrev);
                    if (GameManager.gridManager.CurrentGrid.InBounds(origPos))
                    {
                        dragHandled = true;
                        if (origPos == downClickPos)
                        {
                            EventManager.AddEvent(new ClickAndDragOffGridBlockEvent(origPos));
                        }
                        //Just click and drag, no detail.
                        EventManager.AddEvent(new MouseOverGridDragEvent(origPos, mouseGridPos));
                    }
                }
                if (Controls.MouseMode)
                {
                    EventManager.AddEvent(new MouseOverGridEvent(mouseGridPos));
                }
            }

            //keep knowledge of where a multitile object is, but hiding the popup.
            else if
            (
                Controls.MouseMode &&
                EventManager.GetHandlerByType<InventoryHandler>().mouseOverSlot == null &&
                GameManager.gridManager.CurrentGrid.InBounds(new GridPos(mouseGridXPrev, mouseGridYPrev))
            )
            {
                // An empty GridPos hides the hover popup once the mouse leaves the grid, but only
                // when no inventory slot is under the mouse and the previous cell was on the grid.
                EventManager.AddEvent(new MouseOverGridEvent(new GridPos()));
            }
        }
        //If mouse is never moved, ensure that the orb effect is still shown on click.
        if (Controls.TouchMode
            && Input.GetMouseButtonDown(0)
            && !dragHandled
            && GameManager.gridManager.CurrentGrid.InBounds(mouseGridPos)
            )
        {
            // In touch mode a tap with no cell change still sends a hover event, unless a drag was
            // handled this frame.
            EventManager.AddEvent(new MouseOverGridEvent(mouseGridPos));
        }
        // Recorded every frame that gets here, whether or not the cell changed.
        mouseGridXPrev = mouseGridX;
        mouseGridYPrev = mouseGridY;
    }

    //Set off portrait events, used to preview damage bonus from a portrait powered item.
    private void SpawnPortraitEvents()
    {
        if (overPortrait && !wasOverPortrait)
        {
            EventManager.AddEvent(new MouseOverPortraitEvent(true));
        }
        else if (!overPortrait && wasOverPortrait)
        {
            EventManager.AddEvent(new MouseOverPortraitEvent(false));
        }
        wasOverPortrait = overPortrait;
    }

    //Message compound panels/messages after the first.
    private bool MouseIsOverCompoundPanel()
    {
        foreach (InfoPanelBase panel in compoundBlockingPanels)
        {
            // Panel rectangle padded by 0.5 on every side. Example: a panel at (2,3) sized 4 by 2
            // covers x 1.5 to 6.5 and y 2.5 to 5.5.
            if (new Rect(panel.transform.position.x - 0.5f, panel.transform.position.y - 0.5f, panel.Width + 1f, panel.Height + 1f).Contains(mousePosition))
                return true;
        }

        return false;
    }
    #endregion

    #region Panels
    private void CheckDebugKeys()
    {
        //The back quote shows or hides the debug console.
        if (Input.GetKeyUp(KeyCode.BackQuote))
        {
            DebugConsole.Visible = !DebugConsole.Visible;
        }
    }

    /// <summary>
    /// The info panel must exist before Update, since CalcMousePosition reads its portrait
    /// rectangle every frame.
    /// </summary>
    private void SetupPanels()
    {
        panelStack = TabbedPanelStack.CreateNew();
        panelStack.transform.position = new Vector3(20.066668f, 0f, -1f);

        //Character sheet.  It will always be added.
        panelStack.AddPanel(PlayerInventoryPanel.CreateNew(GameManager.player, true), true);

        //General player info panel.  Will always be visible.
        infoPanel = PlayerInfoPanel.CreateNew(this, GameManager.player);
        infoPanel.RefreshPanel();
        infoPanel.Visible = true;
        infoPanel.transform.position = new Vector3(20.066668f, 10f, -2.5f);

        //Effects panel.
        effectsPanel = EffectsPanel.CreateNew();
        effectsPanel.Visible = true;

        pietyPanel = GodActiveInfoPanel.CreateNew();
        pietyPanel.Visible = true;

        VolumeStatusPanel.CreateNew();

        //For some reason this panel is needed to prevent an error refreshing
        //the movement panel on refresh.
        CodexMainPanel.CreateNew();
    }

    //Add a message string to the queue.
    public void AddMessageToQueue(string _message)
    {
        //Add the message to the queue.
        messageQueue.Enqueue(_message);
    }

    /// <summary>
    /// Dequeue would throw on an empty queue; Update calls this only when at least one message
    /// waits. It also clears the grid hover.
    /// </summary>
    public void ShowCurrentMessage()
    {
        //Create and show a message panel carrying the next message.
        messagePanel = MessagePanel.CreateNew(messageQueue.Dequeue());
        messagePanel.RefreshPanel();
        messagePanel.Visible = true;
        EventManager.AddEvent(new MouseOverGridEvent(new GridPos()));
    }

    /// <summary>
    /// Adding a fullscreen panel first closes and destroys every compound panel; adding the same
    /// panel again is ignored.
    /// </summary>
    public void AddFullscreenBlockingPanel(InfoPanelBase _blockingPanel)
    {
        RemoveAllCompoundBlockingPanels();
        if (!fullscreenBlockingPanels.Contains(_blockingPanel))
            fullscreenBlockingPanels.Add(_blockingPanel);
        ReorderRegisteredPanels();
    }

    public void RemoveFullscreenBlockingPanel(InfoPanelBase _panel)
    {
        if (fullscreenBlockingPanels.Contains(_panel))
            fullscreenBlockingPanels.Remove(_panel);
        ReorderRegisteredPanels();
    }

    //Make sure that the z position of panels in the interface fullscreen blocking stack
    //never get too high or low to lose sight of.
    private void ReorderRegisteredPanels()
    {
        // The first panel sits at z -5.5, and each later one moves by -0.5 minus the previous
        // panel's thickness. Example with thickness 1: -5.5, -7.0, -8.5.
        float newPos = -5.5f;
        foreach (InfoPanelBase ipb in fullscreenBlockingPanels)
        {
            ipb.transform.position = new Vector3(ipb.transform.position.x, ipb.transform.position.y, newPos);
            newPos = newPos - 0.5f - ipb.Thickness;
            if (ipb.InvisibleWhenBlocked)
            {
                ipb.Visible = false;
            }
        }

        if (FullscreenBlocking)
        {
            // While any panel blocks, the cover is destroyed and rebuilt on every reorder, so a
            // custom cover is replaced by the default one.
            if (fadeOn)
            {
                fadeCover.Destroy();
                fadeOn = false;
            }
            if (!fadeOn)
            {
                //Put some kind of grey page overlay
                fadeCover = SpriteLoader.GetSpriteLoader().CreateSprite("textures/Fog", 20, 20, 40f, 20f);
                fadeCover.name = "Fade Cover (InterfaceManager)";
                fadeCover.gameObject.AddComponent(typeof(BoxCollider));
                fadeCover.SetColor(new Color(1f, 1f, 1f, 0.3f));
                fadeOn = true;
            }
            // The cover sits 0.5 above the last panel's z, which puts it between that panel and
            // all the earlier ones.
            fadeCover.transform.position = new Vector3(-6f, 0f, fullscreenBlockingPanels[fullscreenBlockingPanels.Count - 1].transform.position.z + 0.5f);
            if (fullscreenBlockingPanels[fullscreenBlockingPanels.Count - 1].InvisibleWhenBlocked)
            {
                // Every panel marked InvisibleWhenBlocked was hidden above; only the last one is
                // shown again.
                fullscreenBlockingPanels[fullscreenBlockingPanels.Count - 1].Visible = true;
            }
        }
        else
        {
            if (fadeOn)
            {
                fadeCover.Destroy();
                fadeOn = false;
            }
        }
    }
    #endregion

    #region Fade
    /// <summary>
    /// Replaces the cover only while one exists; otherwise the call does nothing and the given
    /// sprite is left as it is.
    /// </summary>
    public void SetCustomFade(SpriteBase _customSprite, float _x, float _y)
    {
        if (fadeOn)
        {
            fadeCover.Destroy();
            fadeCover = _customSprite;
            fadeCover.SetColor(new Color(1f, 1f, 1f, 0.3f));
            fadeCover.gameObject.AddComponent(typeof(BoxCollider));
            fadeCover.transform.position = new Vector3(_x, _y, fullscreenBlockingPanels[fullscreenBlockingPanels.Count - 1].transform.position.z + 0.5f);
        }
    }
    #endregion
    #region Anchors

    public void AddInterfaceAnchor(InterfaceAnchor _anchor)
    {
        // Ignored when the same anchor or another anchor with that name is already registered.
        if(!anchorList.ContainsValue(_anchor) && !anchorList.ContainsKey(_anchor.Name))
        {
            anchorList.Add(_anchor.Name, _anchor);
        }
    }

    public void RemoveInterfaceAnchor(InterfaceAnchor _anchor)
    {
        if(anchorList.ContainsValue(_anchor))
        {
            // Removes by the anchor's name.
            anchorList.Remove(_anchor.Name);
        }
    }

    #endregion

    #region Public Helper Functions
    /// <summary>
    /// Same floor mapping as CalcMousePosition, but it reads the live mouse position instead of
    /// this frame's cached cell.
    /// </summary>
    public GridPos GetCurrentMouseGridPos()
    {
        Vector3 sPos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
        int x = (int)Math.Floor((sPos.x - GameManager.gridManager.CurrentGrid.transform.position.x));
        int y = (int)Math.Floor(sPos.y - GameManager.gridManager.CurrentGrid.transform.position.y);
        return new GridPos(x, y);
    }

    public InterfaceAnchor GetInterfaceAnchor(string _name)
    {
        // Returns null before Awake has built the dictionary, and also for an unknown name.
        if(anchorList == null)
        {
            return null;
        }
        if(anchorList.ContainsKey(_name))
        {
            return anchorList[_name];
        }
        return null;
    }
    #endregion
}
