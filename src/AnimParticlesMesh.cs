using UnityEngine;

/// <summary>
/// A glowing frame that pulses around an object, as the tutorial highlights buttons with.
/// </summary>
public class AnimParticlesMesh : DDGameObject {
	protected const float PulsePeriod = 1f;

	protected SpriteBase glowSprite;
	protected float time;

	public AnimParticlesMesh() : base() {}

	public static AnimParticlesMesh CreateNew(string _textureName, float _width, float _height) {
		AnimParticlesMesh mesh = new GameObject("AnimParticlesMesh").AddComponent<AnimParticlesMesh>();
		mesh.width = _width;
		mesh.height = _height;
		mesh.glowSprite = SpriteLoader.GetSpriteLoader().CreateBorderedSprite(_textureName, new Vector4(0f, 0f, 32f, 32f), _width + 0.4f, _height + 0.4f, 10, 10, false);
		mesh.AddChild(mesh.glowSprite);
		mesh.glowSprite.LocalPosition = new Vector3(-0.2f, -0.2f, 0f);
		return mesh;
	}

	/// <summary>
	/// The glow's alpha swings between 0.3 and 1.
	/// </summary>
	public override void Update() {
		time += Time.deltaTime;
		float alpha = 0.65f + 0.35f * Mathf.Sin(time * 2f * (float)System.Math.PI / PulsePeriod);
		glowSprite.Material.color = new Color(1f, 1f, 1f, alpha);
	}
}
