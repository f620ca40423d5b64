/*
 * Two paper info panels for leaving a dungeon. One is shown on death and has a single exit button;
 * the other is for the stairs exit, and its portrait is built from the current tileset's stair
 * tiles. Both forward PlayerInteract to their button's release event, so an interaction acts like
 * a click. The exit panel is kept as one static instance: both CreateNew overloads reuse it, and
 * its Destroy only moves it off-screen, so the instance survives. Its RefreshPanel rebuilds the
 * portrait only when the tileset name has changed, and it swaps the button text after a victory.
 */
using System.Runtime.Serialization.Formatters;
using System.Runtime.Serialization.Formatters.Binary;

using UnityEngine;

public class DeathPanel : InfoPanelBase
{		
	public TextMeshBase exitText;
	public TextMeshBase itemName;
	public SpriteBase itemPortrait;
	
	public ButtonBase pickButton;

	public DungeonExitInteraction exit;

	protected override void SetupDDGameObject()
	{
		base.SetupDDGameObject();
		// Never removed automatically, unlike the exit panel, whose RemoveOn is set to MoveEvent.
		RemoveOn = RemoveOnEnum.Never;
	}
	
	public static DeathPanel CreateNew()
	{
		// Built from a preloaded prefab rather than a new GameObject, then filled in by code.
		DeathPanel panel = (GameObject.Instantiate(
			SingletonBehaviour<ResourcePreloader>.instance.DeathPanelPrefab) as GameObject).GetComponent<DeathPanel>();

		panel.PopulatePanel ();
		panel.RefreshPanel();

		return panel;
	}

	protected override void PopulatePanel()
	{
		SpriteBase paperBackdrop = SpriteLoader.GetSpriteLoader().GetSpriteFromNumber(29696, 6.9333334f, 9.6f);
		SetBackground(paperBackdrop);

		exitText = TextMeshBase.CreateNew("fonts/DDCalli_18");
		AddChild(exitText);
		// The width is fixed before the text is set, so the Height read just below is measured at
		// that width.
		exitText.Width = 5f;
		exitText.Text = textManager.GetText("DungeonDeath_Blurb") ;
		exitText.transform.localPosition = new Vector3(1.1f, 2.2f + exitText.Height, -0.2f);

		pickButton = PaperTextButton.CreateNew(5.6f, 1.1f, textManager.GetText("DungeonDeath_Button"), 1);
		pickButton.AddEvent(InputEventType.MouseRelease, typeof(DungeonDeathExitEvent));
		AddChild(pickButton);
		pickButton.transform.localPosition = new Vector3(0.55f, 0.7f ,-0.2f);
	}

	public override void PlayerInteract ()
	{
		base.PlayerInteract ();

		// Fires only while the button is enabled, so an interaction cannot bypass a disabled
		// button.
		if(pickButton.ButtonEnabled) pickButton.FireEvent(InputEventType.MouseRelease);
	}

	public override void RefreshPanel ()
	{
		base.RefreshPanel ();
	}
}

public class DungeonExitPanel : InfoPanelBase
{
	public string tilesetName = string.Empty;
	public TextMeshBase exitText;
	public TextMeshBase itemName;
	public DDGameObject itemPortrait;
	
	public ButtonBase pickButton;

	public PickupBase exit;

	protected override void SetupDDGameObject()
	{
		base.SetupDDGameObject();
		RemoveOn = RemoveOnEnum.MoveEvent;
	}

	/// <summary>
	/// Single shared instance. Both CreateNew overloads create it on first use and return it
	/// afterwards.
	/// </summary>
	private static DungeonExitPanel myPanel;
	
	public static DungeonExitPanel CreateNew()
	{
		if (myPanel == null)
		{
			GameObject panelObject = new GameObject();
			DungeonExitPanel panel = (DungeonExitPanel)panelObject.AddComponent(typeof(DungeonExitPanel));
			panel.name = "DungeonExitPanel";
			
			panel.PopulatePanel();

			myPanel = panel;
		}

		// This overload leaves exit unchanged and parks the panel off-screen without a refresh.
		myPanel.transform.position = new Vector3(-100f, -100f, 0f);
		
		return myPanel;
	}
	
	public static DungeonExitPanel CreateNew(PickupBase _exit)
	{
		if (myPanel == null)
		{
			GameObject panelObject = new GameObject();
			DungeonExitPanel panel = (DungeonExitPanel)panelObject.AddComponent(typeof(DungeonExitPanel));
			panel.name = "DungeonExitPanel";
			
			panel.PopulatePanel();
			
			myPanel = panel;
		}
		
		// exit is assigned before RefreshPanel, which may need its graphic for the portrait.
		myPanel.exit = _exit;
		myPanel.RefreshPanel();

		return myPanel;
	}

	public ButtonBase MainButton
	{
		get {return pickButton;}
	}
	
