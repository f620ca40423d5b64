/*
 * Routes slider input to the slider. Both press and drag events select the slider or release it,
 * and change events move it by the given amount.
 */
using UnityEngine;

public class SlideSelectorHandler : GameEventHandler
{
	public SlideSelectorHandler() : base(1)
	{
		typeList.Add(typeof(SlideScrollEvent));
		typeList.Add(typeof(SlideChangeEvent));
		typeList.Add(typeof(DragSliderEvent));
	}
	
	public virtual void ProcessGameEvent(DragSliderEvent _event)
	{
		// A drag event that is false releases the slider.
		if(_event.dragging)
		{
			_event.slider.ClickSlider();
		}
		else
		{
			_event.slider.ReleaseSlider();
		}
	}
	
	public virtual void ProcessGameEvent(SlideScrollEvent _event)
	{
		if(_event.clickDown)
		{
			_event.parent.ClickSlider();
		}
		else
		{
			_event.parent.ReleaseSlider();
		}
	}
	
	public virtual void ProcessGameEvent(SlideChangeEvent _event)
	{
		// The change is passed as a relative amount for the slider to apply.
		_event.parent.MoveSlider(_event.change);
	}
}
