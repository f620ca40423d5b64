using UnityEngine;

/// <summary>
/// A button class for column sorting buttons that can be toggled on or off 
/// </summary>
public class ColumnSortButton : ButtonBase {

	protected SpriteBase iconSprite;
	protected int normalSpriteNumber;
	protected int toggledSpriteNumber;
	
	//Toggle switch
	protected bool isToggled = false;
	/// <summary>
	/// Border sizes passed to CreateBorderedSprite. CreateNew sets them to match the chosen sheet,
	/// and ToggledOn reuses them.
	/// </summary>
	private int myEdgeX = 0;
	private int myEdgeY = 0;

	/// <summary>
	/// Set whether the button is toggled or not
	/// </summary>
	public bool ToggledOn {
		get { return isToggled; }
		set {
			// Only an actual change rebuilds the normal sprite. It uses frame 6 of the sheet (the
			// same frame as the clicked sprite) when on and frame 0 when off. The rebuilt sprite
			// becomes current whatever the hover state.
			if (isToggled != value) {
				normalSprite.Destroy();
				normalSprite = SpriteLoader.GetSpriteLoader().CreateBorderedSprite(value ? toggledSpriteNumber : normalSpriteNumber, width, height, myEdgeX, myEdgeY, false);
				AddChild(normalSprite);
				normalSprite.transform.localPosition = new Vector3(0, 0, 0);
				currentSprite = normalSprite;
			}
			isToggled = value;
		}
	}
	
	/// <summary>
	/// Create a new ColumnSortButton
	/// </summary>
	/// <param name="_width">The width of the button</param>
	/// <param name="_height">The height of the button</param>
	/// <param name="_spriteNumber">The number of the icon to use</param>
	/// <param name="_spriteWidth">The width of the icon</param>
	/// <param name="_spriteHeight">The height of the icon</param>
	public static ColumnSortButton CreateNew(float _width, float _height, int _spriteNumber, float _spriteWidth, float _spriteHeight) {
		GameObject go = new GameObject("Column Sort Button");
		ColumnSortButton button = go.AddComponent<ColumnSortButton>();
		
		button.normalTexture = "textures/UI/buttons/buttonFrame";
		button.mouseOverTexture = "textures/UI/buttons/buttonFrameHover";
		button.clickedTexture = "textures/UI/buttons/buttonFrameClicked";
		button.disabledTexture = "textures/UI/buttons/buttonFrameDisabled";
		
		button.width = _width;
		button.height = _height;
		
		SpriteSheets _spriteSheet = SpriteSheets.PaperButtonSmallSheet;
		button.myEdgeX = 16;
		button.myEdgeY = 11;
		// Buttons at least this large use the full sheet with doubled borders. Example: 8 × 2.2
		// gets PaperButtonSheet with 32/22 borders, while 8 × 2 stays on the small sheet with
		// 16/11.
		if (_width >= 7.9333334f && _height >= 2.2f) {
			_spriteSheet = SpriteSheets.PaperButtonSheet;
			button.myEdgeX = 32;
			button.myEdgeY = 22;
		}
		
		button.normalSpriteNumber = (int)_spriteSheet | 0;
		button.toggledSpriteNumber = (int)_spriteSheet | 6;
		
		//Normal sprite
		button.normalSprite = SpriteLoader.GetSpriteLoader().CreateBorderedSprite((int)_spriteSheet | 0, _width, _height, button.myEdgeX, button.myEdgeY, false);
		button.AddChild(button.normalSprite);
		button.normalSprite.transform.localPosition = new Vector3(0, 0, 0);
		button.normalSprite.Visible = false;
		
		//Mouse over sprite
		button.mouseOverSprite = SpriteLoader.GetSpriteLoader().CreateBorderedSprite((int)_spriteSheet | 3, _width, _height, button.myEdgeX, button.myEdgeY, false);
		button.AddChild(button.mouseOverSprite);
		button.mouseOverSprite.transform.localPosition = new Vector3(-0.1f, 0.1f, 0.2f);
		
		//Clicked sprite
		button.clickedSprite = SpriteLoader.GetSpriteLoader().CreateBorderedSprite((int)_spriteSheet | 6, _width, _height, button.myEdgeX, button.myEdgeY, false);	
		button.AddChild(button.clickedSprite);
		button.clickedSprite.transform.localPosition = new Vector3(0, 0, 0.2f);
		button.clickedSprite.Visible = false;
		
		//Disabled sprite
		button.disabledSprite = SpriteLoader.GetSpriteLoader().CreateBorderedSprite((int)_spriteSheet | 9, _width, _height, button.myEdgeX, button.myEdgeY, false);
		button.AddChild(button.disabledSprite);
		button.disabledSprite.transform.localPosition = new Vector3(0, 0, 0.2f);
		button.disabledSprite.Visible = false;
		
		//MouseDown sprite
		SpriteBase _mouseDownSprite = SpriteLoader.GetSpriteLoader().CreateBorderedSprite((int)_spriteSheet | 12, _width, _height, button.myEdgeX, button.myEdgeY, false);
		// No state field holds this sprite, so state switches and the Visible override never hide
		// it.
		button.AddChild(_mouseDownSprite);
		_mouseDownSprite.transform.localPosition = new Vector3(0.1f, -0.1f, 0.2f);
		_mouseDownSprite.Visible = true;
		
		
		//Make sure current sprite is normal sprite
		button.currentSprite = button.normalSprite;
		
		//Make sure sprite order is correct
		button.iconSprite = SpriteLoader.GetSpriteLoader().GetSpriteFromNumber(_spriteNumber, _spriteWidth, _spriteHeight);
		button.AddChild(button.iconSprite);
		// Centres the icon on the button: with an 8-wide button and a 2-wide icon, x = 4 − 1 = 3.
		// z -0.1 keeps it in front of the frame sprites.
		button.iconSprite.LocalPosition = new Vector3(button.HalfWidth - button.iconSprite.HalfWidth, button.HalfHeight - button.iconSprite.HalfHeight, -0.1f);

		// The hit area is the hover sprite's collider, not the button's own object.
		ButtonAttach _attach = (ButtonAttach)button.mouseOverSprite.gameObject.AddComponent(typeof(ButtonAttach));
		button.mouseOverSprite.gameObject.AddComponent(typeof(BoxCollider));
		_attach.Button = button;
		button.mouseOverSprite.Visible = false;
		button.ButtonEnabled = true;

		return button;
	}
}
