/// <summary>
/// Panel for choosing a class, with buttons grouped into one container per building and arranged
/// two per row.
/// </summary>
public class ClassChoicePanel : InfoPanelBase
{
	private System.Collections.Generic.List<PrepOverlayToggleButton> buttons;

	private TextMeshBase label;

	private System.Collections.Generic.Dictionary<string, DDGameObject> containerList;

	private System.Collections.Generic.List<string> sortingList;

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

	/// <summary>
	/// Single shared instance. It is populated once and refreshed on every call.
	/// </summary>
	public static ClassChoicePanel CreateNew()
	{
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
		// Fixed pool of NumClasses buttons made once and reused. The class layout assigns them by
		// a running index, so the total class types across buildings must not exceed NumClasses.
		for (int i = 0; i < KingdomObject.NumClasses; i++)
		{
			PrepOverlayToggleButton prepOverlayToggleButton = PrepOverlayToggleButton.CreateNew(PrepType.Class);
			prepOverlayToggleButton.Visible = true;
			prepOverlayToggleButton.OverlayIcon = SpriteLoader.GetSpriteLoader().GetSpriteFromNumber(22528, 1f, 1f, 0f);
			prepOverlayToggleButton.AddEvent(InputEventType.MouseRelease, typeof(CheckRaceClassRestrictionEvent));
			prepOverlayToggleButton.MoveOffScreen();
			this.classButtons.Add(prepOverlayToggleButton);
		}
	}

