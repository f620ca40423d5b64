using UnityEngine;

/// <summary>
/// A full view built from a layer file: the kingdom or the main map. Buildings take their
/// buttons from its LayerSet.
/// </summary>
public class LayerPanelBase : DDGameObject
{
	protected LayerSet	layerSet;

	public LayerPanelBase() : base()
	{
	}

	public LayerSet LayerSet	{ get{ return layerSet; } }

	/// <summary>
	/// _layerFile is a path under Resources, as LayerSet.CreateNew takes it.
	/// </summary>
	public static LayerPanelBase CreateNew( string _name, string _layerFile )
	{
		GameObject go = new GameObject( _name );
		LayerPanelBase panel = (LayerPanelBase)go.AddComponent( typeof( LayerPanelBase ) );
		panel.layerSet = LayerSet.CreateNew( _layerFile );
		panel.AddChild( panel.layerSet );
		panel.layerSet.transform.localPosition = Vector3.zero;
		return panel;
	}
}
