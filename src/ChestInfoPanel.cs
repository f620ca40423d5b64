/*
 * Shows a chest's prompt text and an open button; CreateNew stores the chest and then builds and
 * refreshes the panel, which is removed when a move event occurs. Clicking the button and calling
 * PlayerInteract both raise a ChestOpenEvent for the stored chest.
 */
using UnityEngine;

public class ChestInfoPanel : InfoPanelBase {
	protected TextMeshBase description;
	
	protected ButtonBase openButton;

    protected ChestInteraction chest;

	protected override void SetupDDGameObject() {
		base.SetupDDGameObject();
		RemoveOn = RemoveOnEnum.MoveEvent;
	}

    public static ChestInfoPanel CreateNew(ChestInteraction _chest) {
		GameObject go = new GameObject();
		ChestInfoPanel iPanel = (ChestInfoPanel)go.AddComponent(typeof(ChestInfoPanel));

        // Must be set before PopulatePanel, because the open button's event is given this chest
        // when the button is built.
        iPanel.chest = _chest;
		
		iPanel.PopulatePanel();
		iPanel.RefreshPanel();
		
		return iPanel;
	}

	protected override void PopulatePanel() {	
        PlayerObject player = GameManager.player;
		float edgeMargin = 0.55f;
			
		description = TextMeshBase.CreateNew();
		AddChild(description);
		description.Width = 5.6f;
		description.Text = TextManager.getTextManager().GetText("UI_ChestText");
		description.transform.localPosition = new Vector3(edgeMargin, Height - 4.25f + description.Height / 2f, -1f);
		
		openButton = TextButton.CreateNew(5.6f, 1f, TextManager.getTextManager().GetText("UI_ChestButton"));
        openButton.AddEvent(InputEventType.MouseRelease, typeof(ChestOpenEvent), chest);
        AddChild(openButton);
        openButton.transform.localPosition = new Vector3(0.55f, 0.5f, -1f);
	}

    public override void PlayerInteract() {
        base.PlayerInteract();

        // Raises the same MouseRelease event a click would, so interacting opens the chest only
        // while the button is enabled.
        if (openButton.ButtonEnabled) {
            openButton.FireEvent(InputEventType.MouseRelease);
        }
    }
}
