/*
 * Runs a slide-out item drawer attached to the enemy info panel, plus a quick-use strip used in
 * touch mode. CreateNew builds the sprites, attaches the component and stores it in the static
 * myPanel. Open, Close, Hide, UnHide, ToggleOpen and the touch handlers only set movementState,
 * targetX and velocity. Each Update then reads the pointer, runs the movement state machine and
 * writes the drawer's world x, landing it on targetX and choosing Open or Closed by the edge it
 * reached. A tutorial state can force hiding or a bouncing hint, and the pass-through component
 * forwards pointer events from the quick-use strip to the drawer.
 */
using System.Collections.Generic;
using UnityEngine;

public class ItemDrawerPanel : DDGameObject
{
	public enum MovementState
	{
		Open = 0,
		Closed = 1,
		Dragging = 2,
		Sliding = 3,
		Snapping = 4,
		Hiding = 5,
		Unhiding = 6,
		Hidden = 7
	}

	public enum QuickUseState
	{
		Hidden = 0,
		Showing = 1,
		Hiding = 2,
		Unhiding = 3
	}

	public enum TutorialState
	{
		None = 0,
		Hidden = 1,
		Bounce = 2,
		DrawerOpened = 3,
		FireballCast = 4
	}

	/// <summary>
	/// Set by CreateNew and overwritten on each call; the ShowRecent setter edits this instance's
	/// collider rather than this.gameObject's.
	/// </summary>
	private static ItemDrawerPanel myPanel;

	private const float smallSnapDist = 1.5f;

	private const float largeSnapDist = 2f;

	private const float snapPower = 5f;

	private const float minSnapVelocity = 6f;

	private const float minVelocity = 8f;

	private const float quickUseWidth = 1.8f;

	private const float quickUseVelocity = 6f;

	/// <summary>
	/// World units per second along x; negative moves left toward LeftEdge (open), positive moves
	/// right toward RightEdge or the hidden x of 28.
	/// </summary>
	private float velocity;

	private float targetX;

	private float mouseX;

	/// <summary>
	/// Holds the last three per-frame pointer x velocities; Dragging averages them so one jittery
	/// frame does not fling the drawer.
	/// </summary>
	private Queue<float> mouseVelocities = new Queue<float>();

	private float currentX;

	private BoxCollider mainCollider;

	private float bounceTimer;

	private ItemDrawerPanel.TutorialState tutorialState;

	private ItemDrawerPanel.QuickUseState quickUseState;

	private SpriteBase tutorialArrow;

	private SpriteBase panelSprite;

	private SpriteBase pullRibbonSprite;

	private EnemySelectedInfoPanel enemySelectedPanel;

	private DDGameObject quickUsePanel;

	private int extraColumns;

	private int numButtons;

	private bool showRecent;

	/// <summary>
	/// Distance travelled in the current drag; below 0.5 the touch still counts as a tap on the
	/// drawer's buttons.
	/// </summary>
	private float dragDistance;

	private ItemDrawerPanel.MovementState movementState = ItemDrawerPanel.MovementState.Hidden;

	/// <summary>
	/// Mirrors !panelSprite.Visible at the top of each Update; while true, Update skips all
	/// movement.
	/// </summary>
	private bool invisible = true;

	public bool IsOpen => movementState == ItemDrawerPanel.MovementState.Open;

	/// <summary>
	/// Reads the live transform, so it is true only while the drawer is right of LeftEdge and still
	/// moving left.
	/// </summary>
	public bool IsOpening
	{
		get
		{
			if (GetComponent<Transform>().position.x > LeftEdge)
			{
				return velocity < 0f;
			}
			return false;
		}
	}

	public bool IsClosing
	{
		get
		{
			if (GetComponent<Transform>().position.x > LeftEdge)
			{
				return velocity > 0f;
			}
			return false;
		}
	}

	/// <summary>
	/// Open x shrinks by 1.65 per extra button column and by 1 more in touch mode, e.g. two extra
	/// columns in touch mode give 21 - 3.3 - 1 = 16.7.
	/// </summary>
	public float LeftEdge => 21f - (float)extraColumns * 1.65f - (Controls.TouchMode ? 1f : 0f);

