/*
 * Shows one boon at an altar as a clickable icon, with its piety cost, over a background with
 * three looks. CreateNew builds the visuals and attaches the button to the given panel. SetBoon
 * then binds a boon: it reads the altar from the panel, asks whether the altar's god can choose
 * the boon, and rebuilds the button's input events, cost colour and sprite tints to match.
 * SetHighlighted picks which background shows. Refresh re-binds the same boon and leaves the
 * button highlighted.
 */
using UnityEngine;

public class BoonButton : DDGameObject
{
	public ButtonBase button;
	public SpriteBase pietyIcon;
	public SpriteBase background;
	public SpriteBase background_highlighted;
	public SpriteBase background_greyedOut;
	public TextMeshBase pietyCostText;
	public BoonInfo boon;
	public AltarInteraction altar;
	public AltarInfoPanel panel;
	private bool usable;

	public BoonButton()
	{
	}

	public static BoonButton CreateNew(AltarInfoPanel _panel)
	{
		GameObject gameObject = new GameObject("Boon Button");
		BoonButton boonButton = gameObject.AddComponent<BoonButton>();
		boonButton.panel = _panel;
		boonButton.Setup();
		_panel.AddChild(boonButton);
		return boonButton;
	}

	private void Setup()
	{
		button = ButtonBase.CreateNew(1f, 1f, SpriteLoader.GetSpriteLoader().GetSpriteFromNumber(75776, 1f, 1f), SpriteLoader.GetSpriteLoader().GetSpriteFromNumber(75776, 1f, 1f), SpriteLoader.GetSpriteLoader().GetSpriteFromNumber(75776, 1f, 1f), SpriteLoader.GetSpriteLoader().GetSpriteFromNumber(75776, 1f, 1f));
		pietyIcon = SpriteLoader.GetSpriteLoader().CreateSprite("textures/UI/panels/AltarPanelSheet", new Vector4(101f, 314f, 111f, 324f), 0.33333334f, 0.33333334f);
		pietyCostText = TextMeshBase.CreateNew("fonts/Harmony");
		// The normal, highlighted and greyed backgrounds share one size and one position.
		// SetHighlighted shows at most one of them at a time.
		background = SpriteLoader.GetSpriteLoader().CreateBorderedSprite("textures/UI/panels/basePanel", new Vector4(0f, 0f, 32f, 32f), 1.2666667f, 1.8666667f, 3, 3, true);
		background_highlighted = SpriteLoader.GetSpriteLoader().CreateBorderedSprite("textures/UI/panels/basePanel_Highlight", new Vector4(0f, 0f, 32f, 32f), 1.2666667f, 1.8666667f, 3, 3, true);
		background_highlighted.Visible = false;
		background_greyedOut = SpriteLoader.GetSpriteLoader().CreateBorderedSprite("textures/UI/panels/basePanel_Grey", new Vector4(0f, 0f, 32f, 32f), 1.2666667f, 1.8666667f, 3, 3, true);
		background_greyedOut.Visible = false;
		AddChild(background);
		AddChild(background_highlighted);
		AddChild(background_greyedOut);
		AddChild(button);
		AddChild(pietyIcon);
		AddChild(pietyCostText);
		background.transform.localPosition = new Vector3(-background.Width * 0.5f, -0.73333335f, 0.1f);
		background_highlighted.transform.localPosition = background.transform.localPosition;
		background_greyedOut.transform.localPosition = background.transform.localPosition;
		button.transform.localPosition = new Vector3(-button.Width * 0.5f, 0f);
		pietyCostText.transform.localPosition = new Vector3(0f, -0.15f);
		pietyIcon.transform.localPosition = pietyCostText.transform.localPosition + new Vector3(-0.45f, -(pietyCostText.Height * 0.5f) - pietyIcon.Height * 0.5f);
		pietyCostText.Text = "25";
		// Widens the click area to 1.5 by 2, centred at (0.5, 0.2), so that it reaches beyond the
		// 1-by-1 icon.
		BoxCollider component = button.GetComponent<BoxCollider>();
		component.center = new Vector3(0.5f, 0.2f);
		component.size = new Vector3(1.5f, 2f);
		NormaliseAllPixels();
	}

