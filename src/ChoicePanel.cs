/*
 * Shows a popup message beside an image, with a row of caller-supplied buttons that each also
 * close the panel. CreateNew stores the inputs, then PopulatePanel attaches the children and
 * RefreshPanel sizes the paper background, places the children and centres the panel. Only after
 * that is it registered as a popup panel. The panel is never removed on its own.
 */
using System.Collections.Generic;
using UnityEngine;

public class ChoicePanel : InfoPanelBase {
	public TextMeshBase msgText;
	public List<ButtonBase> buttons;
	public SpriteBase image;
	public ImageAlign alignment;
	
	protected float edgeMargin = 0.55f;
	
	protected bool keepSmall;
    public string message;
	
	protected override void SetupDDGameObject() {
		base.SetupDDGameObject();
		RemoveOn = RemoveOnEnum.Never;
	}
	
	public static ChoicePanel CreateNew(string _message, List<ButtonBase> _buttons, SpriteBase _image, ImageAlign _alignment, bool _keepSmall = true) {
		GameObject go = new GameObject("Choice Panel");
		ChoicePanel choicePanel = (ChoicePanel)go.AddComponent(typeof(ChoicePanel));
		
		choicePanel.message = _message;
		choicePanel.buttons = _buttons;
		choicePanel.image = _image;
		choicePanel.alignment = _alignment;
		choicePanel.keepSmall = _keepSmall;
		
		choicePanel.PopulatePanel();
		choicePanel.RefreshPanel();
		choicePanel.Visible = true;
		
		EventManager.AddEvent(new UIRegisterPopupPanelEvent(choicePanel, 0.3f) );
		
		return choicePanel;
	}
	
	protected override void PopulatePanel() {
		msgText = TextMeshBase.CreateNew();
        TextDefaultColor = Color.black;
        msgText.DefaultColor = TextDefaultColor;
		AddChild(msgText);
		msgText.transform.localPosition = new Vector3(edgeMargin,0.45f,-2f);

		foreach (ButtonBase button in buttons) {
			AddChild(button);
			// Added alongside any events the caller already gave the button, so every choice also
			// closes the panel.
			button.AddEvent(InputEventType.MouseRelease, typeof(UIClosePanelEvent), this);
		}
		
		AddChild(image);
	}
	
	public override void RefreshPanel() {
		base.RefreshPanel();
		
		if (keepSmall) {
            msgText.Width = 13f;
        }
        else {
            msgText.Width = 20f;
        }
		
        msgText.Text = message;



        Vector3 _msgSize = new Vector3(msgText.Width, msgText.Height, 0);
        float backgroundWidth = edgeMargin;

		// Example: a 2-wide image with keepSmall (text width 13) gives 2 + 13 + 3 × 0.55 = 16.65.
		float width = (image.Width + _msgSize.x + edgeMargin * 3);
        float height = (Mathf.Max(_msgSize.y, image.Height) + edgeMargin*2);

		if (buttons.Count > 0) {
			height += 1.5f;
		}

		// Counts extra 1.5-high button rows. When the running width passes the panel width, a new
		// row starts, holding this button plus two margins.
		foreach (ButtonBase button in buttons) {
			backgroundWidth += edgeMargin + button.Width;
			
			if (backgroundWidth > width) {
				height += 1.5f;
				backgroundWidth = edgeMargin + edgeMargin + button.Width;
			}
		}
		
		SpriteBase background = SpriteLoader.GetSpriteLoader().CreateSmallPaperSprite(width, height);
		SetBackground(background);
		
		background.NormalisePosition();
		
		// With any other alignment neither branch runs, and the text keeps the place PopulatePanel
		// gave it.
		if (alignment == ImageAlign.left) {
            image.transform.localPosition = new Vector3(edgeMargin, Height - edgeMargin - image.Height, -1);
            // The text's y is the image's y plus the image's height, which lines the message up
            // with the image's top.
            msgText.transform.localPosition = image.transform.localPosition + new Vector3(image.Width + edgeMargin, image.Height, -1);
        }
        if (alignment == ImageAlign.right) {
            msgText.transform.localPosition = new Vector3(edgeMargin, Height - edgeMargin, -1);
            image.transform.localPosition = new Vector3(Width - image.Width - edgeMargin, Height - edgeMargin - image.Height, -1);
        }
		
		// Centres the panel on (10, 10), or on (13.5, 10) for the wide layout, by taking off half
		// the width and height.
		if (keepSmall) {
            transform.position = new Vector3( 10-(width/2),10-(height/2),-10);
        }
        else
        {
            transform.position = new Vector3( 13.5f-(width/2),10-(height/2),-10);
        }
		
		Vector3 _groupPos = new Vector3(Width, edgeMargin, -1);
		
		// Buttons are laid right to left from the panel's right edge. When one would pass x = 0,
		// it starts a new row 1.5 higher, back at the right edge.
		foreach (ButtonBase _button in buttons) {
			_groupPos -= new Vector3(_button.Width + edgeMargin, 0, 0);
			
			if (_groupPos.x < 0) {
				_groupPos = new Vector3(Width - _button.Width - edgeMargin, _groupPos.y + 1.5f , -1);
			}
			_button.transform.localPosition = _groupPos;
		}
		
		image.NormalisePosition();
	}
}
