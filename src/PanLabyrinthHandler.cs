/*
 * On a MarwoodEvent, shows the actor's boss speech in a bubble at the actor's cell and records the
 * actor's level in myGrid.
 */
using UnityEngine;

public class PanLabyrinthHandler : GameEventHandler
{
    private GridLevel myGrid;
    //************************
    //Con
    public PanLabyrinthHandler() : base(HandlerManager.Layer.Game)
    {
        typeList.Add(typeof(MarwoodEvent));
    }
    //************************
    //Process
    public virtual void ProcessGameEvent(MarwoodEvent _event)
    {
        myGrid = _event.actor.ParentLevel;
        string bossSpeechText = string.Empty;
        bossSpeechText = TextManager.getTextManager().GetText("EnemyBossSpeech_Marwood");
        SpriteBase bossPortrait = _event.actor.GetPortrait(2.0f, 2.0f);
        // Adding 0.5f to the grid indices targets the cell centre, offset by the current grid's
        // world position; an actor at (2, 3) on a grid at the origin gives (2.5, 3.5).
        Vector2 bossPosition = new Vector2(_event.actor.GridPosX + 0.5f + GameManager.gridManager.CurrentGrid.transform.position.x, _event.actor.GridPosY + 0.5f + GameManager.gridManager.CurrentGrid.transform.position.y);
        SpeechBubblePanel panel = SpeechBubblePanel.CreateNew(bossSpeechText, bossPortrait, ImageAlign.left, bossPosition, SpeechBubbleAlign.none, SpeechBubbleType.speech);
        EventManager.AddEvent(new UIRegisterPopupPanelEvent(panel, 0.3f));
    }
    //************************
}
