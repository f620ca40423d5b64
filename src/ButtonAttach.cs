/*
 * Turns Unity mouse callbacks on this object into click, double-click, hover and drag-and-drop
 * calls and events on a ButtonBase. Static fields shared by all instances hold the last pressed
 * button, the button under the pointer and whether a drag is running. Because that state is
 * shared, a press on one object can be paired with a release over another. A drag starts when the
 * pointer leaves the pressed button with the left button held. It ends in Update on release;
 * releases with a Command key held neither click nor end a drag.
 */
using ManagedSteam.SteamTypes;
using UnityEngine;

public class ButtonAttach : MonoBehaviour
{
	private ButtonBase button;
	/// <summary>
	/// Seconds since the last press, growing only until it reaches 1; a press within 0.5 s of the
	/// previous one counts as a double-click.
	/// </summary>
	private float timer = 0;
	private static ButtonBase lastClickedButton;
	private static ButtonBase buttonUnderMouse;
	private static bool dragIsHappening;
	public ButtonBase Button
	{
		get { return button;}
		set { button = value;}
	}
	
	public static bool DragIsHappening
	{
		get
		{
			return dragIsHappening;
		}			

	}
	
	/// <summary>
	/// Ends a drag from outside the input flow: it releases the pressed button and clears the
	/// shared state without firing MouseDragAborted.
	/// </summary>
	public static void ForceEndDragState()
	{
		lastClickedButton.MouseUp();
		buttonUnderMouse = null;
		dragIsHappening = false;
	}
	
	void Update()
	{
		if(timer < 1f)
		{
			timer += Time.deltaTime;			
		}
		// Every instance runs this check on release. For a release over nothing or over the
		// pressed button, the first instance to see it clears dragIsHappening, so later instances
		// skip it. Only the instance whose button is under the pointer performs the drop.
		if(Input.GetMouseButtonUp(0) && !Input.GetKey(KeyCode.LeftCommand) && !Input.GetKey(KeyCode.RightCommand) && dragIsHappening)
		{
			if(buttonUnderMouse==null)
			{
				DoMouseDragAbort();
				dragIsHappening=false;
			}
			else if(buttonUnderMouse==lastClickedButton)
			{
				DoMouseDragAbort();
				dragIsHappening=false;

			}
			else if(buttonUnderMouse==button)
			{
				
				DoMouseDragRelease();
				dragIsHappening = false;
			}
		}
	}
	void OnMouseUpAsButton()
	{
		if(!Input.GetKey(KeyCode.LeftCommand) && !Input.GetKey(KeyCode.RightCommand))
		{		
			DoMouseClick();
		}
	}

	public void OnMouseDown()
	{
		lastClickedButton = button;
		if(timer < 0.5f && button.CanDoubleClick)
		{
			DoMouseDoubleClick();
			// Pushing the timer to 1 stops a third quick press from counting as another
			// double-click.
			timer = 1f;
		}
		else
		{
			// Touch has no hover, so buttons without touch events get a synthetic enter here and a
			// matching exit in OnMouseUp.
			if(Controls.TouchMode && !Button.HasTouchEvents())
			{
				DoMouseEnter();
			}
			DoMouseDown();
			timer = 0f;
		}
	}

	public void OnMouseUp()
	{
		if(Controls.TouchMode && !Button.HasTouchEvents())
		{
			DoMouseExit();
		}
	}

	public void OnMouseEnter()
	{
		buttonUnderMouse = button;
		// && binds tighter than ||, so hover fires in mouse mode, or otherwise only while a drag
		// is running with the button held.
		if(Controls.MouseMode || Input.GetMouseButton(0) && dragIsHappening)
		{
			DoMouseEnter();
		}
	}
	public void OnMouseExit()
	{		
		// Leaving the pressed button with the left button still held is what starts a drag.
		if(lastClickedButton==button && Input.GetMouseButton(0))
		{
			dragIsHappening=true;
		}
		if(buttonUnderMouse==button)
		{
			buttonUnderMouse=null;
		}
		if(Controls.MouseMode || Input.GetMouseButton(0))
		{

			DoMouseExit();
		}
	}
	void OnMouseDrag()
	{
		if(dragIsHappening){
			DoMouseDrag();
		}
	}

	void DoMouseDrag()
	{
		if(button.ButtonEnabled)
		{
			button.FireEvent(InputEventType.MouseDrag);
		}
	}
	
	void DoMouseDragRelease()
	{
		lastClickedButton.MouseUp();
		button.MouseDragRelease(lastClickedButton);
		button.FireEvent(InputEventType.MouseDragRelease);
		// The drop finishes through the abort path, so after the target's drag release the source
		// button also receives MouseDragAborted.
		this.DoMouseDragAbort();
	}	
	void DoMouseDragAbort()
	{
		lastClickedButton.MouseUp();
		lastClickedButton.FireEvent(InputEventType.MouseDragAborted);
	}
	void DoMouseDown()
	{
		if(button.ButtonEnabled)
		{
			button.FireEvent(InputEventType.MouseClick);
			button.FireEvent(InputEventType.TouchDown);
			button.MouseDown();
		}
		else {
			button.LookDisabled();
		}
	}

	public void DoMouseClick()
	{
		if(button.ButtonEnabled)
		{
			button.MouseUp();
			button.FireEvent(InputEventType.MouseRelease);
			button.FireEvent(InputEventType.TouchUp);
	
		}
		else {
			button.LookDisabled();
		}
	}

	void DoMouseDoubleClick()
	{
		if(button.ButtonEnabled)
		{
			button.FireEvent(InputEventType.MouseDoubleClick);
			button.FireEvent(InputEventType.TouchDoubleTap);
			button.MouseDown();
		}
		else {
			button.LookDisabled();
		}
	}

	void DoMouseExit()
	{
		button.FireEvent(InputEventType.MouseOut);
		button.MouseOut();
	}

	void DoMouseEnter()
	{
		button.FireEvent(InputEventType.MouseOver);
		button.MouseOver();
	}
}

public static class InputEventEnumExtensions
{
	public static bool IsTouchEvent(this InputEventType _event)
	{
		return _event == InputEventType.TouchDown || _event == InputEventType.TouchUp || _event == InputEventType.TouchDoubleTap;
	}

}
