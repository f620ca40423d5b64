/*
 * Pairs a slider with whether it is being dragged; storeEvent is left at its base default.
 */
using UnityEngine;

public class DragSliderEvent : GameEvent
{
    public bool dragging;
    public Slider slider;

    public DragSliderEvent(Slider _slider, bool _dragging)
    {
        slider = _slider;
        dragging = _dragging;
    }
}
