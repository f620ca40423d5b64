/// <summary>
/// Paper variations of SpriteLoader.CreatePaperSprite.
/// </summary>
public static class SpritePlane {
	public const int Middle = 1;
}
