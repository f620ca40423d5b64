/*
 * A paper-styled button with centred text, four bordered state sprites and an always-visible
 * underline, built from a prefab. CreateNew picks a variation and a sheet size, builds the
 * sprites, sizes the prefab's box collider and places the text. Hover and release set a shifted
 * state that offsets the shown sprite and the text by shiftVector, and press clears it.
 * SwitchOutSprite applies that offset whenever the visible sprite changes.
 */
using UnityEngine;
using System;

public class PaperTextButton : ButtonBase
{
	protected string text;
	protected TextMeshBase textMesh;
	
	protected bool shifted;
	protected int variation;
	/// <summary>
	/// Number of frames in each state row; variation is wrapped to stay below this.
	/// </summary>
	protected int numVariations = 3;
	
	/// <summary>
	/// Offset up and to the left, applied to the visible sprite and the text while shifted.
	/// </summary>
	protected Vector3 shiftVector = new Vector3(-0.05f, 0.05f, 0);
	
	public string Text
	{
		get { return text; }
		set
		{
			text = value;
			if (textMesh != null)
				textMesh.Text = text;
			
			PositionText();
			// Assigning ButtonEnabled to itself runs its setter again, so the current enabled
			// state is reapplied after the text changes.
			ButtonEnabled = ButtonEnabled;
		}
	}
	
	public override Color Color
	{
		set
		{
			color = value;
			normalSprite.SetColor(color, 0f);
			mouseOverSprite.SetColor(color, 0f);
			clickedSprite.SetColor(color, 0f);
			
			ButtonEnabled = buttonEnabled;
		}
	}
	
	public TextMeshBase TextMesh
	{
		get { return textMesh; }
	}
	
	public override float Width
	{
		get { return base.Width; }
		set
		{
			base.Width = value;
			// Rebuilds the shown sprite at the new size from normalTexture. If the normal sprite
			// was showing, normalSprite is pointed at the replacement so later state switches
			// don't use the destroyed sprite.
			bool wasNormal = currentSprite == normalSprite;
			currentSprite.Destroy();
			currentSprite = SpriteLoader.GetSpriteLoader().CreateBorderedSprite(normalTexture, new Vector4(0f, 0f, 50f, 50f), value, Height, 10, 10, true);
			if (wasNormal)
				normalSprite = currentSprite;
			AddChild(currentSprite);
			currentSprite.transform.localPosition = new Vector3(0f, 0f, 0f);
			
			PositionText();
		}
	}
	
	public override float Height
	{
		get { return base.Height; }
		set
		{
			base.Height = value;
			bool wasNormal = currentSprite == normalSprite;
			currentSprite.Destroy();
			currentSprite = SpriteLoader.GetSpriteLoader().CreateBorderedSprite(normalTexture, new Vector4(0f, 0f, 50f, 50f), Width, value, 10, 10, true);
			if (wasNormal)
				normalSprite = currentSprite;
			AddChild(currentSprite);
			currentSprite.transform.localPosition = new Vector3(0f, 0f, 0f);
			
			PositionText();
		}
	}
	
	public int Variation
	{
		get { return variation; }
	}
	
	public static PaperTextButton CreateNew(float _width, float _height, string _text, int _variation = 0)
	{
		return CreateNew(_width, _height, _text, _variation, "fonts/DDCalli_24");
	}
	
