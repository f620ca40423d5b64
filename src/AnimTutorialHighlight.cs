/// <summary>
/// The tutorial's glowing highlight around a button.
/// </summary>
public static class AnimTutorialHighlight {
	public static AnimParticlesMesh CreateNew(float _width, float _height) {
		return AnimParticlesMesh.CreateNew("textures/UI/tutorialGlow", _width, _height);
	}
}