	public void SetState(KingdomState _currentState)
	{
		if (_currentState == KingdomState.RaceClassChoice && KingdomManager.kingdom.RaceClassSelectionCollated)
		{
			PlayerRace playerRace;
			// Falls back to RaceHuman when no race is chosen or the chosen one is restricted. The
			// chosen race type needs a public constructor taking one bool.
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
			// Buttons are rebuilt only when the list is empty. The hidden branch clears it, so
			// each entry into RaceClassChoice rebuilds once.
			if (this.buttons.Count == 0)
			{
				for (int i = 0; i < this.classButtons.Count; i++)
				{
					this.classButtons[i].MoveOffScreen();
					this.classButtons[i].RemoveFromParent();
				}
				this.sortingList.Clear();
				System.Type type = null;
				if (InfoCarrier.GetInfoCarrier().ActiveQuest != null)
				{
					System.Collections.Generic.List<System.Type> viableDungeons = KingdomManager.questManager.GetViableDungeons(InfoCarrier.GetInfoCarrier().ActiveQuest);
					if (viableDungeons.Count > 0)
					{
						// Only the first viable dungeon is used to filter classes.
						type = viableDungeons[0];
					}
				}
				int num = 0;
				foreach (BuildingBase buildingBase in KingdomManager.kingdom.Buildings)
				{
					int num2 = 0;
					if (buildingBase.ClassTypes.Count > 0)
					{
						// A two-character prefix orders the building groups. It is stripped again
						// by Substring(2) to recover the containerList key, so the prefix must
						// stay two characters.
						string text = buildingBase.Name;
						if (text.Contains("Adventurers"))
						{
							text = "01" + text;
						}
						else
						{
							if (text.Contains("Thief"))
							{
								text = "02" + text;
							}
							else if (text.Contains("Wizards"))
							{
								text = "03" + text;
							}
							else if (text.Contains("Church"))
							{
								text = "04" + text;
							}
							else if (text.Contains("Explorer"))
							{
								text = "05" + text;
							}
							else
							{
								text = "06" + text;
							}
						}
						this.sortingList.Add(text);
						DDGameObject ddgameObject;
						// Containers are reused by building name and reset to 1x1 so they grow
						// again to fit the new buttons.
						if (!this.containerList.ContainsKey(buildingBase.Name))
						{
							ddgameObject = DDGameObject.CreateNew(1f, 1f);
							ddgameObject.name = "Building Container";
							this.AddChild(ddgameObject);
							this.containerList.Add(buildingBase.Name, ddgameObject);
						}
						else
						{
							ddgameObject = this.containerList[buildingBase.Name];
							ddgameObject.Width = 1f;
							ddgameObject.Height = 1f;
						}
						foreach (System.Type type2 in buildingBase.ClassTypes)
						{
							PlayerClass playerClass = (PlayerClass)InstanceBuilder.Build(type2);
							PrepOverlayToggleButton prepOverlayToggleButton = this.classButtons[num];
							prepOverlayToggleButton.ButtonEnabled = true;
							num++;
							prepOverlayToggleButton.ToolTip = "!#a#!" + playerClass.Name + "\n\n!#w#!" + playerClass.Description;
							prepOverlayToggleButton.raceClassType = playerClass.GetType();
							ddgameObject.AddChild(prepOverlayToggleButton);
							UnityEngine.Transform transform = prepOverlayToggleButton.transform;
							transform.localPosition = new UnityEngine.Vector3(0.5f + (float)num2 * (prepOverlayToggleButton.Width + 0.5f), 0.5f, -0.5f);
							num2++;
							if (prepOverlayToggleButton.transform.localPosition.x + prepOverlayToggleButton.Width + 0.5f > ddgameObject.Width)
							{
								ddgameObject.Width = prepOverlayToggleButton.transform.localPosition.x + prepOverlayToggleButton.Width + 0.5f;
							}
							if (prepOverlayToggleButton.transform.localPosition.y + prepOverlayToggleButton.Height > ddgameObject.Height)
							{
								ddgameObject.Height = prepOverlayToggleButton.transform.localPosition.y + prepOverlayToggleButton.Height;
							}
							this.buttons.Add(prepOverlayToggleButton);
							KingdomManager.kingdom.ClassGroup.AddButton(prepOverlayToggleButton);
							// Removes the handler left from earlier use of this pooled button
							// before adding one for the new class, so only one handler is
							// attached.
							prepOverlayToggleButton.RemoveEvent(InputEventType.MouseRelease, typeof(ClassChoiceEvent));
							prepOverlayToggleButton.AddEvent(InputEventType.MouseRelease, typeof(ClassChoiceEvent), type2, playerClass.Name);
							if (InfoCarrier.GetInfoCarrier().ActiveQuest != null)
							{
								if (type != null)
								{
									System.Collections.Generic.List<System.Type> viableClasses = KingdomManager.questManager.GetViableClasses(InfoCarrier.GetInfoCarrier().ActiveQuest, type);
									// An empty viable list leaves every class enabled; restriction
									// applies only when the quest names some classes.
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
			int num3 = 0;
			int num4 = 0;
			// A single group gets the full 18-unit width. With more groups, each of the two
			// columns is 9 wide and containers are centred in theirs.
			float num5 = 18f;
			if (this.containerList.Count > 1)
			{
				num5 = 9f;
			}
			this.sortingList.Sort();
			foreach (string text2 in this.sortingList)
			{
				if (this.containerList.ContainsKey(text2.Substring(2)))
				{
					DDGameObject ddgameObject2 = this.containerList[text2.Substring(2)];
					// Rows go downward by each container's own height, so rows of different
					// heights may overlap or leave gaps.
					ddgameObject2.transform.localPosition = new UnityEngine.Vector3((float)num3 * num5 + num5 / 2f - ddgameObject2.Width / 2f, (float)num4 * -ddgameObject2.Height, 0f);
					num3++;
					if (num3 >= 2)
					{
						num4++;
						num3 = 0;
					}
				}
			}
			// Finds the lowest row (most negative y) and shifts everything up so the lowest
			// container sits at y = 0.
			float num6 = 0f;
			foreach (DDGameObject ddgameObject3 in this.containerList.Values)
			{
				if (ddgameObject3.transform.localPosition.y < num6)
				{
					num6 = ddgameObject3.transform.localPosition.y;
				}
			}
			foreach (DDGameObject ddgameObject4 in this.containerList.Values)
			{
				ddgameObject4.transform.localPosition = new UnityEngine.Vector3(ddgameObject4.transform.localPosition.x, ddgameObject4.transform.localPosition.y - num6, ddgameObject4.transform.localPosition.z);
			}
			foreach (PrepOverlayToggleButton prepOverlayToggleButton2 in this.buttons)
			{
				// Refreshes the icon from a fresh class instance and toggles on only the currently
				// chosen class.
				PlayerClass playerClass2 = (PlayerClass)InstanceBuilder.Build(prepOverlayToggleButton2.raceClassType);
				prepOverlayToggleButton2.OverlayIcon.ChangeSpriteTo(playerClass2.SpriteNumber, 0f);
				prepOverlayToggleButton2.ToggledOn = false;
				if (prepOverlayToggleButton2.raceClassType == InfoCarrier.GetInfoCarrier().ClassChoice)
				{
					prepOverlayToggleButton2.ToggledOn = true;
				}
				prepOverlayToggleButton2.MouseOut();
			}
			if (this.buttons.Count > 0)
			{
				// The label sits 2.5 above the shifted top of the groups. The background height
				// runs to just above the label.
				this.label.transform.localPosition = new UnityEngine.Vector3(0.5f, -num6 + this.label.Height + 2.5f, -0.5f);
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
			// Leaving the state hides the panel, returns pooled buttons offscreen, and destroys
			// the containers so the next entry rebuilds them.
			this.Visible = false;
			for (int j = 0; j < this.classButtons.Count; j++)
			{
				this.classButtons[j].MoveOffScreen();
				this.classButtons[j].RemoveFromParent();
			}
			foreach (DDGameObject ddgameObject5 in this.containerList.Values)
			{
				ddgameObject5.Destroy();
			}
			this.containerList.Clear();
			this.buttons.Clear();
		}
	}
}