	/// <summary>
	/// Closed x; showing the recent items keeps 0.45 more of the drawer off screen.
	/// </summary>
	public float RightEdge
	{
		get
		{
			if (!showRecent)
			{
				return 25.55f;
			}
			return 26f;
		}
	}

	public float QuickUseLeftEdge => 26.7f - 1.8f;

	public float QuickUseRightEdge => 26.7f;

	public bool ShowRecent
	{
		get
		{
			return showRecent;
		}
		set
		{
			// The collider centre moves with the closed x, from 10 to 10.49 when recent items are
			// shown.
			showRecent = value;
			if (showRecent)
			{
				BoxCollider panelCollider = myPanel.gameObject.GetComponent<BoxCollider>();
				if (panelCollider != null)
				{
					Vector3 center = panelCollider.center;
					center.x = 0f + 10.49f;
					panelCollider.center = center;
				}
			}
			else
			{
				BoxCollider panelCollider = myPanel.gameObject.GetComponent<BoxCollider>();
				if (panelCollider != null)
				{
					Vector3 center = panelCollider.center;
					center.x = 0f + 10f;
					panelCollider.center = center;
				}
			}
		}
	}

	public DDGameObject QuickUsePanel => quickUsePanel;

	/// <summary>
	/// Hidden starts the slide off to the right, Bounce slides it back in, and FireballCast turns
	/// on the recent-items strip; the other states only record the value.
	/// </summary>
	public void SetTutorialState(ItemDrawerPanel.TutorialState newState)
	{
		tutorialState = newState;
		switch (newState)
		{
		case ItemDrawerPanel.TutorialState.Hidden:
			Hide();
			break;
		case ItemDrawerPanel.TutorialState.Bounce:
			UnHide();
			break;
		case ItemDrawerPanel.TutorialState.FireballCast:
			ShowRecent = true;
			break;
		case ItemDrawerPanel.TutorialState.None:
		case ItemDrawerPanel.TutorialState.DrawerOpened:
			break;
		}
	}

	public static ItemDrawerPanel CreateNew(EnemySelectedInfoPanel _parent, out SpriteBase _panelSprite)
	{
		_panelSprite = SpriteLoader.GetSpriteLoader().CreateBorderedSprite("textures/UI/panels/EnemySelectedPanel", new Vector4(366f, 183f, 527f, 343f), 20f, 5.2f, 54, 0, false);
		_parent.AddChild(_panelSprite);
		_panelSprite.transform.localPosition = new Vector3(_parent.Width - 1.5f, -47f / 100f, -2.5f);
		// The drawer component lives on the bordered panel sprite's own GameObject, so Visible and
		// the transform are shared with that sprite.
		myPanel = _panelSprite.gameObject.AddComponent<ItemDrawerPanel>();
		myPanel.name = "Item Drawer Panel";
		myPanel.enemySelectedPanel = _parent;
		myPanel.panelSprite = _panelSprite;
		myPanel.pullRibbonSprite = SpriteLoader.GetSpriteLoader().CreateSprite("textures/UI/panels/EnemySelectedPanel", new Vector4(475f, 183f, 492f, 257f), 0.56666666f, 2.5f);
		myPanel.AddChild(myPanel.pullRibbonSprite);
		myPanel.pullRibbonSprite.name = "Pull Out Ribbon";
		myPanel.quickUsePanel = SpriteLoader.GetSpriteLoader().CreateSprite("textures/UI/panels/EnemySelectedPanel", new Vector4(213f, 339f, 285f, 490f), 2.4f, 5.0333333f);
		myPanel.quickUsePanel.name = "Quick Use Panel";
		// The collider plus the pass-through component let touches on the quick-use strip drive
		// the drawer's drag handlers.
		myPanel.quickUsePanel.gameObject.AddComponent<BoxCollider>();
		ItemDrawerPanelPassThrough itemDrawerPanelPassThrough = myPanel.quickUsePanel.gameObject.AddComponent<ItemDrawerPanelPassThrough>();
		itemDrawerPanelPassThrough.ParentDrawer = myPanel;
		_parent.AddChild(myPanel.quickUsePanel);
		myPanel.quickUsePanel.transform.position = new Vector3(myPanel.QuickUseRightEdge, 0.5f, -2f);
		myPanel.tutorialArrow = SpriteLoader.GetSpriteLoader().CreateSprite("textures/UI/tutorialArrow", new Vector4(2f, 2f, 220f, 113f), 7.3f, 3.7333333f);
		myPanel.AddChild(myPanel.tutorialArrow);
		myPanel.tutorialArrow.Material.mainTexture.filterMode = FilterMode.Bilinear;
		myPanel.tutorialArrow.LocalPosition = new Vector3(-7.5f, 0.5f);
		myPanel.tutorialArrow.Visible = false;
		myPanel.tutorialArrow.LockVisibility = true;
		SpriteBase spriteBase = SpriteLoader.GetSpriteLoader().CreateSprite("textures/UI/tutorialArrow", new Vector4(2f, 116f, 220f, 227f), 7.3f, 3.7333333f);
		myPanel.tutorialArrow.AddChild(spriteBase);
		spriteBase.transform.localPosition = new Vector3(0f, -0.1f, 0.01f);
		myPanel.height = 5.2f;
		myPanel.width = 20f;
		return myPanel;
	}

