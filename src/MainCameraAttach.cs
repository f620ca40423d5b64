/*
 * Sets the far clip plane to 3 during culling whenever RenderManager reports a full-scene render,
 * and restores it to 50 after each render.
 */
using UnityEngine;

class MainCameraAttach : MonoBehaviour {
	public MainCameraAttach() : base() {
	}
	
	public void OnPreCull() {
        if (RenderManager.GetFullSceneRender())
        {
            camera.farClipPlane = 3.0f;
        }
        else
        {
            camera.farClipPlane = 50.0f;
        }
	}

	public void OnPostRender() {
		camera.farClipPlane = 50.0f;
	}
}
