/// <summary>
/// Blending used by a particle effect.
/// </summary>
public enum ParticleShaderEnum
{
	additive,
	alpha_blended
}