	/// <summary>
	/// Update reads mainCollider, so this must run first, which Unity does before the first Update.
	/// </summary>
	public void Start()
	{
		mainCollider = base.gameObject.AddComponent<BoxCollider>();
	}

	public void OnMouseOver()
	{
		if (Controls.MouseMode)
		{
			Open();
		}
	}

	public void OnMouseDrag()
	{
	}

	public void OnMouseDown()
	{
		if (Controls.TouchMode)
		{
			mouseVelocities.Clear();
			movementState = ItemDrawerPanel.MovementState.Dragging;
			// Resets the pointer baseline so the first drag velocity in Update is not measured
			// from a stale position.
			mouseX = Camera.main.ScreenToWorldPoint(Input.mousePosition).x;
			GameManager.interfaceManager.BlockCurrentClick();
		}
	}

	public void OnMouseUp()
	{
		if (Controls.TouchMode)
		{
			// Release snaps open if the drawer is past LeftEdge, or if both pointer and drawer are
			// within 2 of it, e.g. LeftEdge 21, pointer 22 and drawer 22.5 snap open.
			if (currentX < LeftEdge || (Mathf.Abs(LeftEdge - mouseX) < 2f && Mathf.Abs(LeftEdge - currentX) < 2f))
			{
				movementState = ItemDrawerPanel.MovementState.Snapping;
				targetX = LeftEdge;
			}
			else if (currentX > RightEdge || (Mathf.Abs(RightEdge - mouseX) < 0.75f && Mathf.Abs(RightEdge - currentX) < 0.75f))
			{
				// The closing snap uses a tighter 0.75 window around RightEdge.
				movementState = ItemDrawerPanel.MovementState.Snapping;
				targetX = RightEdge;
			}
			else
			{
				// Keeps gliding toward the targetX chosen by the last drag direction, at no less
				// than 8 units per second.
				movementState = ItemDrawerPanel.MovementState.Sliding;
			}
		}
	}

