using UnityEngine;

/// <summary>
/// Hovering a revealed enemy previews the fight with it; hovering a button with a tooltip shows the
/// tooltip on small paper beside the button until the mouse leaves it.
/// </summary>
public class MouseOverHandler : GameEventHandler
{
	private InfoPanelBase tooltipPanel;
	private ButtonBase tooltipButton;

	public MouseOverHandler() : base(1)
	{
		typeList.Add(typeof(MouseOverGridEvent));
		typeList.Add(typeof(ShowWindowTooltipEvent));
		typeList.Add(typeof(ShowMouseOverButtonEvent));
		typeList.Add(typeof(HideMouseOverButtonEvent));
	}

	public virtual void ProcessGameEvent(MouseOverGridEvent _event)
	{
		// outside a dungeon there is no grid to preview on
		if (GameManager.gridManager == null || GameManager.player == null)
		{
			return;
		}
		GridLevel grid = GameManager.gridManager.CurrentGrid;
		if (grid.InBounds(_event.gridPos) && grid.IsRevealed(_event.gridPos.x, _event.gridPos.y) && grid.IsEnemy(_event.gridPos.x, _event.gridPos.y))
		{
			EventManager.AddEvent(new EnemyPredictionEvent(GameManager.player, grid.GetEnemy(_event.gridPos.x, _event.gridPos.y)));
		}
	}

	/// <summary>
	/// The window shows a copy of the tooltip's picture, so the button keeps its own sprite.
	/// </summary>
	public virtual void ProcessGameEvent(ShowWindowTooltipEvent _event)
	{
		SpriteBase image = _event.tooltip.image;
		ShowTooltip(_event.tooltip.message, SpriteLoader.GetSpriteLoader().CloneSprite(image, image.Width, image.Height), _event.button);
	}

	public virtual void ProcessGameEvent(ShowMouseOverButtonEvent _event)
	{
		ShowTooltip(_event.text, null, _event.button);
	}

	/// <summary>
	/// A hide that names a button takes down that button's tooltip only.
	/// </summary>
	public virtual void ProcessGameEvent(HideMouseOverButtonEvent _event)
	{
		if (tooltipPanel != null && (_event.button == null || _event.button == tooltipButton))
		{
			tooltipPanel.Destroy();
			tooltipPanel = null;
		}
	}

	/// <summary>
	/// The text keeps its colour codes and sits under the picture, if any. The paper goes below the
	/// button when docked at the Bottom or when it would not fit above it, else above it, and starts
	/// at its left edge when docked LeftIn, else past its right edge, or ends at its right edge when
	/// it would not fit in the view.
	/// </summary>
	protected void ShowTooltip(string _text, SpriteBase _image, ButtonBase _button)
	{
		ProcessGameEvent(new HideMouseOverButtonEvent());
		tooltipButton = _button;
		tooltipPanel = new GameObject("MouseOverPanel").AddComponent<InfoPanelBase>();
		TextMeshBase text = TextMeshBase.CreateNew("fonts/DDcalli_18", TextManager.DefaultTextColour);
		text.Width = 8f;
		text.Text = _text;
		float imageHeight = _image == null ? 0f : _image.Height + 0.2f;
		tooltipPanel.SetBackground(SpriteLoader.GetSpriteLoader().CreateSmallPaperSprite(text.Width + 0.8f, text.Height + imageHeight + 0.8f, 0));
		tooltipPanel.AddChild(text);
		text.LocalPosition = new Vector3(0.4f, tooltipPanel.Height - 0.4f - imageHeight, -0.1f);
		if (_image != null)
		{
			tooltipPanel.AddChild(_image);
			_image.LocalPosition = new Vector3(0.4f, tooltipPanel.Height - 0.4f - _image.Height, -0.1f);
		}
		Vector3 pos = _button.transform.position;
		float x = _button.ToolTipHorizontalDock == ToolTipHDock.LeftIn ? pos.x : pos.x + _button.Width;
		float y = _button.ToolTipVerticalDock == ToolTipVDock.Bottom ? pos.y - tooltipPanel.Height : pos.y + _button.Height;
		// paper that would reach past the top of the view goes below the button, as buttons high on
		// the layer dock it
		if (y + tooltipPanel.Height > Camera.main.transform.position.y + Camera.main.orthographicSize)
		{
			y = pos.y - tooltipPanel.Height;
		}
		// paper that would reach past the right of the view ends at the button's right edge instead
		if (x + tooltipPanel.Width > Camera.main.ScreenToWorldPoint(new Vector3(Screen.width, 0f, 0f)).x)
		{
			x = pos.x + _button.Width - tooltipPanel.Width;
		}
		tooltipPanel.transform.position = DDGameObject.NormalisePixels(new Vector3(x, y, -20f));
	}
}
