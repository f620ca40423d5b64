/// <summary>
/// A single shared panel that shows the class buttons during the race and class choice state.
/// CreateNew builds it once, and PopulatePanel fills a fixed pool of off-screen buttons, one per
/// class. SetState then either builds the visible panel or tears it down. When building, it walks
/// the kingdom's buildings, takes pooled buttons in order, groups them into one container per
/// building and gives each button a click event for its class. It disables buttons that the active
/// quest does not allow, then sorts the containers into two columns and sizes the label and
/// background. When tearing down, it hides the panel, detaches the pool, destroys the containers
/// and clears the lists so the next call rebuilds.
/// </summary>
public class ClassChoicePanel : InfoPanelBase
{
	/// <summary>
	/// Pooled buttons currently placed on the panel; SetState treats an empty list as the signal to
	/// rebuild the layout.
	/// </summary>
	private System.Collections.Generic.List<PrepOverlayToggleButton> buttons;

	private TextMeshBase label;

	/// <summary>
	/// Keyed by building name; a container found here is reused and reset to 1 by 1 rather than
	/// created again.
	/// </summary>
	private System.Collections.Generic.Dictionary<string, DDGameObject> containerList;

	/// <summary>
	/// Holds building names behind a two-digit rank prefix so that Sort orders the containers;
	/// layout strips the prefix with Substring(2).
	/// </summary>
	private System.Collections.Generic.List<string> sortingList;

	/// <summary>
	/// Created once with KingdomObject.NumClasses buttons and indexed in order across all
	/// buildings, so the total number of class types in the buildings must not exceed this count.
	/// </summary>
	private System.Collections.Generic.List<PrepOverlayToggleButton> classButtons;

	private System.Collections.Generic.List<UnityEngine.GameObject> buildingContainers;

	private static ClassChoicePanel myPanel;

	public System.Collections.Generic.List<PrepOverlayToggleButton> Buttons
	{
		get
		{
			return this.buttons;
		}
	}

	public ClassChoicePanel()
	{
	}

	public static ClassChoicePanel CreateNew()
	{
		// Only the first call creates the GameObject and populates the pool; every call refreshes
		// and returns the same instance.
		if (myPanel == null)
		{
			UnityEngine.GameObject gameObject = new UnityEngine.GameObject("ClassChoicePanel");
			myPanel = (ClassChoicePanel)gameObject.AddComponent(typeof(ClassChoicePanel));
			myPanel.PopulatePanel();
		}
		myPanel.RefreshPanel();
		return myPanel;
	}

	protected override void PopulatePanel()
	{
		this.buttons = new System.Collections.Generic.List<PrepOverlayToggleButton>();
		this.containerList = new System.Collections.Generic.Dictionary<string, DDGameObject>();
		this.sortingList = new System.Collections.Generic.List<string>();
		this.label = TextMeshBase.CreateNew("fonts/Arial 32");
		this.AddChild(this.label);
		this.label.Text = this.textManager.GetText("ChoicePanelHeader_Class");
		this.classButtons = new System.Collections.Generic.List<PrepOverlayToggleButton>();
		for (int i = 0; i < KingdomObject.NumClasses; i++)
		{
			PrepOverlayToggleButton prepOverlayToggleButton = PrepOverlayToggleButton.CreateNew(PrepType.Class);
			prepOverlayToggleButton.Visible = true;
			prepOverlayToggleButton.OverlayIcon = SpriteLoader.GetSpriteLoader().GetSpriteFromNumber(22528, 1f, 1f, 0f);
			prepOverlayToggleButton.AddEvent(InputEventType.MouseRelease, typeof(CheckRaceClassRestrictionEvent));
			// Pool buttons stay off-screen until SetState assigns them to a building container.
			prepOverlayToggleButton.MoveOffScreen();
			this.classButtons.Add(prepOverlayToggleButton);
		}
	}