	public void Update()
	{
		invisible = !panelSprite.Visible;
		if (IsUnderMouse)
		{
			GameManager.interfaceManager.BlockClicksThisFrame();
		}
		if (panelSprite.Visible && tutorialState == ItemDrawerPanel.TutorialState.Bounce)
		{
			tutorialArrow.Visible = true;
		}
		else
		{
			tutorialArrow.Visible = false;
		}
		if (invisible)
		{
			// Parks the hidden drawer at local x 0, keeping its depth.
			base.transform.localPosition = new Vector3(0f, 0f, base.transform.localPosition.z);
			mainCollider.enabled = panelSprite.Visible;
			pullRibbonSprite.Visible = panelSprite.Visible;
			return;
		}
		if (tutorialState == ItemDrawerPanel.TutorialState.Hidden)
		{
			movementState = ItemDrawerPanel.MovementState.Hiding;
		}
		// In mouse mode the quick-use strip is never used, and leaving the drawer closes it unless
		// it is hiding or hidden, with OnMouseOver re-opening it each frame the pointer is over it.
		if (Controls.MouseMode)
		{
			quickUsePanel.MoveOffScreen();
			if (!IsUnderMouse && movementState != ItemDrawerPanel.MovementState.Hiding && movementState != ItemDrawerPanel.MovementState.Hidden)
			{
				Close();
			}
		}
		// Buttons respond only when fully open, or during a short tap-like drag (under 0.5
		// travelled) at least 1 unit left of the closed edge.
		if (movementState == ItemDrawerPanel.MovementState.Open || (movementState == ItemDrawerPanel.MovementState.Dragging && dragDistance < 0.5f && currentX < RightEdge - 1f))
		{
			enemySelectedPanel.SetButtonInteraction(enabled: true);
		}
		else
		{
			enemySelectedPanel.SetButtonInteraction(enabled: false);
		}
		if (tutorialState == ItemDrawerPanel.TutorialState.Bounce)
		{
			enemySelectedPanel.SetButtonInteraction(enabled: false);
		}
		// Pointer velocity is sampled every frame, not only while dragging, so the queue is full
		// when a drag starts.
		float pointerX = Camera.main.ScreenToWorldPoint(Input.mousePosition).x;
		float pointerVelocity = (pointerX - mouseX) / Time.deltaTime;
		mouseX = pointerX;
		currentX = GetComponent<Transform>().position.x;
		mouseVelocities.Enqueue(pointerVelocity);
		if (mouseVelocities.Count > 3)
		{
			mouseVelocities.Dequeue();
		}
		if (movementState == ItemDrawerPanel.MovementState.Open || movementState == ItemDrawerPanel.MovementState.Closed || movementState == ItemDrawerPanel.MovementState.Hidden)
		{
			velocity = 0f;
		}
		if (movementState == ItemDrawerPanel.MovementState.Hiding)
		{
			velocity = 8f;
			targetX = 28f;
		}
		if (movementState == ItemDrawerPanel.MovementState.Unhiding)
		{
			velocity = -8f;
			targetX = RightEdge;
		}
		// Dragging moves the drawer at the averaged pointer speed, and the sign of that speed
		// picks which edge it will head for.
		if (movementState == ItemDrawerPanel.MovementState.Dragging)
		{
			velocity = 0f;
			foreach (float mouseVelocity in mouseVelocities)
			{
				velocity += mouseVelocity;
			}
			velocity /= (float)mouseVelocities.Count;
			if (velocity < 0f)
			{
				targetX = LeftEdge;
			}
			if (velocity > 0f)
			{
				targetX = RightEdge;
			}
			// Past either edge in the outward direction, a share of velocity set by Easing.Ease of
			// half the overshoot is removed, giving resistance beyond the edge.
			if ((currentX < LeftEdge && velocity < 0f) || (currentX > RightEdge && velocity > 0f))
			{
				float damping = Easing.Ease(Mathf.Abs(targetX - currentX) / 2f, EasingType.ExponentialOut);
				velocity -= velocity * damping;
			}
			// Accumulates even while the drag is damped; reset to zero in every other state.
			dragDistance += Mathf.Abs(Time.deltaTime * velocity);
		}
		else
		{
			dragDistance = 0f;
		}
		if (movementState == ItemDrawerPanel.MovementState.Sliding)
		{
			// Sliding keeps the current speed but never falls below 8 and always points at
			// targetX.
			velocity = Mathf.Sign(targetX - currentX) * Mathf.Max(8f, Mathf.Abs(velocity));
		}
		if (movementState == ItemDrawerPanel.MovementState.Snapping)
		{
			// Snap speed grows with the fifth power of the gap plus 7, e.g. gap 1 gives 8 units/s
			// and gap 2 gives 39, so it closes fast then settles.
			velocity = Mathf.Sign(targetX - currentX) * (1f + Mathf.Pow(Mathf.Abs(targetX - currentX), 5f) + 6f);
		}
		float newX = currentX + velocity * Time.deltaTime;
		// When this frame's step would pass targetX, the drawer lands exactly on it and the state
		// is resolved.
		if ((movementState == ItemDrawerPanel.MovementState.Sliding || movementState == ItemDrawerPanel.MovementState.Snapping || movementState == ItemDrawerPanel.MovementState.Hiding || movementState == ItemDrawerPanel.MovementState.Unhiding) && Mathf.Abs(currentX - targetX) < Mathf.Abs(currentX - newX))
		{
			newX = targetX;
			if (movementState == ItemDrawerPanel.MovementState.Hiding)
			{
				movementState = ItemDrawerPanel.MovementState.Hidden;
			}
			else if (newX == LeftEdge)
			{
				// Landing on LeftEdge means open; any other landing, including Unhiding onto
				// RightEdge, becomes Closed.
				movementState = ItemDrawerPanel.MovementState.Open;
				enemySelectedPanel.SetShadowEffects();
			}
			else
			{
				movementState = ItemDrawerPanel.MovementState.Closed;
				enemySelectedPanel.SetShadowEffects();
			}
		}
		if (tutorialState == ItemDrawerPanel.TutorialState.Bounce)
		{
			if (movementState == ItemDrawerPanel.MovementState.Dragging)
			{
				SetTutorialState(ItemDrawerPanel.TutorialState.DrawerOpened);
			}
			else
			{
				// Keeps the bounce timer bounded; Sin is periodic, so only its phase shifts
				// slightly.
				if (bounceTimer > 100f)
				{
					bounceTimer -= 100f;
				}
				bounceTimer += Time.deltaTime;
				// The bounce overrides the computed x, dipping the drawer left of RightEdge by an
				// eased |sin| amount.
				newX = RightEdge - Easing.Ease(Mathf.Abs(Mathf.Sin(bounceTimer)), EasingType.BounceOut);
			}
		}
		// Hard stop 2 units past the open edge; switching to Snapping pulls it back toward
		// targetX.
		if (panelSprite.Visible && newX < LeftEdge - 2f)
		{
			newX = LeftEdge - 2f;
			movementState = ItemDrawerPanel.MovementState.Snapping;
		}
		// With no health left the drawer is pushed down to y -10; otherwise y is 0 when visible
		// and -2 when not.
		if (GameManager.player.Health <= 0)
		{
			base.transform.position = new Vector3(newX, -10f, -5f);
		}
		else
		{
			base.transform.position = new Vector3(newX, Visible ? 0f : -2f, -5f);
		}
		quickUsePanel.transform.position = new Vector3(quickUsePanel.transform.position.x, quickUsePanel.transform.position.y, -4f);
		pullRibbonSprite.transform.localPosition = new Vector3(-0.05f, Height - pullRibbonSprite.Height, 0.01f);
		// The quick-use state is rederived each frame: shown only with recent items on and the
		// drawer not hiding or hidden.
		if (Controls.TouchMode)
		{
			if (showRecent)
			{
				if (movementState == ItemDrawerPanel.MovementState.Hidden || movementState == ItemDrawerPanel.MovementState.Hiding)
				{
					quickUseState = ItemDrawerPanel.QuickUseState.Hiding;
				}
				else
				{
					quickUseState = ItemDrawerPanel.QuickUseState.Unhiding;
				}
			}
			else
			{
				quickUseState = ItemDrawerPanel.QuickUseState.Hiding;
			}
			float x = quickUsePanel.transform.position.x;
			if (quickUseState == ItemDrawerPanel.QuickUseState.Hiding)
			{
				// Slides at 6 units per second and snaps to the pixel-aligned edge once this step
				// would reach or pass it, then marks the end state.
				float nextX = x + 6f * Time.deltaTime;
				if (x >= QuickUseRightEdge || nextX >= QuickUseRightEdge)
				{
					quickUsePanel.transform.position = DDGameObject.NormalisePixels(new Vector3(QuickUseRightEdge, quickUsePanel.Position.y, quickUsePanel.Position.z));
					quickUseState = ItemDrawerPanel.QuickUseState.Hidden;
				}
				else
				{
					quickUsePanel.transform.position = new Vector3(nextX, quickUsePanel.Position.y, quickUsePanel.Position.z);
				}
			}
			if (quickUseState == ItemDrawerPanel.QuickUseState.Unhiding)
			{
				pullRibbonSprite.MoveOffScreen();
				float nextX = x - 6f * Time.deltaTime;
				if (x <= QuickUseLeftEdge || nextX <= QuickUseLeftEdge)
				{
					quickUsePanel.transform.position = DDGameObject.NormalisePixels(new Vector3(QuickUseLeftEdge, quickUsePanel.Position.y, quickUsePanel.Position.z));
					quickUseState = ItemDrawerPanel.QuickUseState.Showing;
				}
				else
				{
					quickUsePanel.transform.position = new Vector3(nextX, quickUsePanel.Position.y, quickUsePanel.Position.z);
				}
			}
		}
		mainCollider.enabled = panelSprite.Visible;
		pullRibbonSprite.Visible = panelSprite.Visible;
	}