	public static PaperTextButton CreateNew(float _width, float _height, string _text, int _variation, string _fontPath)
	{
		PaperTextButton textButton = (UnityEngine.Object.Instantiate(SingletonBehaviour<ResourcePreloader>.instance.PaperTextButtonPrefab) as GameObject).GetComponent<PaperTextButton>();
		textButton.normalTexture = "textures/UI/buttons/buttonFrame";
		textButton.mouseOverTexture = "textures/UI/buttons/buttonFrameHover";
		textButton.clickedTexture = "textures/UI/buttons/buttonFrameClicked";
		textButton.disabledTexture = "textures/UI/buttons/buttonFrameDisabled";
		
		textButton.variation = _variation;
		// Wraps the variation into the range 0 to 2 by repeated subtraction; for example, 7
		// becomes 4 and then 1. Negative values are left as given.
		while(textButton.variation > textButton.numVariations - 1)
		{
			textButton.variation -= textButton.numVariations;
		}
		
		SpriteSheets variationSheet = SpriteSheets.PaperButtonSmallSheet;
		int borderWidth = 16;
		int borderHeight = 11;
		// Buttons at least 7 14/15 wide and 2.2 tall use the large sheet, whose borders are twice
		// as thick.
		if (_width >= 7.9333334f && _height >= 2.2f)
		{
			variationSheet = SpriteSheets.PaperButtonSheet;
			borderWidth = 32;
			borderHeight = 22;
		}
		
		// Each state's frame is the variation plus an offset: 0 for normal, 3 for hover, 6 for
		// clicked, 9 for disabled and 12 for the underline. All four state sprites start hidden,
		// and SwitchOutSprite shows one at a time.
		textButton.normalSprite = SpriteLoader.GetSpriteLoader().CreateBorderedSprite((int)variationSheet|textButton.variation, _width, _height, borderWidth, borderHeight, false);
		textButton.AddChild(textButton.normalSprite);
		textButton.normalSprite.transform.localPosition = new Vector3(0f, 0f, 0f);
		textButton.normalSprite.Visible = false;
		
		textButton.mouseOverSprite = SpriteLoader.GetSpriteLoader().CreateBorderedSprite((int)variationSheet|(textButton.variation+3), _width, _height, borderWidth, borderHeight, false);
		textButton.AddChild(textButton.mouseOverSprite);
		textButton.mouseOverSprite.transform.localPosition = new Vector3(-0.1f, 0.1f, 0.2f);
		textButton.mouseOverSprite.Visible = false;
		
		textButton.clickedSprite = SpriteLoader.GetSpriteLoader().CreateBorderedSprite((int)variationSheet|(textButton.variation+6), _width, _height, borderWidth, borderHeight, false);
		textButton.AddChild(textButton.clickedSprite);
		textButton.clickedSprite.transform.localPosition = new Vector3(0f, 0f, 0.2f);
		textButton.clickedSprite.Visible = false;

        textButton.disabledSprite = SpriteLoader.GetSpriteLoader().CreateBorderedSprite((int)variationSheet | (textButton.variation + 9), _width, _height, borderWidth, borderHeight, false);
        textButton.AddChild(textButton.disabledSprite);
        textButton.disabledSprite.transform.localPosition = new Vector3(0f, 0f, 0.2f);
        textButton.disabledSprite.Visible = false;
		
		// The underline stays visible, offset down and right at z 0.01, just behind the normal
		// sprite at z 0.
		SpriteBase underlineSprite = SpriteLoader.GetSpriteLoader().CreateBorderedSprite((int)variationSheet|(textButton.variation+12), _width, _height, borderWidth, borderHeight, false);
		textButton.AddChild(underlineSprite);
		underlineSprite.transform.localPosition = new Vector3(0.1f, -0.1f, 0.01f);
		underlineSprite.Visible = true;
		
		textButton.currentSprite = textButton.normalSprite;
		
		ButtonAttach buttonAttachment = textButton.gameObject.GetComponent<ButtonAttach>();
		textButton.buttonAttachment = buttonAttachment;
		
		BoxCollider buttonCollider = textButton.GetComponent<BoxCollider>();
		// The box is as large as the normal sprite's bounds, and its centre moves by half that
		// size, so it covers the sprite when the sprite extends from the button's origin.
		buttonCollider.size = textButton.currentSprite.renderer.bounds.extents * 2;
		buttonCollider.center += textButton.currentSprite.renderer.bounds.extents;
		
		buttonAttachment.Button = textButton;
		
		textButton.textMesh = TextMeshBase.CreateNew(_fontPath);
		textButton.AddChild(textButton.textMesh);
		textButton.textMesh.DefaultColor = TextManager.DefaultTextColour;
		textButton.Text = _text;
		textButton.width = _width;
		textButton.height = _height;
		
		// The Text setter above positioned the text before width and height were set, so it is run
		// again here.
		textButton.PositionText(); //sets the x,y position of the text
		
		textButton.ButtonEnabled = true;
		
		return textButton;
	}
	
	public virtual void PositionText()
	{
		Vector3 pos = new Vector3(0f, 0f, 0f);
		if (shifted)
		{
			pos = shiftVector;
		}
		
		// Centres the text. x = (width - textWidth)/2 and y = height/2 + textHeight/2, so a height of
		// 2 and a text height of 0.5 give y = 1.25. The shiftVector of (-0.05, 0.05) is added
		// while shifted.
		textMesh.transform.localPosition = new Vector3((width / 2f) - (textMesh.Width / 2f), height - ((height / 2f) - (textMesh.Height / 2f)), -0.1f) + pos;
			
		textMesh.NormalisePosition();
	}
	
	public override void MouseDown ()
	{
		// Pressing drops the shift so the clicked sprite sits at the origin; hovering and
		// releasing set it again.
		shifted = false;
		base.MouseDown();
	}
	
	public override void MouseOver ()
	{
		shifted = true;
		base.MouseOver ();
	}
	
	public override void MouseUp ()
	{
		shifted = true;
		base.MouseUp ();
	}
	
	public override void LookEnabled ()
	{
		shifted = false;
		textMesh.DefaultColor = TextManager.DefaultTextColour;
		
		base.LookEnabled ();
	}

    public override void LookDisabled()
    {
        base.LookDisabled();
        // Disabled text is drawn in a fixed gray; LookEnabled restores the default colour.
        textMesh.DefaultColor = new Color(0.38f, 0.37f, 0.35f);
    }
	
	protected override void SwitchOutSprite (SpriteBase _sprite)
	{
		if (currentSprite != _sprite)
		{
			// The outgoing sprite is hidden and parked at z 0.2, and the incoming one is placed at
			// shiftVector or at the origin. The text is then moved to match.
			currentSprite.Visible = false;
			currentSprite.transform.localPosition = new Vector3(0f, 0f, 0.2f);
			
			currentSprite = _sprite;
			currentSprite.Visible = true;
			
			if (shifted)
			{
				currentSprite.transform.localPosition = shiftVector;
			}
			else
			{
				currentSprite.transform.localPosition = new Vector3(0f, 0f, 0f);
			}
			
			PositionText();
		}
	}
}
