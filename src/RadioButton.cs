/*
 * One selectable option in a RadioGroup, made of a label, a state icon and a box collider. It
 * keeps no selection flag of its own: IsSelected compares its id with the group's selected index.
 * The group's ChangeSelection therefore decides which icon each button shows after a release.
 */
using UnityEngine;

public class RadioButton : ButtonBase
{
	private TextMeshBase nameText;
	private SpriteBase iconSprite;
	private RadioGroup group;
	private int myId;
	
	public RadioButton()
	{
		
	}
	
	public bool IsSelected
	{
		get
		{
			return group.SelectedOption == myId;
		}
	}
	
	public static RadioButton CreateNew(string optionName, float _width, RadioGroup _group, int _myId)
	{
		GameObject gObj = new GameObject("RadioButton");
		RadioButton rbTemp = gObj.AddComponent<RadioButton>();
		
		// Width and Height must be set before Setup, which sizes the collider from them. The label
		// text can only be assigned after Setup has created it.
		rbTemp.group = _group;
		rbTemp.Width = _width;
		rbTemp.Height = 0.8f;
		rbTemp.myId = _myId;
		rbTemp.Setup();
		rbTemp.nameText.Text = optionName;
		
		return rbTemp;
	}
	
	private void Setup()
	{
		nameText = TextMeshBase.CreateNew("fonts/DDcalli_18", TextManager.DefaultTextColour);
		AddChild(nameText);
		nameText.LocalPosition = new Vector3(1f, 0.15f);
		
		BoxCollider col = gameObject.AddComponent<BoxCollider>();
		col.size = new Vector3(Width, Height);
		col.center = new Vector3(HalfWidth - 0.2f, -0.3f);
		
		iconSprite = SpriteLoader.GetSpriteLoader().CreateSprite("textures/CodexAtlas", 722, 319, 30, 30);
		AddChild(iconSprite);
		iconSprite.LocalPosition = new Vector3(0f, -0.6f);
		
		gameObject.AddComponent<ButtonAttach>().Button = this;
	}
	
	public void LookSelected(bool _mouseover)
	{
		// Four icon rects cover the selected and deselected states, each with and without the
		// mouse over it. The two Look methods only swap the UVs.
		if(_mouseover)
		{
			iconSprite.SetUVs(new Vector4(722f, 412f, 752f, 442f));
		}
		else
		{
			iconSprite.SetUVs(new Vector4(722f, 381f, 752f, 411f));
		}
	}
	
	public void LookDeselected(bool _mouseover)
	{
		if(_mouseover)
		{
			iconSprite.SetUVs(new Vector4(722f, 350f, 752f, 380f));
		}
		else
		{
			iconSprite.SetUVs(new Vector4(722f, 319f, 752f, 349f));
		}
	}
	
	public override void FireEvent(InputEventType _inputEvent)
	{
		switch(_inputEvent)
		{
		case InputEventType.MouseRelease:
			// The group redraws the old and new choices, and then the label is given the same
			// colour that MouseOver uses.
			group.ChangeSelection(myId);
			nameText.DefaultColor = new Color32(161, 90, 21, 255);
			break;
		}
	}
	
	public override void MouseOver()
	{
		if(IsSelected)
		{
			LookSelected(true);
		}
		else
		{
			LookDeselected(true);
		}
		nameText.DefaultColor = new Color32(161, 90, 21, 255);
	}
	
	public override void MouseOut()
	{
		if(IsSelected)
		{
			LookSelected(false);
		}
		else
		{
			LookDeselected(false);
		}
		nameText.DefaultColor = TextManager.DefaultTextColour;
	}
	
	public override void MouseDown()
	{
		nameText.DefaultColor = Color.white;
	}
	
	public override void MouseUp()
	{
		nameText.DefaultColor = TextManager.DefaultTextColour;
	}
	
	public override void MouseDragRelease(ButtonBase _buttonClicked)
	{

	}
	
	public override void LookDisabled()
	{
		
	}
	
	public override void LookEnabled()
	{
		
	}
}
