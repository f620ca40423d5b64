/*
 * Builds a fixed codex entry for one race, stacked upward from the panel bottom. The stack is a
 * separator, the race flavour text, a second separator, the description, a frame holding three
 * tilted class portraits with the race's building sprite beside it, and the race name. myRace must
 * be set before PopulatePanel, which reads its name, description, portrait folder and building
 * sprite number. RefreshPanel only normalises the text positions.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class CodexRacePanel : CodexBasePanel
{
	protected TextMeshBase name;
	protected TextMeshBase descRace;
	protected TextMeshBase descBuilding;
	protected SpriteBase portrait1;
	protected SpriteBase portrait2;
	protected SpriteBase portrait3;
	protected SpriteBase portraitBG;
	protected SpriteBase buildingPortrait;
	protected SpriteBase buildingPortraitBG;
	protected SpriteBase seperatorSprite;
	protected SpriteBase seperatorSprite2;
	protected PlayerRace myRace;
	/// <summary>
	/// Candidate class folder names. UseClassName removes each pick, so the three portraits always
	/// show three different classes.
	/// </summary>
	protected List<string> classPortraits = new List<string>();

	public static CodexRacePanel CreateNew( PlayerRace _race, float _width )
	{
		GameObject newPanel = new GameObject();
		CodexRacePanel panel = (CodexRacePanel)newPanel.AddComponent(typeof(CodexRacePanel));
		panel.myRace = _race;
		panel.Width = _width;
		panel.PopulatePanel();
		panel.RefreshPanel();

		return panel;
	}

	protected override void PopulatePanel()
	{
		classPortraits.Add("Assassin");
		classPortraits.Add("Rogue");
		classPortraits.Add("Thief");
		
		classPortraits.Add("Berserker");
		classPortraits.Add("Fighter");
		classPortraits.Add("Warlord");

		classPortraits.Add("Monk");
		classPortraits.Add("Priest");
		classPortraits.Add("Paladin");

		classPortraits.Add("Bloodmage");
		classPortraits.Add("Sorcerer");
		classPortraits.Add("Wizard");

		classPortraits.Add("Crusader");
		classPortraits.Add("Tinker");
		classPortraits.Add("Transmuter");

		float spaceing = 0.2f;

		// Sprite sizes follow the atlas at 30 pixels per unit: this rectangle spans 290 by 16
		// pixels, giving 9.667 by 0.533 units.
		seperatorSprite2 = SpriteLoader.GetSpriteLoader().CreateSprite("textures/CodexAtlas",new Vector4(2,379,292,395), 9.66666667f, 0.53333333f);
		AddChild(seperatorSprite2);
		seperatorSprite2.transform.localPosition = new Vector3(Width/2f - seperatorSprite2.Width/2, spaceing, -0.1f);

		descBuilding = TextMeshBase.CreateNew("fonts/Arial 24");
		descBuilding.DefaultColor = new Color(0.24f,0.12f,0f); 
		descBuilding.Width = Width;
		descBuilding.Text = textManager.GetText("RaceFlav_" + myRace.Name);
        AddChild(descBuilding);
		// The text is raised by its own Height above the separator, so the block clears the
		// separator beneath it.
		descBuilding.transform.localPosition = new Vector3(0, seperatorSprite2.transform.localPosition.y + seperatorSprite2.Height + descBuilding.Height, -0.1f);

		seperatorSprite = SpriteLoader.GetSpriteLoader().CreateSprite("textures/CodexAtlas",new Vector4(2,361,292,377), 9.66666667f, 0.53333333f);
		AddChild(seperatorSprite);
		// The second separator sits at the flavour text's y, between the flavour text and the
		// description.
		seperatorSprite.transform.localPosition = new Vector3(Width/2f - seperatorSprite.Width/2, descBuilding.transform.localPosition.y, -0.1f);

		descRace = TextMeshBase.CreateNew("fonts/Arial 24");
		descRace.DefaultColor = new Color(0.24f,0.12f,0f); 
		descRace.Width = Width;
		descRace.Text = myRace.Description;
        AddChild(descRace);
		descRace.transform.localPosition = new Vector3(0, seperatorSprite.transform.localPosition.y + seperatorSprite.Height + descRace.Height, -0.1f);

		
		// The frame rectangle is 149 by 94 pixels, which at 30 pixels per unit gives 4.967 by
		// 3.133.
		portraitBG = SpriteLoader.GetSpriteLoader().CreateSprite("textures/CodexAtlas",new Vector4(425,553,574,647), 4.966666667f, 3.13333333f);
		AddChild(portraitBG);
		portraitBG.transform.localPosition = new Vector3(-0.3f,descRace.transform.localPosition.y + spaceing, -0.2f);

		// Each portrait path is the race's PortraitName, then optionally Fem, then a class folder.
		// Each portrait makes its own random picks, so the three can differ in both sex and class.
		portrait1 = SpriteLoader.GetSpriteLoader().CreateSprite("textures/Portraits/" + myRace.PortraitName + (UseFem()) + "/" + UseClassName(),new Vector4(0,0,128,128), 2f, 2f);
		AddChild(portrait1);
		portrait1.transform.localPosition = new Vector3(portraitBG.transform.localPosition.x + 0.13f,portraitBG.transform.localPosition.y + 0.34f,-0.1f);
		// Small rotations (354.1 is -5.9 degrees, then 9 and 352.2) and z steps of 0.01 fan the
		// portraits out and set their layering.
		portrait1.transform.eulerAngles = new Vector3(0, 0, 354.1f);
		portrait2 = SpriteLoader.GetSpriteLoader().CreateSprite("textures/Portraits/" + myRace.PortraitName + (UseFem()) + "/" + UseClassName(),new Vector4(0,0,128,128), 2f, 2f);
		AddChild(portrait2);
		portrait2.transform.localPosition = new Vector3(portraitBG.transform.localPosition.x + 1.7f,portraitBG.transform.localPosition.y + 0.68f,-0.11f);
		portrait2.transform.eulerAngles = new Vector3(0, 0, 9f);
		portrait3 = SpriteLoader.GetSpriteLoader().CreateSprite("textures/Portraits/" + myRace.PortraitName + (UseFem()) + "/" + UseClassName(),new Vector4(0,0,128,128), 2f, 2f);
		AddChild(portrait3);
		portrait3.transform.localPosition = new Vector3(portraitBG.transform.localPosition.x + 2.55f,portraitBG.transform.localPosition.y + 0.71f,-0.12f);
		portrait3.transform.eulerAngles = new Vector3(0, 0, 352.2f);

		buildingPortrait = SpriteLoader.GetSpriteLoader().GetSpriteFromNumber(myRace.BuildingSpriteNum, 4.4f, 13f / 6f);
		AddChild(buildingPortrait);
		buildingPortrait.transform.localPosition = new Vector3(portraitBG.transform.localPosition.x + portraitBG.Width + spaceing,portraitBG.transform.localPosition.y + spaceing,-0.1f);

		buildingPortraitBG = SpriteLoader.GetSpriteLoader().CreateSprite("textures/CodexAtlas",new Vector4(425,481,563,550), 4.6f, 2.3f);
		AddChild(buildingPortraitBG);
		// The building background sits 0.2 left, 0.1 below and 0.01 further back than the building
		// sprite it frames.
		buildingPortraitBG.transform.localPosition = buildingPortrait.transform.localPosition + new Vector3(-0.2f,-0.1f,0.01f);

		name = TextMeshBase.CreateNew("fonts/PortCred_20");
		name.DefaultColor = new Color(0.24f,0.12f,0f); 
		name.Text = myRace.Name;
        AddChild(name);
		name.transform.localPosition = new Vector3(portraitBG.transform.localPosition.x + portraitBG.Width + spaceing*2, portraitBG.transform.localPosition.y + portraitBG.Height, -0.1f);

		// Height ends one spaceing above the portrait frame's top, which is also where the name is
		// placed.
		Height = portraitBG.transform.localPosition.y + portraitBG.Height + spaceing;
			
		ClearBackground();
	}

	string UseFem()
	{
		// Integer Range excludes the upper bound, so choice runs from 0 to 99. choice > 50 holds
		// for 49 of the 100 values, so Fem is picked slightly under half the time.
		int choice = UnityEngine.Random.Range(0, 100);
		if( choice > 50 )
		{
			return "Fem";
		}
		return "";
	}
	string UseClassName()
	{
		// The list must not be empty; PopulatePanel calls this three times against the 15 names it
		// adds.
		int choice = UnityEngine.Random.Range(0, classPortraits.Count);
		string outString = classPortraits[ choice ];
		classPortraits.RemoveAt( choice );
		return outString;
	}

	public override void RefreshPanel()
	{
		base.RefreshPanel();
		name.NormalisePosition();
		descBuilding.NormalisePosition();
		descRace.NormalisePosition();
	}

	/// <summary>
	/// Only entries still listed in CodexEntriesNew are affected. The key is removed, so the
	/// new-entry symbol is added to the first portrait only once per entry.
	/// </summary>
	public override void MarkAsRead(string _codexString)
	{
		if (InfoCarrier.GetInfoCarrier().CodexEntriesNew.Contains(_codexString))
		{
			InfoCarrier.GetInfoCarrier().CodexEntriesNew.Remove(_codexString);

			DDGameObject newSymbol = GetNewSymbol();
			portrait1.AddChild(newSymbol);
			newSymbol.transform.localPosition = new Vector3(-0.2f,portrait1.Height + 0.2f, -0.1f);
		}
	}
}
