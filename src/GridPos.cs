/// <summary>
/// A block position on a grid level. Two positions are equal when x and y match; (-1, -1) marks
/// "no position yet".
/// </summary>
public class GridPos
{
	public int x;
	public int y;

	public GridPos()
	{
		x = -1;
		y = -1;
	}

	public GridPos(float _x, float _y)
	{
		x = (int)_x;
		y = (int)_y;
	}

	public GridPos(GridPos _pos)
	{
		x = _pos.x;
		y = _pos.y;
	}

	public override bool Equals(object _other)
	{
		GridPos other = _other as GridPos;
		return other != null && other.x == x && other.y == y;
	}

	public override int GetHashCode()
	{
		return x * 397 ^ y;
	}

	public static bool operator ==(GridPos _a, GridPos _b)
	{
		if (ReferenceEquals(_a, null))
			return ReferenceEquals(_b, null);
		return _a.Equals(_b);
	}

	public static bool operator !=(GridPos _a, GridPos _b)
	{
		return !(_a == _b);
	}

	public override string ToString()
	{
		return "(" + x + ", " + y + ")";
	}
}
