using UnityEngine;

/// <summary>
/// One picture layer of a LayerSet. It shows while every one of its show flags is set and none of
/// its hide flags is.
/// </summary>
public class Layer : DDGameObject
{
	protected FlagsBase		showFlags;
	protected FlagsBase		hideFlags;
	protected SpriteBase	sprite;

	public Layer() : base()
	{
	}

	public static Layer CreateNew( FlagsBase _showFlags, FlagsBase _hideFlags, Mesh _mesh, string _textureName, string _layerName )
	{
		GameObject go = new GameObject( "Layer_" + _layerName );
		Layer newLayer = (Layer)go.AddComponent( typeof( Layer ) );
		newLayer.showFlags = _showFlags;
		newLayer.hideFlags = _hideFlags;

		newLayer.sprite = SpriteLoader.GetSpriteLoader().CreateMeshSprite( _textureName, _mesh );
		newLayer.sprite.name = "LayerSprite_" + _layerName;
		newLayer.AddChild( newLayer.sprite );
		newLayer.sprite.transform.localPosition = Vector3.zero;

		return newLayer;
	}

	public void ApplyFlags( FlagsBase _currentFlags )
	{
		Visible = _currentFlags.ContainsAll( showFlags ) && !_currentFlags.ContainsAny( hideFlags );
	}
}
