using UnityEngine;

/// <summary>
/// One entry of a god's piety log: the piety change, the icon shown beside it and its text.
/// Boon costs are paid whatever protection the player has.
/// </summary>
public class PietyEffectBase
{
	protected int pietyNum;
	protected int spriteNumber;
	protected string message;
	protected bool isBoonCost;

	public PietyEffectBase(int _pietyNum, int _spriteNumber, string _message, bool _isBoonCost)
	{
		pietyNum = _pietyNum;
		spriteNumber = _spriteNumber;
		message = _message;
		isBoonCost = _isBoonCost;
	}

	public int PietyNum
	{
		get { return pietyNum; }
	}

	public int SpriteNumber
	{
		get { return spriteNumber; }
	}

	public string Message
	{
		get { return message; }
	}

	public bool IsBoonCost
	{
		get { return isBoonCost; }
	}

	public override string ToString()
	{
		return GetType().Name + " (" + pietyNum + " piety) " + message;
	}
}
