using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// The codex book: a paper page in the middle of the screen holding one codex page panel at a
/// time, picked by category and page number.
/// </summary>
public class CodexMainPanel : InfoPanelBase {
	protected const float PageWidth = 18f;
	protected const float PageHeight = 18f;

	/// <summary>
	/// Every codex entry's data by its key ("category|entry").
	/// </summary>
	public static Dictionary<string, CodexEntryStruct> EntryData = new Dictionary<string, CodexEntryStruct>();

	/// <summary>
	/// The effect manager the codex builds its sample effects (class traits) with.
	/// </summary>
	public static EffectManager effectManager;

	protected CodexCategoryEnum category;
	protected int pageNumber;
	protected InfoPanelBase page;
	protected List<PaperTextButton> pageButtons = new List<PaperTextButton>();

	public CodexMainPanel() : base() {}

	public static CodexMainPanel CreateNew() {
		CodexMainPanel panel = new GameObject("CodexMainPanel").AddComponent<CodexMainPanel>();
		panel.Width = PageWidth;
		panel.Height = PageHeight;
		// the page sits 0.5 in front and its buttons up to 1 more, so a pop-up over the codex goes in front of them
		panel.thickness = 2f;
		panel.MoveOffScreen();
		return panel;
	}

	public void SetPage(CodexCategoryEnum _category, int _pageNumber) {
		category = _category;
		pageNumber = _pageNumber;
		if (page != null) {
			RemoveChild(page);
			page.Destroy();
			page = null;
		}
		foreach (PaperTextButton button in pageButtons) {
			RemoveChild(button);
			button.Destroy();
		}
		pageButtons.Clear();

		List<string> keys = GetEntries(_category);
		if (_category == CodexCategoryEnum.contents) {
			// the menu is the first page of the contents, the quests the second
			if (_pageNumber == 0) {
				page = CodexMenuPanel.CreateNew(GameManager.interfaceManager != null, PageWidth - 2f, this);
			} else {
				page = CodexQuestPanel.CreateNew(GameManager.interfaceManager != null, PageWidth - 2f);
			}
		} else {
			page = CreateEntryPage(_category, keys[_pageNumber].Substring(keys[_pageNumber].IndexOf('|') + 1));
		}

		SetBackground(SpriteLoader.GetSpriteLoader().CreatePaperSprite(PageWidth, Mathf.Max(PageHeight, page.Height + 5f), 0));
		AddChild(page);
		page.LocalPosition = new Vector3(1f, 3.5f, -0.5f);
		if (_pageNumber < keys.Count) {
			((CodexBasePanel)page).MarkAsRead(keys[_pageNumber]);
		}
		AddPageButtons(keys.Count);
		MoveToCenterOfScreen(transform.position.z);
	}

	public void SeekItem(string _codexEntry) {
		CodexCategoryEnum seekCategory = (CodexCategoryEnum)int.Parse(_codexEntry.Substring(0, _codexEntry.IndexOf('|')));
		int seekPage = GetEntries(seekCategory).IndexOf(_codexEntry);
		if (seekPage >= 0) {
			SetPage(seekCategory, seekPage);
		}
	}

	/// <summary>
	/// The unlocked keys of a category in their page order.
	/// </summary>
	protected static List<string> GetEntries(CodexCategoryEnum _category) {
		string prefix = (int)_category + "|";
		List<string> keys = new List<string>();
		foreach (string key in InfoCarrier.GetInfoCarrier().CodexEntries) {
			if (key.StartsWith(prefix)) {
				keys.Add(key);
			}
		}
		keys.Sort(new CodexComparer());
		return keys;
	}

	/// <summary>
	/// A boss, class or race has its own page; items, glyphs and gods show their name and
	/// description, and the other entries name a text.
	/// </summary>
	protected CodexBasePanel CreateEntryPage(CodexCategoryEnum _category, string _entry) {
		string[] parts = _entry.Split('|');
		Type type = Type.GetType(parts[parts.Length > 1 ? 1 : 0]);
		float width = PageWidth - 2f;
		switch (_category) {
			case CodexCategoryEnum.bosses:
				return CodexBossPanel.CreateNew((EnemyBoss)InstanceBuilder.Build(type, 1), width);
			case CodexCategoryEnum.classes:
				return CodexClassPanel.CreateNew((PlayerClass)InstanceBuilder.Build(type), width);
			case CodexCategoryEnum.races:
				return CodexRacePanel.CreateNew((PlayerRace)InstanceBuilder.Build(type, false), width);
			case CodexCategoryEnum.items:
			case CodexCategoryEnum.glyphs:
				InventoryItem item = (InventoryItem)InstanceBuilder.Build(type);
				return CodexEntryPanel.CreateNew(item.Name, item.Description, width);
		}
		if (_category == CodexCategoryEnum.gods && parts[0] != "info") {
			GodBase god = (GodBase)InstanceBuilder.Build(type);
			if (parts[0] == "boons") {
				BoonInfo boon = god.Boons[int.Parse(parts[2])];
				return CodexEntryPanel.CreateNew(boon.name, boon.description, width);
			}
			return CodexEntryPanel.CreateNew(god.Name, god.Description, width);
		}
		return CodexEntryPanel.CreateNew(textManager.GetText(parts[parts.Length - 1]), string.Empty, width);
	}

	/// <summary>
	/// Page turns within the category and a tab for each category with an unlocked entry; each
	/// closes this book and opens its page.
	/// </summary>
	protected void AddPageButtons(int _pageCount) {
		if (pageNumber > 0) {
			AddPageButton("<", category, pageNumber - 1, 1f, 2f);
		}
		if (pageNumber < _pageCount - 1) {
			AddPageButton(">", category, pageNumber + 1, PageWidth - 2.5f, 2f);
		}
		float x = 1f;
		foreach (CodexCategoryEnum tab in Enum.GetValues(typeof(CodexCategoryEnum))) {
			if (GetEntries(tab).Count > 0) {
				AddPageButton(tab.ToString(), tab, 0, x, 0.6f);
				x += 1.46f;
			}
		}
	}

	protected void AddPageButton(string _text, CodexCategoryEnum _category, int _pageNumber, float _x, float _y) {
		PaperTextButton button = PaperTextButton.CreateNew(1.4f, 1, _text, 0, "fonts/DDcalli_15");
		button.name = _text;
		pageButtons.Add(button);
		AddChild(button);
		button.LocalPosition = new Vector3(_x, _y, -0.5f);
		button.AddEvent(InputEventType.MouseRelease, typeof(UIClosePanelEvent), this);
		button.AddEvent(InputEventType.MouseRelease, typeof(CodexSetPageEvent), _category, _pageNumber);
	}
}
