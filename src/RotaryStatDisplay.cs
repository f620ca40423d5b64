/*
 * Shows a number as three digit sprites over a blank button, which sits behind them at z 1 with
 * its sounds off. CreateNew lays out the digits a third of a unit apart. SetValue splits a value
 * into hundreds, tens and units and redraws each digit from one sprite sheet.
 */
using UnityEngine;
using System.Collections.Generic;

public class RotaryStatDisplay : StatDisplay
{
	protected List<SpriteBase> digits;
	
	
	public RotaryStatDisplay()
	{
	}
	
	public static RotaryStatDisplay CreateNew(float _buttonWidth, float _buttonHeight, Vector2 _buttonOffset)
	{
		GameObject gObj = new GameObject();
		RotaryStatDisplay rsdTemp = (RotaryStatDisplay)gObj.AddComponent(typeof(RotaryStatDisplay));
		
		rsdTemp.Width = _buttonWidth;
		rsdTemp.Height = _buttonHeight;
		SpriteBase spr = SpriteLoader.GetSpriteLoader().CreateBlankSprite(_buttonWidth, _buttonHeight, false);
		rsdTemp.imageButton = ButtonBase.CreateNew(_buttonWidth, _buttonHeight, spr, spr, spr, spr);
		rsdTemp.AddChild(rsdTemp.imageButton);
		rsdTemp.imageButton.transform.localPosition = new Vector3(_buttonOffset.x, _buttonOffset.y, 1f);
		rsdTemp.imageButton.PlaySounds = false;
		
		rsdTemp.digits = new List<SpriteBase>();
		
		Vector3 nextPos = new Vector3(-0.033333335f, -0.2f, 0f);
		
		rsdTemp.digits.Add(SpriteLoader.GetSpriteLoader().GetSpriteFromNumber(28672, 0.36666667f, 1.2666667f));
		rsdTemp.AddChild(rsdTemp.digits[0]);
		// The digits are placed by world position rather than local position.
		rsdTemp.digits[0].transform.position = nextPos;
		
		nextPos += new Vector3(0.33333334f, 0f, 0f);
		rsdTemp.digits.Add(SpriteLoader.GetSpriteLoader().GetSpriteFromNumber(28673, 0.36666667f, 1.2666667f));
		rsdTemp.AddChild(rsdTemp.digits[1]);
		rsdTemp.digits[1].transform.position = nextPos;
		
		nextPos += new Vector3(0.33333334f, 0f, 0f);
		rsdTemp.digits.Add(SpriteLoader.GetSpriteLoader().GetSpriteFromNumber(28674, 0.36666667f, 1.2666667f));
		rsdTemp.AddChild(rsdTemp.digits[2]);
		rsdTemp.digits[2].transform.position = nextPos;
		
		return rsdTemp;
	}


	public void SetValue(int _value)
	{
		int hundreds, tens;
		int units = 0;
		
		SpriteSheet numFirstSS = SpriteLoader.GetSpriteLoader().GetSpriteSheet(28672);
		
		// For 472 this gives 4, 7 and 2. A leading zero is drawn with sheet index 10 instead of 0,
		// so 7 shows indices 10, 10 and 7. For 105 the tens digit stays 0 because the value is not
		// below 99.
		hundreds = _value / 100;
		tens = (_value - hundreds * 100) / 10;
		units = _value - hundreds * 100 - tens * 10;
		
		if(hundreds == 0)
			hundreds = 10;
		numFirstSS.ChangeSpriteTo(digits[0], hundreds);
		
		if(tens == 0 && _value < 99)
			tens = 10;
		numFirstSS.ChangeSpriteTo(digits[1], tens);
		
		numFirstSS.ChangeSpriteTo(digits[2], units);
	}
}
