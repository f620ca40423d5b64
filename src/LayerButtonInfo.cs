using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// A clickable area read from a layer file: where it sits, its outline and the layer flags it
/// sets when hovered and when selected.
/// </summary>
public class LayerButtonInfo
{
	public Vector3			position;
	public List<Vector2>	verts;
	public List<int>		tris;
	public FlagsBase		hoverFlags;
	public FlagsBase		selectedFlags;

	public LayerButtonInfo()
	{
		verts	= new List<Vector2>();
		tris	= new List<int>();
		hoverFlags		= new FlagsBase();
		selectedFlags	= new FlagsBase();
	}
}
