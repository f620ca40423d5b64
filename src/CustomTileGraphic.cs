/// <summary>
/// Special tiles a tileset draws besides floors and walls.
/// </summary>
public enum CustomTileGraphic {
	StairsUpBL,
	StairsUpBR,
	StairsUpTL,
	StairsUpTR
}