	public void SetState(KingdomState _currentState)
	{
		// The panel shows only in RaceClassChoice once the selection is collated; any other state
		// runs the teardown branch.
		if (_currentState == KingdomState.RaceClassChoice && KingdomManager.kingdom.RaceClassSelectionCollated)
		{
			PlayerRace playerRace;
			// Falls back to a human race when no race is chosen or the chosen race is restricted;
			// otherwise it invokes the race type's constructor that takes one bool.
			if (InfoCarrier.GetInfoCarrier().RaceChoice == null || KingdomManager.kingdom.RestrictedRaceClassList.Contains(InfoCarrier.GetInfoCarrier().RaceChoice))
			{
				playerRace = new RaceHuman(false);
			}
			else
			{
				playerRace = (PlayerRace)InfoCarrier.GetInfoCarrier().RaceChoice.GetConstructor(new System.Type[]
				{
					typeof(bool)
				}).Invoke(new object[]
				{
					false
				});
			}

			this.Visible = true;
			// The rebuild runs only when no buttons are in use, which is on the first show or
			// after a teardown; later calls skip straight to the layout below.
			if (this.buttons.Count == 0)
			{
				for (int i = 0; i < this.classButtons.Count; i++)
				{
					this.classButtons[i].MoveOffScreen();
					this.classButtons[i].RemoveFromParent();
				}
				this.sortingList.Clear();
				System.Type questDungeon = null;
				// With an active quest, the first viable dungeon, if any, decides which classes
				// the quest allows further down.
				if (InfoCarrier.GetInfoCarrier().ActiveQuest != null)
				{
					System.Collections.Generic.List<System.Type> viableDungeons = KingdomManager.questManager.GetViableDungeons(InfoCarrier.GetInfoCarrier().ActiveQuest);
					if (viableDungeons.Count > 0)
					{
						questDungeon = viableDungeons[0];
					}
				}
				int classButtonIndex = 0;
				foreach (BuildingBase buildingBase in KingdomManager.kingdom.Buildings)
				{
					int buttonInGroup = 0;
					if (buildingBase.ClassTypes.Count > 0)
					{
						// The first matching word wins, so a name containing "Adventurers" gets
						// "01" even if it also contains "Thief"; names matching none get "06" and
						// sort last.
						string sortKey = buildingBase.Name;
						if (sortKey.Contains("Adventurers"))
						{
							sortKey = "01" + sortKey;
						}
						else
						{
							if (sortKey.Contains("Thief"))
							{
								sortKey = "02" + sortKey;
							}
							else if (sortKey.Contains("Wizards"))
							{
								sortKey = "03" + sortKey;
							}
							else if (sortKey.Contains("Church"))
							{
								sortKey = "04" + sortKey;
							}
							else if (sortKey.Contains("Explorer"))
							{
								sortKey = "05" + sortKey;
							}
							else
							{
								sortKey = "06" + sortKey;
							}
						}
						this.sortingList.Add(sortKey);
						DDGameObject container;
						// A reused container is shrunk back to 1 by 1 so that the growth checks
						// below measure only this pass's buttons.
						if (!this.containerList.ContainsKey(buildingBase.Name))
						{
							container = DDGameObject.CreateNew(1f, 1f);
							container.name = "Building Container";
							this.AddChild(container);
							this.containerList.Add(buildingBase.Name, container);
						}
						else
						{
							container = this.containerList[buildingBase.Name];
							container.Width = 1f;
							container.Height = 1f;
						}
						foreach (System.Type classType in buildingBase.ClassTypes)
						{
							PlayerClass playerClass = (PlayerClass)InstanceBuilder.Build(classType);
							PrepOverlayToggleButton prepOverlayToggleButton = this.classButtons[classButtonIndex];
							prepOverlayToggleButton.ButtonEnabled = true;
							// The pool index advances across every building, while buttonInGroup
							// restarts at zero for each container.
							classButtonIndex++;
							prepOverlayToggleButton.ToolTip = "!#a#!" + playerClass.Name + "\n\n!#w#!" + playerClass.Description;
							prepOverlayToggleButton.raceClassType = playerClass.GetType();
							container.AddChild(prepOverlayToggleButton);
							// Buttons sit side by side with 0.5 gaps; with Width 3, they land at x
							// = 0.5, 4 and 7.5.
							prepOverlayToggleButton.transform.localPosition = new UnityEngine.Vector3(0.5f + buttonInGroup * (prepOverlayToggleButton.Width + 0.5f), 0.5f, -0.5f);
							buttonInGroup++;
							// The container widens to the last button's right edge plus a 0.5
							// margin, and grows taller to fit the button.
							if (prepOverlayToggleButton.transform.localPosition.x + prepOverlayToggleButton.Width + 0.5f > container.Width)
							{
								container.Width = prepOverlayToggleButton.transform.localPosition.x + prepOverlayToggleButton.Width + 0.5f;
							}
							if (prepOverlayToggleButton.transform.localPosition.y + prepOverlayToggleButton.Height > container.Height)
							{
								container.Height = prepOverlayToggleButton.transform.localPosition.y + prepOverlayToggleButton.Height;
							}
							this.buttons.Add(prepOverlayToggleButton);
							KingdomManager.kingdom.ClassGroup.AddButton(prepOverlayToggleButton);
							// The old click handler is removed before the new one is added, so a
							// reused button does not keep its previous class's event.
							prepOverlayToggleButton.RemoveEvent(InputEventType.MouseRelease, typeof(ClassChoiceEvent));
							prepOverlayToggleButton.AddEvent(InputEventType.MouseRelease, typeof(ClassChoiceEvent), classType, playerClass.Name);
							// An empty viable-class list, or an empty quest classList, restricts
							// nothing; otherwise any class missing from the list is disabled.
							if (InfoCarrier.GetInfoCarrier().ActiveQuest != null)
							{
								if (questDungeon != null)
								{
									System.Collections.Generic.List<System.Type> viableClasses = KingdomManager.questManager.GetViableClasses(InfoCarrier.GetInfoCarrier().ActiveQuest, questDungeon);
									if (viableClasses.Count > 0 && !viableClasses.Contains(prepOverlayToggleButton.raceClassType))
									{
										prepOverlayToggleButton.ButtonEnabled = false;
									}
								}
								else if (InfoCarrier.GetInfoCarrier().ActiveQuest.classList.Count > 0 && !InfoCarrier.GetInfoCarrier().ActiveQuest.classList.Contains(prepOverlayToggleButton.raceClassType))
								{
									prepOverlayToggleButton.ButtonEnabled = false;
								}
							}
						}
					}
				}
			}
			int column = 0;
			int row = 0;
			float columnWidth = 18f;
			// Containers go in two 9-wide columns when there is more than one, or a single
			// container is centred in 18.
			if (this.containerList.Count > 1)
			{
				columnWidth = 9f;
			}
			this.sortingList.Sort();
			foreach (string sortKey in this.sortingList)
			{
				if (this.containerList.ContainsKey(sortKey.Substring(2)))
				{
					DDGameObject container = this.containerList[sortKey.Substring(2)];
					// This centres each container in its column: column 1 with width 9 and a
					// container 4 wide gives x = 9 + 4.5 - 2 = 11.5. Rows step downward by each
					// container's own height.
					container.transform.localPosition = new UnityEngine.Vector3(column * columnWidth + columnWidth / 2f - container.Width / 2f, row * -container.Height, 0f);
					column++;
					if (column >= 2)
					{
						row++;
						column = 0;
					}
				}
			}
			// lowestY becomes the most negative row position; subtracting it moves the bottom row
			// to y 0 and leaves the others above it.
			float lowestY = 0f;
			foreach (DDGameObject container in this.containerList.Values)
			{
				if (container.transform.localPosition.y < lowestY)
				{
					lowestY = container.transform.localPosition.y;
				}
			}
			foreach (DDGameObject container in this.containerList.Values)
			{
				container.transform.localPosition = new UnityEngine.Vector3(container.transform.localPosition.x, container.transform.localPosition.y - lowestY, container.transform.localPosition.z);
			}
			foreach (PrepOverlayToggleButton classButton in this.buttons)
			{
				// A fresh class instance supplies the sprite, and only the button whose type
				// matches the carried ClassChoice is toggled on.
				PlayerClass playerClass = (PlayerClass)InstanceBuilder.Build(classButton.raceClassType);
				classButton.OverlayIcon.ChangeSpriteTo(playerClass.SpriteNumber, 0f);
				classButton.ToggledOn = false;
				if (classButton.raceClassType == InfoCarrier.GetInfoCarrier().ClassChoice)
				{
					classButton.ToggledOn = true;
				}
				classButton.MouseOut();
			}
			if (this.buttons.Count > 0)
			{
				// The label sits above the top row, and the 18-wide background reaches 0.5 above
				// the label.
				this.label.transform.localPosition = new UnityEngine.Vector3(0.5f, -lowestY + this.label.Height + 2.5f, -0.5f);
				this.SetBackground(3, "textures/UI/panels/basePanel", new UnityEngine.Vector4(0f, 0f, 32f, 32f), 18f, this.label.transform.localPosition.y + 0.5f);
				SpriteBase spriteBase = this.backGround as SpriteBase;
				if (spriteBase != null)
				{
					spriteBase.SetColor(new UnityEngine.Color(1f, 1f, 1f, 0.5f), 0f);
				}
			}
		}
		else
		{
			this.Visible = false;
			for (int j = 0; j < this.classButtons.Count; j++)
			{
				this.classButtons[j].MoveOffScreen();
				this.classButtons[j].RemoveFromParent();
			}
			foreach (DDGameObject ddgameObject5 in this.containerList.Values)
			{
				// The pooled buttons were detached above, so only the containers are destroyed
				// here and the pool is kept for the next rebuild.
				ddgameObject5.Destroy();
			}
			this.containerList.Clear();
			this.buttons.Clear();
		}
	}
}