	public void SetButtonCount(int _numButtons)
	{
		_numButtons++;
		int previousCount = numButtons;
		// The count is first raised by one; extra columns are ceil(n/3 - 3) floored at 0, e.g.
		// passing 10 gives 11/3 - 3 = 0.67, so 1 column.
		extraColumns = Mathf.Max(0, Mathf.CeilToInt(_numButtons / 3f - 3f));
		numButtons = _numButtons;
		// Reset runs only on the first call, when no count was stored yet.
		if (previousCount == 0)
		{
			Reset();
		}
	}

	public void Reset()
	{
		invisible = false;
		if (numButtons <= 1)
		{
			Hide();
		}
		movementState = ItemDrawerPanel.MovementState.Closed;
		enemySelectedPanel.SetShadowEffects();
		// Local x 10 parks the drawer when the tutorial hides it or there are no buttons; 6.25 and
		// 5.8 match the two closed widths.
		if (tutorialState == ItemDrawerPanel.TutorialState.Hidden || numButtons <= 1)
		{
			base.transform.localPosition = new Vector3(0f + 10f, 0f, base.transform.localPosition.z);
		}
		else if (showRecent)
		{
			base.transform.localPosition = new Vector3(0f + 6.25f, 0f, base.transform.localPosition.z);
		}
		else
		{
			base.transform.localPosition = new Vector3(0f + 5.8f, 0f, base.transform.localPosition.z);
		}
		if (Controls.TouchMode)
		{
			if (showRecent)
			{
				quickUsePanel.LocalPosition = new Vector3(0f + 5f, -0.5f, base.transform.localPosition.z);
			}
			else
			{
				quickUsePanel.LocalPosition = new Vector3(0f + 7f, -0.5f, base.transform.localPosition.z);
			}
		}
	}

