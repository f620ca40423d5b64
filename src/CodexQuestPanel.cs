/*
 * Shows the codex quest page: a Quests header with one title and description per visible quest,
 * and, in game only, a Badges grid with coloured status markers. PopulatePanel builds the badge
 * grid once, reading the run's ScoreHandler and accolade flags only at creation. RefreshPanel
 * destroys and rebuilds the quest entries on every call, taking quests from GameManager in game or
 * from KingdomManager otherwise. Entries are stacked downward from the header. Any entry whose
 * description would fall below y 0 is removed, so quests that do not fit are dropped rather than
 * wrapped.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class CodexQuestPanel : CodexBasePanel
{
	public TextMeshBase lblQuests;
	public TextMeshBase lblBadges;
	public List<TextMeshBase> questTextList;
	public List<TextMeshBase> questDetailTextList;
	public List<SpriteBase> questStatusSprite;
	public List<ButtonBase> badgeButtons;
	public List<TextMeshBase> badgeText;
	public DDGameObject badgeHolder;
	public bool inGame;

	public static CodexQuestPanel CreateNew(bool _inGame, float _width)
	{
		GameObject newPanel = new GameObject();
		CodexQuestPanel panel = (CodexQuestPanel)newPanel.AddComponent(typeof(CodexQuestPanel));
		panel.inGame = _inGame;
		panel.Width = _width;

		panel.PopulatePanel();
		panel.RefreshPanel();

		return panel;
	}

	protected override void PopulatePanel()
	{
		// Brownish font colour
		Color defScaleColour = new Color(0.24f,0.12f,0f);

		lblQuests = TextMeshBase.CreateNew("fonts/DDcalli_32");
		AddChild(lblQuests);
		lblQuests.Text = textManager.GetText("Codex_Header_Quests");
		lblQuests.DefaultColor = defScaleColour;
		questTextList = new List<TextMeshBase>();
		questDetailTextList = new List<TextMeshBase>();
		questStatusSprite = new List<SpriteBase>();

		badgeButtons = new List<ButtonBase>();
		badgeText = new List<TextMeshBase>();
		lblBadges = TextMeshBase.CreateNew("fonts/DDcalli_32");
		AddChild(lblBadges);
		lblBadges.Text = textManager.GetText("Codex_Header_Badges");
		lblBadges.DefaultColor = defScaleColour;
		// LockVisibility together with Visible false keeps the badges header hidden unless the
		// in-game branch below turns it on.
		lblBadges.LockVisibility = true;
		lblBadges.Visible = false;

		badgeHolder = DDGameObject.CreateNew(0,1);
		AddChild(badgeHolder);

		if (inGame)
		{
			Vector4 red = new Vector4(652,351,673,372);
			Vector4 green = new Vector4(675,349,696,370);
			Vector4 blue = new Vector4(700,351,721,372);
			
			ScoreHandler scoreHandler = (ScoreHandler)EventManager.GetHandlerByType( typeof( ScoreHandler ) );
			AccoladesEnum gainedBadges = scoreHandler.gainedBadges;
			AccoladesEnum lostBadges = scoreHandler.lostBadges;

			lblBadges.Visible = true;
			Vector4 spritePos;
			List<AccoladeBase> list = new List<AccoladeBase>();
			List<Type> fullBadgeList = KingdomObject.GetFullAccoladeList();
			// One instance of each accolade type is built so that its flag, sprite, name and
			// description can be read.
			for(int i = 0; i < fullBadgeList.Count; i++)
			{
				list.Add(InstanceBuilder.Build(fullBadgeList[i]) as AccoladeBase);
			}
	
			int count = 0;
			foreach(AccoladeBase a in list)
			{
				// Only accolades whose flag is set in AvailableAccolades get a button. count
				// advances only for those, so the grid has no gaps.
				if((InfoCarrier.GetInfoCarrier().AvailableAccolades & a.FlagEnum) > 0)
				{
					ButtonBase b = ButtonBase.CreateNew(1, 1, a.GetSprite());
					badgeHolder.AddChild(b);
					badgeButtons.Add(b);
					b.ToolTip = a.Description;

					TextMeshBase badgeName = TextMeshBase.CreateNew("fonts/PortCred_16");
					badgeHolder.AddChild(badgeName);
					badgeText.Add(badgeName);
					badgeName.Width = Width - b.Width;
					badgeName.DefaultColor = TextManager.DefaultTextColour;
					badgeName.Text = a.Name;
					
					// The grid has two columns: count%2 picks x 0 or Width/2, and count/2 picks
					// the row, each row b.Height + 0.1 lower. For example, count 3 with a button
					// height of 1 lands at x Width/2, y -1 - 1.1 = -2.1.
					b.transform.localPosition = new Vector3(Width/2*(count%2), -b.Height - (count/2*(b.Height + 0.1f)), -0.2f);
					badgeName.transform.localPosition = new Vector3(b.transform.localPosition.x + b.Width + 0.1f, b.transform.localPosition.y + b.Height/2 + badgeName.Height/2, -0.2f);
					// The holder is moved up by the latest button's depth, so after the loop the
					// last row sits at panel y 0 and the grid grows upward. RefreshPanel then
					// places lblBadges above the holder's y.
					badgeHolder.transform.localPosition = new Vector3( 0, -b.transform.localPosition.y, 0);

					// The marker is blue by default, green if the badge was gained and red if it
					// was lost. Red is checked last, so it wins when both flags are set.
					spritePos = blue;
					if ((gainedBadges & a.FlagEnum) > 0)
					{
						spritePos = green;
					}
					if ((lostBadges & a.FlagEnum) > 0)
					{
						spritePos = red;	
					}
	
					SpriteBase small = SpriteLoader.GetSpriteLoader().CreateSprite("textures/CodexAtlas",spritePos,0.7f,0.7f);
					// Badges not present in VictoryAccolades are drawn at 0.2 alpha.
					if((InfoCarrier.GetInfoCarrier().VictoryAccolades & a.FlagEnum) == 0)
					{
						b.Color = new Color(1,1,1,0.2f);
					}
					b.AddChild(small);
					small.transform.localPosition = new Vector3(-small.Width/3, b.Height - small.Height/1.5f,-0.1f);
					count++;
				}
			}
		}
	}

	public override void PlayerInteract()
	{
	}

	public override void RefreshPanel()
	{
		Color defScaleColour = new Color(0.24f,0.12f,0f);

		Height = 15;

		base.RefreshPanel();
		lblQuests.transform.localPosition = new Vector3(Width/2 - lblQuests.Width/2,Height,-0.1f);
		lblBadges.transform.localPosition = new Vector3(Width/2 - lblBadges.Width/2, badgeHolder.transform.localPosition.y + 0.2f + lblBadges.Height, -0.1f);
		List<QuestBase> questList;
		if (inGame)
		{
			questList = GameManager.questManager.CurrentQuests;
		}
		else
		{
			questList = KingdomManager.questManager.CurrentQuests;
		}
		// Old quest widgets are destroyed and the lists cleared first, so repeated refreshes do
		// not stack entries.
		foreach (TextMeshBase q in questTextList)
		{
	        q.Destroy();
		}
		questTextList.Clear();
		foreach (TextMeshBase q in questDetailTextList)
		{
	        q.Destroy();
		}
		questDetailTextList.Clear();
		foreach (SpriteBase q in questStatusSprite)
		{
	        q.Destroy();
		}
		questStatusSprite.Clear();

		
		// lastQuestTitle tracks the lowest widget placed so far, starting at the header. Each new
		// title goes 0.2 below it.
		TextMeshBase lastQuestTitle = lblQuests;
		foreach (QuestBase q in questList)
		{	
			// Display quest if unlocked.
			bool display = true;

			if( inGame )
			{
				// In game, a non-empty race or class list limits the quest to players whose race
				// or class type is in that list.
				if (q.raceList.Count > 0 && !q.raceList.Contains(GameManager.player.Race.GetType()))
				{
					display = false;
				}
				if (q.classList.Count > 0 && !q.classList.Contains(GameManager.player.Class.GetType()))
				{
					display = false;
				}
			}

			if( !q.Hidden && display )
			{ 
				// Only the last line of the description is shown. With no newline, LastIndexOf
				// returns -1, so the whole description is used.
				string bottomText = q.Description.Substring(q.Description.LastIndexOf('\n') + 1);	
				// For a RandomQuest, that line is replaced by a formatted placeholder filled with
				// dungeon, race, class and badge text.
				if(q.GetType() == typeof(RandomQuest))
				{
					string dungeonName = textManager.GetText("Codex_Quests_thisDungeon");
					if(!inGame)
					{
						// Out of game, the kingdom's dungeon of the matching type supplies the
						// name. If several match, the last one wins; if none match, the generic
						// this-dungeon text stays.
						foreach( DungeonBuildingBase D in KingdomManager.kingdom.Dungeons )
						{
							if(D.DungeonType == q.Dungeon)
							{
								dungeonName = D.Name;
							}
						}
					}

					string className = string.Empty;
					string raceName = string.Empty;
					AccoladeBase badge = (AccoladeBase)InstanceBuilder.Build(q.Accolade);

					// Only the first race and the first class are named; an empty list leaves an
					// empty string in the format.
					if (q.raceList.Count > 0)
					{
						PlayerRace temp = (PlayerRace)InstanceBuilder.Build(q.raceList[0],false);
						raceName = temp.Name;
					}
					if (q.classList.Count > 0)
					{
						PlayerClass temp = (PlayerClass)InstanceBuilder.Build(q.classList[0]);
						className = temp.Name;
					}

					bottomText = String.Format(textManager.GetText("Codex_Quests_PQI_placeholder"),dungeonName,raceName,className,badge.Name,badge.Description);
				}
				
				TextMeshBase questTitle = TextMeshBase.CreateNew("fonts/PortCred_16");
				AddChild(questTitle);
				questTitle.Width = Width - 0.4f;
				questTitle.Text = q.Name;
				questTitle.DefaultColor = defScaleColour;
				questTitle.transform.localPosition = new Vector3(0.2f, lastQuestTitle.transform.localPosition.y - lastQuestTitle.Height - 0.2f, -0.1f);
				lastQuestTitle = questTitle;
				questTextList.Add(questTitle);
	
				
				TextMeshBase questDescText = TextMeshBase.CreateNew("fonts/Arial 24");
				AddChild(questDescText);
				questDescText.Width = Width - 0.6f;
				questDescText.Text = bottomText;
				questDescText.DefaultColor = defScaleColour;
				questDescText.transform.localPosition = new Vector3(0.4f, questTitle.transform.localPosition.y - questTitle.Height - 0.1f, -0.1f);
				lastQuestTitle = questDescText;

				questTitle.NormalisePosition();
				questDescText.NormalisePosition();

				if( inGame )
				{
					Vector4 failed = new Vector4(652,350,673,371);
					Vector4 finished = new Vector4(676,350,697,371);
					Vector4 notFinished = new Vector4(700,350,721,371);
					Vector4 pos = notFinished;
					// Complete is checked after FailedThisRun, so a completed quest shows the
					// finished marker even if it is also marked failed.
					if(q.FailedThisRun)
					{
						pos = failed;
					}
					if(q.Complete)
					{
						pos = finished;
					}
					SpriteBase s = SpriteLoader.GetSpriteLoader().CreateSprite("textures/CodexAtlas", pos, 0.7f,0.7f);
					// Status sprites are tracked in questStatusSprite so the clearing above
					// removes them.
					questStatusSprite.Add(s);
					AddChild(s);
					s.transform.localPosition = new Vector3(questTitle.transform.localPosition.x + questTitle.Width + 0.2f, questTitle.transform.localPosition.y - questTitle.Height/2f - s.Height/2f,-0.1f);
				}

				// The entry runs past the panel bottom at y 0. Its title and description are
				// destroyed, and in game so is the status sprite just added, which is the last
				// item in questStatusSprite.
				if (questDescText.transform.localPosition.y - questDescText.Height < 0)
				{
					questTitle.Destroy();
					questDescText.Destroy();
					if (inGame)
					{
						SpriteBase droppedSprite = questStatusSprite[questStatusSprite.Count - 1];
						questStatusSprite.RemoveAt(questStatusSprite.Count - 1);
						droppedSprite.Destroy();
					}
				}
				else
				{
					questDetailTextList.Add(questDescText);
					questTextList.Add(questTitle);
				}

			}
		}
		Visible = true;
		ClearBackground();
	}
}
