/*
 * Draws a bordered panel with a title band near the top and a content block beneath it, both
 * wrapped to the panel's inner width. Setup builds the background and the two texts, then lays
 * them out. Setting either text or the alignments runs Refresh again, which re-wraps and re-places
 * both texts using the current alignment fields.
 */
using UnityEngine;

public class InfoBox : DDGameObject
{
	public InfoBox()
	{
	}

	public string TitleText
	{
		get
		{
			return this.titleText.Text;
		}
		set
		{
			this.titleText.Text = value;
			this.Refresh();
		}
	}

	public string ContentText
	{
		get
		{
			return this.contentText.Text;
		}
		set
		{
			this.contentText.Text = value;
			this.Refresh();
		}
	}

	public static InfoBox CreateNew(float _width, float _height)
	{
		InfoBox infoBox = new GameObject("InfoBox").AddComponent<InfoBox>();
		infoBox.Setup(string.Empty, string.Empty, _width, _height);
		return infoBox;
	}

	public static InfoBox CreateNew(string _title, string _content, float _width, float _height)
	{
		InfoBox infoBox = new GameObject("InfoBox - " + _title).AddComponent<InfoBox>();
		infoBox.Setup(_title, _content, _width, _height);
		return infoBox;
	}

	private void Setup(string _title, string _content, float _width, float _height)
	{
		this.Width = _width;
		this.Height = _height;
		this.background = SpriteLoader.GetSpriteLoader().CreateStretchedBorderedSprite("textures/UI/panels/BPanelSheet01", new Vector4(202f, 1f, 230f, 54f), _width, _height, 12, 12, 26, 26);
		this.background.LocalPosition = Vector3.zero;
		base.AddChild(this.background);
		this.titleText = TextMeshBase.CreateNew("fonts/DDcalli_18", Color.white);
		this.titleText.Text = _title;
		this.titleText.Alignment = TextAlignment.Center;
		base.AddChild(this.titleText);
		this.contentText = TextMeshBase.CreateNew("fonts/DDcalli_18", TextManager.DefaultTextColour);
		this.contentText.Text = _content;
		this.contentText.Alignment = TextAlignment.Center;
		base.AddChild(this.contentText);
		this.Refresh();
	}

	public void SetAlignment(HorizontalAlignment _titleHorizontal, VerticalAlignment _titleVertical, HorizontalAlignment _contentHorizontal, VerticalAlignment _contentVertical)
	{
		this.titleHorizontalAlignment = _titleHorizontal;
		this.titleVerticalAlignment = _titleVertical;
		this.contentHorizontalAlignment = _contentHorizontal;
		this.contentVerticalAlignment = _contentVertical;
		this.Refresh();
	}

	public void Refresh()
	{
		// Leaves a 0.4 margin on each side. For example, a 5-wide box wraps its text to 4.2.
		float width = this.Width - 0.8f;
		this.titleText.Width = width;
		this.contentText.Width = width;
		// Width has to be assigned before WrapText, because the wrap uses it.
		this.contentText.WrapText();
		this.titleText.WrapText();
		// The title band is 0.7667 tall and ends 0.1 below the top edge. For example, with Height
		// 4 it spans y 3.1333 to 3.9.
		Rect rect = new Rect(0.4f, this.Height - 0.8666667f, width, 0.76666665f);
		// The content area runs from 0.4 up to 0.3 below the title band. With Height 4 it spans y
		// 0.4 to 2.8333.
		Rect rect2 = new Rect(0.4f, 0.4f, width, this.Height - 0.8666667f - 0.4f - 0.3f);
		this.titleText.AlignWithRect(rect, this.titleHorizontalAlignment, this.titleVerticalAlignment, -0.1f);
		this.contentText.AlignWithRect(rect2, this.contentHorizontalAlignment, this.contentVerticalAlignment, -0.1f);
	}

	protected TextMeshBase titleText;

	protected TextMeshBase contentText;

	protected SpriteBase background;

	protected Vector2 contentOffset;

	protected VerticalAlignment titleVerticalAlignment = VerticalAlignment.Center;

	protected HorizontalAlignment titleHorizontalAlignment = HorizontalAlignment.Center;

	protected VerticalAlignment contentVerticalAlignment = VerticalAlignment.Center;

	protected HorizontalAlignment contentHorizontalAlignment = HorizontalAlignment.Center;
}