	protected override void PopulatePanel()
	{
		SpriteBase paperBackdrop = SpriteLoader.GetSpriteLoader().GetSpriteFromNumber(29697, 6.9333334f, 9.6f);
		SetBackground(paperBackdrop);

		spriteNumber = 1;

		// Cached so RefreshPanel can tell when the portrait must be rebuilt for a new tileset.
		tilesetName = GameManager.gridManager.CurrentGrid.Tileset.TileSetName;
		SpriteBase sprite;
		sprite = GameManager.gridManager.CurrentGrid.Tileset.GetCustomTile(CustomTileGraphic.StairsUpBL);
		// The portrait is a 2x2 group of stair tiles, from bottom-left at (0,0) to top-right at
		// (1,1), and each tile is added only if the tileset has it. Without a bottom-left tile,
		// none of the stair tiles are used and a fixed sprite is shown instead.
		if(sprite != null)
		{
			itemPortrait = DDGameObject.CreateNew(2f,2f);
			itemPortrait.AddChild(sprite);
			sprite.transform.localPosition = new Vector3(0, 0, -0.0001f);

			sprite = GameManager.gridManager.CurrentGrid.Tileset.GetCustomTile(CustomTileGraphic.StairsUpBR);
			if(sprite != null)
			{
				itemPortrait.AddChild(sprite);
				sprite.transform.localPosition = new Vector3(1, 0, -0.0001f);
			}

			sprite = GameManager.gridManager.CurrentGrid.Tileset.GetCustomTile(CustomTileGraphic.StairsUpTL);
			if(sprite != null)
			{
				itemPortrait.AddChild(sprite);
				sprite.transform.localPosition = new Vector3(0, 1, -0.0001f);
			}

			sprite = GameManager.gridManager.CurrentGrid.Tileset.GetCustomTile(CustomTileGraphic.StairsUpTR);
			if(sprite != null)
			{
				itemPortrait.AddChild(sprite);
				sprite.transform.localPosition = new Vector3(1, 1, -0.0001f);
			}
		}
		else
		{
			itemPortrait = SpriteLoader.GetSpriteLoader().GetSpriteFromNumber(3083,
                2f, 2f);
		}
		AddChild(itemPortrait);
		Vector3 position1 = new Vector3(2.5666666f, 5.5333333f, -0.5f);
		itemPortrait.transform.localPosition = position1;
		
		
		itemName = TextMeshBase.CreateNew("fonts/DDCalli_32");
		itemName.Text = TextManager.getTextManager().GetText("DungeonExit_Name");
		AddChild(itemName);
		itemName.transform.localPosition = new Vector3(Width / 2f - itemName.Width / 2f, 8 + 2f/3f, -0.2f);
		
		exitText = TextMeshBase.CreateNew("fonts/DDCalli_15");
		AddChild(exitText);
		exitText.Width = 5.6f;
		// Mouse mode and other input modes get different blurb texts.
		if(Controls.MouseMode)
		{
			exitText.Text = "!#0.24,0.12,0#!" + TextManager.getTextManager().GetText("DungeonExit_Blurb");
		}
		else
		{
			exitText.Text = "!#0.24,0.12,0#!" + TextManager.getTextManager().GetText("DungeonExit_Blurb_mobile");
		}
		exitText.transform.localPosition = new Vector3(5f/6f, 6f - 5f/6f, -1f);
		
		pickButton = PaperTextButton.CreateNew(3f, 1.1f, TextManager.getTextManager().GetText("DungeonExit_Button"), 1);
		pickButton.AddEvent(InputEventType.MouseRelease, typeof(DungeonExitEvent));
		AddChild(pickButton);
		pickButton.transform.localPosition = new Vector3(3 +  1f/6, 1f ,-1f);
	}

	public override void PlayerInteract ()
	{
		base.PlayerInteract ();

		if(pickButton.ButtonEnabled) pickButton.FireEvent(InputEventType.MouseRelease);
	}

	public override void RefreshPanel ()
	{
		base.RefreshPanel ();

		// Rebuilds only when the tileset has changed since the portrait was made, and destroys the
		// old portrait first.
		if(tilesetName != GameManager.gridManager.CurrentGrid.Tileset.TileSetName)
		{
			tilesetName = GameManager.gridManager.CurrentGrid.Tileset.TileSetName;
			itemPortrait.Destroy();
			
			SpriteBase sprite;
			sprite = GameManager.gridManager.CurrentGrid.Tileset.GetCustomTile(CustomTileGraphic.StairsUpBL);
			if(sprite != null)
			{
				itemPortrait = DDGameObject.CreateNew(2f,2f);
				itemPortrait.AddChild(sprite);
				sprite.transform.localPosition = new Vector3(0, 0, -0.0001f);
				
				sprite = GameManager.gridManager.CurrentGrid.Tileset.GetCustomTile(CustomTileGraphic.StairsUpBR);
				if(sprite != null)
				{
					itemPortrait.AddChild(sprite);
					sprite.transform.localPosition = new Vector3(1, 0, -0.0001f);
				}
				
				sprite = GameManager.gridManager.CurrentGrid.Tileset.GetCustomTile(CustomTileGraphic.StairsUpTL);
				if(sprite != null)
				{
					itemPortrait.AddChild(sprite);
					sprite.transform.localPosition = new Vector3(0, 1, -0.0001f);
				}
				
				sprite = GameManager.gridManager.CurrentGrid.Tileset.GetCustomTile(CustomTileGraphic.StairsUpTR);
				if(sprite != null)
				{
					itemPortrait.AddChild(sprite);
					sprite.transform.localPosition = new Vector3(1, 1, -0.0001f);
				}
			}
			else
			{
                // Here the fallback is a 2x2 clone of the exit's own graphic, rather than the
                // fixed sprite that PopulatePanel uses.
                itemPortrait = SpriteLoader.GetSpriteLoader().CloneSprite(exit.Graphic,
                    2f, 2f);
			}
			AddChild(itemPortrait);
			Vector3 position1 = new Vector3(2.5666666f, 5.5333333f, -0.5f);
			itemPortrait.transform.localPosition = position1;

		}

		// After a victory, the button shows the winning text.
		ScoreHandler scoreHandler = (ScoreHandler)EventManager.GetHandlerByType(typeof(ScoreHandler));
		if(scoreHandler.scoreData.victory)
		{
			((PaperTextButton)pickButton).Text = TextManager.getTextManager().GetText("DungeonExit_Button_Win");
		}
	}

    public override void Destroy()
    {
        // Only moves the panel off-screen, so myPanel stays set and the next CreateNew reuses it.
        transform.localPosition = new UnityEngine.Vector3(-100f, -100f);
    }
}
