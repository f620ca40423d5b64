/*
 * Displays one row of the weekday leaderboard: a result icon with a tooltip, then rank, name,
 * damage, xp, piety, time and up to four preparation icons. Setup creates every child once at
 * fixed column positions. SetLine refills them for each record: it chooses the result icon,
 * formats the time and decodes the preps number into the visible preparation slots.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Text;

public class WeekdayLeaderboardEntry : LeaderboardEntry
{
	private TextMeshBase rankText;
	private TextMeshBase nameText;
	private ButtonBase rankButton;
	private TextMeshBase damageText;
	private TextMeshBase xpText;
	private TextMeshBase pietyText;
	private TextMeshBase timeText;
	private ButtonBase[] prepButtons;
	private SpriteBase[] prepBackgrounds;
	
	public WeekdayLeaderboardEntry()
	{
	}
	
	public static WeekdayLeaderboardEntry CreateNew(params float[] columnOffsets)
	{
		GameObject lbObj = new GameObject("Leaderboard Entry");
		WeekdayLeaderboardEntry leaderboard = lbObj.AddComponent<WeekdayLeaderboardEntry>();
		
		leaderboard.Width = 22.866667f;
		leaderboard.Height = 1.2f;
		leaderboard.Setup(columnOffsets);

		return leaderboard;
	}
	
	protected override void Setup(float[] columnOffsets)
	{
		rankButton = ButtonBase.CreateNew(1.0666667f, 1.0666667f, SpriteLoader.GetSpriteLoader().GetSpriteFromNumber(3073, 1.0666667f, 1.0666667f), null, null, null);
		rankButton.SpriteSwitchesEnabled = false;
		AddChild(rankButton);
		rankButton.transform.localPosition = new Vector3(0f, 0f);
		
		rankText = TextMeshBase.CreateNew("fonts/PortCred_20", textColour);
		AddChild(rankText);
		rankText.transform.localPosition = new Vector3(1.25f, HalfHeight + rankText.HalfHeight);
		
		nameText = TextMeshBase.CreateNew("fonts/PortCred_20", textColour);
		AddChild(nameText);
		nameText.transform.localPosition = new Vector3(2.75f, HalfHeight + nameText.HalfHeight);
		
		damageText = TextMeshBase.CreateNew("fonts/PortCred_20", textColour);
		AddChild(damageText);
		damageText.transform.localPosition = new Vector3(13.25f, HalfHeight + damageText.HalfHeight);

		xpText = TextMeshBase.CreateNew("fonts/PortCred_20", textColour);
		AddChild(xpText);
		xpText.transform.localPosition = new Vector3(15.75f, HalfHeight + xpText.HalfHeight);			
		
		pietyText = TextMeshBase.CreateNew("fonts/PortCred_20", textColour);
		AddChild(pietyText);
		pietyText.transform.localPosition = new Vector3(18.25f, HalfHeight + pietyText.HalfHeight);
		
		timeText = TextMeshBase.CreateNew("fonts/PortCred_20", textColour);
		AddChild(timeText);
		timeText.transform.localPosition = new Vector3(20.75f, HalfHeight + timeText.HalfHeight);

		// Four slots are created here, but only SetLine positions them, and it places only the
		// slots it shows.
		prepButtons = new ButtonBase[4];
		prepBackgrounds = new SpriteBase[4];

		for(int i = 0; i < prepButtons.Length; i++)
		{
			prepBackgrounds[i] = SpriteLoader.GetSpriteLoader().GetSpriteFromNumber(73728, 1.0666667f, 1.0666667f);
			AddChild(prepBackgrounds[i]);

			prepButtons[i] = ButtonBase.CreateNew(1f, 1f, SpriteLoader.GetSpriteLoader().CreateBlankSprite(1f, 1f, false), null, null);
			prepButtons[i].SpriteSwitchesEnabled = false;
			AddChild(prepButtons[i]);
		}	
		base.Setup(columnOffsets);

	}
	
	public void SetLine(LeaderboardWeekdayData _data, List<System.Type> _prepOptions)
	{
		Visible = true;

		rankText.Text = (_data.rank+1).ToString();
		nameText.Text = _data.name;
		damageText.Text = _data.damage.ToString();
		xpText.Text = _data.xp.ToString();
		pietyText.Text = _data.piety.ToString();

		// Victory is checked first, so a victorious record gets the victory icon whatever its
		// time. Otherwise a time of -1 selects the unfinished icon, and any other time selects the
		// death icon.
		if(_data.victory)
		{
			rankButton.normalSprite.ChangeSpriteTo(80901, 0f);
			rankButton.ToolTip = TextManager.Text("Leaderboard_VictoryTooltip");
		}
		else if(_data.time == -1)
		{	
			rankButton.normalSprite.ChangeSpriteTo(80897, 0f);
			rankButton.ToolTip = TextManager.Text("Leaderboard_DNFTooltip");
		}
		else
		{
			rankButton.normalSprite.ChangeSpriteTo(80896, 0f);
			rankButton.ToolTip = TextManager.Text("Leaderboard_DeathTooltip");
		}

		if(_data.time > -1)
		{
			// Times are whole seconds. 3725 shows as 1h2m, dropping the seconds, while 125 shows
			// as 2m5s, and -1 shows a dash.
			if(_data.time >= 3600)
			{
				int hours = Mathf.FloorToInt(_data.time / 3600);
				int minutes = Mathf.FloorToInt((_data.time - (hours * 3600)) / 60);
				timeText.Text = hours+"h"+minutes+"m";
			}
			else
			{
				int seconds = _data.time % 60;
				int minutes = Mathf.FloorToInt(_data.time / 60);
				timeText.Text = minutes+"m"+seconds+"s";
			}
		}
		else
		{
			timeText.Text = "-";
		}
			

		// The preps value is read as decimal digits, one per slot, padded on the left with zeros
		// to four digits, so 21 becomes 0021.
		StringBuilder prepBits = new StringBuilder(_data.preps.ToString());
		while(prepBits.Length < prepButtons.Length)
		{
			prepBits.Insert(0, "0");
		}
		
		int totalPrepVisible = 0;
		
		for(int i = 0; i < prepButtons.Length; i++)
		{
			// Slot i reads the digits from the right. For 0021, slot 0 gets 1, slot 1 gets 2, and
			// slots 2 and 3 get 0 and are hidden.
			int choiceIndex = int.Parse(prepBits[prepButtons.Length - i - 1]+"");
			
			if(choiceIndex == 0)
			{
				prepButtons[i].Visible = false;
				prepBackgrounds[i].Visible = false;
				continue;
			}
			
			// Each slot owns three consecutive entries in the options list, and a digit from 1 to
			// 3 picks one of them. Slot 1 with digit 2 uses entry 3 + 2 - 1 = 4.
			System.Type tryToGet = _prepOptions[i * 3 + choiceIndex - 1];
			BuildingSlot slotType;
			
			// An inventory item type is wrapped in a LockerSlot that carries a built item. This
			// lets every slot be shown through the BuildingSlot sprite, hue and text members.
			if(typeof(InventoryItem).IsAssignableFrom(tryToGet))
			{
				slotType = (LockerSlot)InstanceBuilder.Build(typeof(LockerSlot));
				(slotType as LockerSlot).Item = (InventoryItem)InstanceBuilder.Build(tryToGet);
			}
			else
			{
				slotType = (BuildingSlot)InstanceBuilder.Build(tryToGet);
			}
			
			prepButtons[i].normalSprite.ChangeSpriteTo(slotType.GetSpriteNumber(), slotType.GetHueShift());
			prepButtons[i].ToolTip = slotType.ListText+"\n!#m#!"+slotType.ToolTip;
			// Shown icons are packed from x 8.75 in steps of one unit, so hidden slots leave no
			// gaps. Each background sits just behind its icon and slightly offset from it.
			prepButtons[i].LocalPosition = new Vector3(8.75f+1f*totalPrepVisible, 0.1f);
			prepButtons[i].Visible = true;

			prepBackgrounds[i].LocalPosition = prepButtons[i].LocalPosition + new Vector3(-0.033333335f, -0.033333335f, 0.05f);
			prepBackgrounds[i].Visible = true;

			totalPrepVisible++;
		}
	}
}
