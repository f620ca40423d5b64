using UnityEngine;

/// <summary>
/// The kingdom scene's animation object; the animations themselves are run by their handlers.
/// </summary>
public class AnimationManager : MonoBehaviour
{
}