	public void Hide()
	{
		movementState = ItemDrawerPanel.MovementState.Hiding;
	}

	public void UnHide()
	{
		movementState = ItemDrawerPanel.MovementState.Unhiding;
	}

	/// <summary>
	/// Ignored while dragging; a drawer in motion reverses direction, and a resting one toggles.
	/// </summary>
	public void ToggleOpen()
	{
		if (movementState == ItemDrawerPanel.MovementState.Dragging)
		{
			return;
		}
		if (IsOpening || IsClosing)
		{
			if (IsOpening)
			{
				Close();
			}
			else
			{
				Open();
			}
		}
		else if (IsOpen)
		{
			Close();
		}
		else
		{
			Open();
		}
	}

	/// <summary>
	/// Mouse mode opens faster (20 units/s) than touch mode (16).
	/// </summary>
	public void Open()
	{
		movementState = ItemDrawerPanel.MovementState.Sliding;
		targetX = LeftEdge;
		velocity = (Controls.MouseMode ? (-20f) : (-16f));
	}

	public void Close()
	{
		movementState = ItemDrawerPanel.MovementState.Sliding;
		targetX = RightEdge;
		velocity = (Controls.MouseMode ? 20f : 16f);
	}
}
/// <summary>
/// Forwards pointer events from the quick-use strip to its drawer; nothing happens until
/// ParentDrawer is set.
/// </summary>
public class ItemDrawerPanelPassThrough : DDGameObject
{
	private ItemDrawerPanel parentDrawer;

	public ItemDrawerPanel ParentDrawer
	{
		set
		{
			parentDrawer = value;
		}
	}

	private void OnMouseDrag()
	{
		if (parentDrawer != null)
		{
			parentDrawer.OnMouseDrag();
		}
	}

	private void OnMouseDown()
	{
		if (parentDrawer != null)
		{
			parentDrawer.OnMouseDown();
		}
	}

	private void OnMouseUp()
	{
		if (parentDrawer != null)
		{
			parentDrawer.OnMouseUp();
		}
	}

	private void OnMouseOver()
	{
		if (parentDrawer != null)
		{
			parentDrawer.OnMouseOver();
		}
	}
}
