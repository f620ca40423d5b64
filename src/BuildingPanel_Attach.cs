/*
 * Forwards mouse events on this object to the sub panel held in Panel, so Panel must be set before
 * any mouse event arrives. Hover and drag pass straight through, and a press counts as a click
 * unless it comes within 0.5 seconds of the last click.
 */
using UnityEngine;

public class BuildingPanel_Attach : MonoBehaviour
{
    BuildingSubPanel_Base panel;
    bool buttonExited;
    float timer;

    public BuildingSubPanel_Base Panel { get { return panel; } set { panel = value; } }

    void Awake()
    {
        buttonExited = false;
    }

    void Update()
    {
        if (timer < 1f)
            timer += Time.deltaTime;
    }

    void OnMouseDoubleDown()
    {

    }

    void OnMouseDown()
    {
        // timer stops counting at 1. A click resets it to 0, and a fast second press sets it to 1,
        // so a third press is a plain click again.
        if (timer < 0.5f)
        {
            OnMouseDoubleDown();

            timer = 1f;
        }
        else
        {
            panel.OnMouseClick();

            timer = 0f;
        }

    }

    void OnMouseEnter()
    {
        buttonExited = false;
        panel.OnMouseOver();
    }

    void OnMouseExit()
    {
        buttonExited = true;
    }

    void OnMouseUp()
    {
        buttonExited = false;
    }

    void OnMouseDrag()
    {
        panel.OnMouseDrag();
    }
}
