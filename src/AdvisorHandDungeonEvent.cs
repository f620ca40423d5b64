/*
 * Tells an advisor hand where to point in the dungeon and from which side. Every constructor sets
 * storeEvent to false.
 */
using UnityEngine;

public class AdvisorHandDungeonEvent : GameEvent
{
    public Vector3 pointsTo;
    public AdvisorHandAppearanceEnum pointsIn;
    public bool attachToCurrentPanel;
    public AdvisorHandDungeonEvent(Vector3 _pointsTo, AdvisorHandAppearanceEnum _pointsIn, bool _attachToPanel = false)
    {
        pointsTo = _pointsTo;
        pointsIn = _pointsIn;
        attachToCurrentPanel = _attachToPanel;
        storeEvent = false;
    }
    public AdvisorHandDungeonEvent(GridPos _pointsTo, AdvisorHandAppearanceEnum _pointsIn, bool _attachToPanel = false)
    {
        // Shifts each grid coordinate by half a unit, e.g. grid (3, 7) becomes (3.5, 7.5, 0).
        pointsTo = new Vector3(_pointsTo.x + 0.5f, _pointsTo.y + 0.5f, 0.0f);
        pointsIn = _pointsIn;
        attachToCurrentPanel = _attachToPanel;
        storeEvent = false;
    }
    public AdvisorHandDungeonEvent()
    {
        // The default constructor points at (-100, -100, 0) and leaves attachToCurrentPanel false.
        pointsTo = new Vector3(-100.0f, -100.0f);
        pointsIn = AdvisorHandAppearanceEnum.right;
        storeEvent = false;
    }
}
