/*
 * A toggle button whose look is shown through flags on a LayerSet rather than through its own
 * sprites. Its hit area is a mesh collider built from the given mesh, and its width and height
 * come from that collider's bounds. Hovering, leaving, and the enabled and disabled looks each
 * queue LayerFlagSetEvents for the hover and select flags, followed by a LayerSetUpdateEvent for
 * the layer.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class LayerToggleButton : ToggleButton
{
	protected LayerSet parentLayer;
	protected FlagsBase selectFlags;
	protected FlagsBase hoverFlags;
	
	protected bool showDisabled;
	
	public override bool Visible
	{
		get
		{
			return base.Visible;
		}
		set
		{
			base.Visible = value;
		}
	}
	
	public bool ShowDisabled
	{
		get { return showDisabled; }
		set
		{
			showDisabled = value;
		}
	}
	
	public override float Width
	{
		get { return collider.bounds.size.x; }
	}
	
	public override float Height
	{
		get { return collider.bounds.size.y; }
	}
	
	protected override void SetupDDGameObject()
	{
		base.SetupDDGameObject();
		// Starts untoggled, with empty toggle maps sized for two mouse-event entries each.
		toggledOn = false;
		toggleTypes = new Dictionary<MouseEventToggles, List<Type>>(2);
		toggleArgs = new Dictionary<MouseEventToggles, List<object[]>>(2);
	}
	
	public static LayerToggleButton CreateNew(Mesh _collisionMesh, LayerSet _parentLayer,
												FlagsBase _selectFlags, FlagsBase _hoverFlags)
	{
		GameObject layerToggleButton = new GameObject("LayerToggleButton");
		LayerToggleButton ltb = layerToggleButton.AddComponent(typeof(LayerToggleButton)) as LayerToggleButton;
		ltb.parentLayer = _parentLayer;
		ltb.selectFlags = _selectFlags;
		ltb.hoverFlags = _hoverFlags;
		ltb.showDisabled = false;
		
		ButtonAttach buttonAttach = ltb.gameObject.AddComponent(typeof(ButtonAttach)) as ButtonAttach;
		MeshCollider collider = ltb.gameObject.AddComponent(typeof(MeshCollider)) as MeshCollider;
		collider.sharedMesh = _collisionMesh;
		buttonAttach.Button = ltb;
		
		return ltb;
	}
	
	public override void MouseOver()
	{
		// Flags change only while the button is enabled, but the layer update is queued either
		// way. The select flag is re-sent with the current toggle state so that hovering doesn't
		// lose it.
		if (buttonEnabled)
		{
			EventManager.AddEvent(new LayerFlagSetEvent(parentLayer, hoverFlags, true));
			EventManager.AddEvent(new LayerFlagSetEvent(parentLayer, selectFlags, toggledOn));
		}
		EventManager.AddEvent(new LayerSetUpdateEvent(parentLayer));
		if (tooltip.Length > 0)
		{
			if (buttonEnabled || ShowTooltipsWhenDisabled)
				EventManager.AddEvent(new ShowMouseOverButtonEvent(tooltip, this));
		}
	}
	
	public override void MouseOut()
	{
		if (buttonEnabled)
		{
			EventManager.AddEvent(new LayerFlagSetEvent(parentLayer, hoverFlags, false));
			EventManager.AddEvent(new LayerFlagSetEvent(parentLayer, selectFlags, toggledOn));
		}
		EventManager.AddEvent(new LayerSetUpdateEvent(parentLayer));
		EventManager.AddEvent(new HideMouseOverButtonEvent());
	}
	
	/// <summary>
	/// Press and release do nothing here, so clicking by itself changes no toggle state through
	/// these methods.
	/// </summary>
	public virtual void MouseDown()
	{
	}
	
	public override void MouseUp()
	{
	}
	
	public override void LookDisabled()
	{
		EventManager.AddEvent(new LayerFlagSetEvent(parentLayer, hoverFlags, false));
		// ShowDisabled decides whether a disabled button shows its select flag.
		EventManager.AddEvent(new LayerFlagSetEvent(parentLayer, selectFlags, showDisabled));
		EventManager.AddEvent(new LayerSetUpdateEvent(parentLayer));
	}
	
	public override void LookEnabled()
	{
		EventManager.AddEvent(new LayerFlagSetEvent(parentLayer, hoverFlags, false));
		EventManager.AddEvent(new LayerFlagSetEvent(parentLayer, selectFlags, false));
		EventManager.AddEvent(new LayerSetUpdateEvent(parentLayer));
	}
}
