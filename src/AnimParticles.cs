using UnityEngine;
using System;

/// <summary>
/// A particle emitter (fire, smoke) attached to an interface object; child emitters play with it.
/// </summary>
public class AnimParticles : DDGameObject {
	protected string textureName;
	protected Color[] colors;
	protected int maxParticles;
	protected ParticleShaderEnum shader;

	public AnimParticles() : base() {}

	/// <summary>
	/// The DDGameObject it hangs from, if any.
	/// </summary>
	public DDGameObject Parent {
		get { return transform.parent != null ? transform.parent.GetComponent<DDGameObject>() : null; }
	}

	public static AnimParticles CreateNew(string _textureName, float _minSize, float _maxSize, float _gravity, float _minLife, float _maxLife,
	                                      float _fade, int _minEmit, int _maxEmit, Color[] _colors, bool _mixColors,
	                                      Vector3 _position, Vector3 _positionRange, Vector3 _velocity, Vector3 _velocityRange,
	                                      bool _oneShot, bool _loop, float _rotation, int _maxParticles, ParticleShaderEnum _shader,
	                                      bool _worldSpace, int _frameRate, bool _autoDestroy) {
		AnimParticles particles = new GameObject("AnimParticles - " + _textureName).AddComponent<AnimParticles>();
		particles.textureName = _textureName;
		particles.colors = _colors;
		particles.maxParticles = _maxParticles;
		particles.shader = _shader;
		return particles;
	}

	public void AddChildAnim(AnimParticles _child) {
		AddChild(_child);
	}

	/// <summary>
	/// Shows the emitter; nothing is drawn.
	/// </summary>
	public void Play(float _delay, bool _loop) {
		Visible = true;
	}
}
