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

	public CodexMainPanel() : base() {}

	public static CodexMainPanel CreateNew() {
		CodexMainPanel panel = new GameObject("CodexMainPanel").AddComponent<CodexMainPanel>();
		panel.Width = PageWidth;
		panel.Height = PageHeight;
		panel.MoveToCenterOfScreen(-5f);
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

		if (_category == CodexCategoryEnum.contents) {
			page = CodexMenuPanel.CreateNew(GameManager.interfaceManager != null, PageWidth - 2f, this);
		} else {
			throw new NotImplementedException("J84");
		}

		SetBackground(SpriteLoader.GetSpriteLoader().CreatePaperSprite(PageWidth, Mathf.Max(PageHeight, page.Height + 2f), 0));
		AddChild(page);
		page.LocalPosition = new Vector3(1f, 1f, -0.5f);
		MoveToCenterOfScreen(transform.position.z);
	}

	public void SeekItem(string _codexEntry) {
		throw new NotImplementedException("J84");
	}
}
