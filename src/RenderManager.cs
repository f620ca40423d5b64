using UnityEngine;

/// <summary>
/// Renders the scene at the game's own resolution and scales it to the window with the chosen
/// filter. Until a filter is chosen (Reset) the scene is drawn straight to the window.
/// </summary>
public class RenderManager : MonoBehaviour
{
	private static FilterModeEnum filterMode = FilterModeEnum.Reset;

	public static void SetRenderScaling(FilterModeEnum _filter)
	{
		filterMode = _filter;
	}

	/// <summary>
	/// True while the whole scene goes through the scaled render, which is the case once a filter
	/// has been chosen.
	/// </summary>
	public static bool GetFullSceneRender()
	{
		return filterMode != FilterModeEnum.Reset;
	}
}
