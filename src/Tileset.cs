/// <summary>
/// The tile art of a grid level. It remembers which blocks it drew as walls, so re-applying it
/// after terrain changes can count the walls that were destroyed.
/// </summary>
public class Tileset
{
	protected string tileSetName;
	protected bool[,] wallDrawn;

	public Tileset(string _tileSetName)
	{
		tileSetName = _tileSetName;
	}

	public string TileSetName
	{
		get { return tileSetName; }
	}

	/// <summary>
	/// Redraws the blocks flagged Dirty and clears the flag. Returns how many of them were walls
	/// and are walls no more.
	/// </summary>
	public int ReApplyTo(GridLevel _grid)
	{
		if (wallDrawn == null || wallDrawn.GetLength(0) != _grid.xBlocks || wallDrawn.GetLength(1) != _grid.yBlocks)
		{
			wallDrawn = new bool[_grid.xBlocks, _grid.yBlocks];
			for (int i = 0; i < _grid.xBlocks; i++)
				for (int j = 0; j < _grid.yBlocks; j++)
					wallDrawn[i, j] = _grid.IsWall(i, j);
		}

		int destroyed = 0;
		for (int i = 0; i < _grid.xBlocks; i++)
		{
			for (int j = 0; j < _grid.yBlocks; j++)
			{
				GridBlock block = _grid.terrain[i, j];
				if ((block.Flags & GridFlags.Dirty) == 0)
					continue;
				bool isWall = _grid.IsWall(i, j);
				if (wallDrawn[i, j] && !isWall)
					destroyed++;
				wallDrawn[i, j] = isWall;
				block.Flags &= ~GridFlags.Dirty;
			}
		}
		return destroyed;
	}

	/// <summary>
	/// A special tile from the tileset's texture: a strip of 32 pixel tiles in the order of
	/// CustomTileGraphic.
	/// </summary>
	public SpriteBase GetCustomTile(CustomTileGraphic _graphic)
	{
		SpriteBase sprite = SpriteLoader.GetSpriteLoader().CreateSprite("textures/tilesets/" + tileSetName, 128, 32, 1f, 1f);
		sprite.SetUVs(new UnityEngine.Vector4((int)_graphic * 32, 0, (int)_graphic * 32 + 32, 32));
		return sprite;
	}
}