	public void Refresh()
	{
		SetBoon(boon);
		SetHighlighted(true);
	}

	public void SetBoon(BoonInfo _boon)
	{
		// The altar is read from the panel on every bind, so the usability check always uses the
		// panel's current altar.
		altar = panel.altar;
		boon = _boon;
		pietyCostText.Text = boon.cost.ToString();
		Color defaultColor = new Color(0.35f, 0.35f, 0.35f);
		// Removes the previous bindings first. Without this, each SetBoon or Refresh would stack
		// duplicate handlers.
		button.ClearAllEvents();
		usable = boon.CanChoose(altar.god);
		if (usable)
		{
			button.LookEnabled();
			pietyCostText.DefaultColor = Color.white;
		}
		else
		{
			button.LookDisabled();
			pietyCostText.DefaultColor = defaultColor;
		}
		// In mouse mode, hovering shows the info panel and the highlight, and a release picks the
		// boon only when it is usable. Otherwise, a release just opens the info panel.
		if (Controls.MouseMode)
		{
			if (usable)
			{
				button.AddEvent(InputEventType.MouseRelease, boon.boonEventType, boon.cost, altar.god, boon.name);
			}
			button.AddEvent(InputEventType.MouseOver, typeof(UIShowBoonInfoPanel), boon, altar);
			button.AddEvent(InputEventType.MouseOut, typeof(UIHideBoonInfoPanel), null);
			button.AddEvent(InputEventType.MouseOver, typeof(HighlightBoonButtonEvent), true, this);
			button.AddEvent(InputEventType.MouseOut, typeof(HighlightBoonButtonEvent), false, this);
			button.AddEvent(InputEventType.MouseRelease, typeof(HighlightBoonButtonEvent), true, this);
		}
		else
		{
			button.AddEvent(InputEventType.MouseRelease, typeof(UIShowBoonInfoPanel), boon, altar);
		}
		// Every release, in either mode, also queues a refresh of this button with itself as the
		// argument.
		button.AddEvent(InputEventType.MouseRelease, typeof(UIRefreshBoonButtonEvent), this);
		// Each state sprite is retinted only if the button has it: white when normal or hovered,
		// yellow when clicked, and the same grey as the cost text when disabled.
		if (button.normalSprite != null)
		{
			button.normalSprite.ChangeSpriteTo(boon.spriteNumber);
			button.normalSprite.SetColor(Color.white);
		}
		if (button.mouseOverSprite != null)
		{
			button.mouseOverSprite.ChangeSpriteTo(boon.spriteNumber);
			button.mouseOverSprite.SetColor(Color.white);
		}
		if (button.clickedSprite != null)
		{
			button.clickedSprite.ChangeSpriteTo(boon.spriteNumber);
			button.clickedSprite.SetColor(Color.yellow);
		}
		if (button.disabledSprite != null)
		{
			button.disabledSprite.ChangeSpriteTo(boon.spriteNumber);
			button.disabledSprite.SetColor(new Color(0.35f, 0.35f, 0.35f));
		}
		// Binding always ends unhighlighted. Refresh then calls SetHighlighted(true) afterwards,
		// so a refreshed button ends up highlighted.
		SetHighlighted(false);
	}

	public void SetHighlighted(bool _highlighted)
	{
		// When the button is visible, exactly one background shows: the highlighted one if
		// requested, else the normal one if the boon is usable, else the greyed one. When it is
		// hidden, all three are hidden.
		if (Visible)
		{
			background.Visible = (!_highlighted && usable);
			background_highlighted.Visible = _highlighted;
			background_greyedOut.Visible = (!_highlighted && !usable);
		}
		else
		{
			background.Visible = false;
			background_highlighted.Visible = false;
			background_greyedOut.Visible = false;
		}
	}
}
