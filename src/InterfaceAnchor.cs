/*
 * Creates named anchor objects with a fixed in-game size and registers each one with whichever
 * interface manager exists. If neither manager exists, the anchor goes into a shared static list.
 * Destroy unregisters the anchor before destroying the object.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class InterfaceAnchor : DDGameObject
{
	public InterfaceAnchor()
	{
	}

	public string Name
	{
		get
		{
			return this.anchorName;
		}
	}

	public Vector3 CenterPointWorld
	{
		get
		{
			// The centre is the world position plus half the stored size, with z left at 0. For
			// example, position (2, 3) with size 4 by 2 gives (4, 4, 0).
			return new Vector3
			{
				x = this.transform.position.x + this.width / 2f,
				y = this.transform.position.y + this.height / 2f
			};
		}
	}

	public static InterfaceAnchor CreateNew(string _anchorName, float _inGameWidth, float _inGameHeight)
	{
		GameObject gameObject = new GameObject();
		InterfaceAnchor interfaceAnchor = (InterfaceAnchor)gameObject.AddComponent(typeof(InterfaceAnchor));
		gameObject.name = _anchorName;
		interfaceAnchor.anchorName = _anchorName;
		interfaceAnchor.width = _inGameWidth;
		interfaceAnchor.height = _inGameHeight;
		// GameManager's manager is preferred over KingdomManager's. Only when both are null is the
		// anchor kept in danglingAnchors.
		if (GameManager.interfaceManager != null)
		{
			GameManager.interfaceManager.AddInterfaceAnchor(interfaceAnchor);
		}
		else if (KingdomManager.interfaceManager != null)
		{
			KingdomManager.interfaceManager.AddInterfaceAnchor(interfaceAnchor);
		}
		else
		{
			InterfaceAnchor.danglingAnchors.Add(interfaceAnchor);
		}
		return interfaceAnchor;
	}

	/// <summary>
	/// Removes itself from the game manager, the dangling list, or the kingdom manager.
	/// </summary>
	public override void Destroy()
	{
		// The lookup order here is GameManager, then the dangling list, then KingdomManager.
		// CreateNew instead checks KingdomManager before falling back to the list.
		if (GameManager.interfaceManager != null)
		{
			GameManager.interfaceManager.RemoveInterfaceAnchor(this);
		}
		else if (InterfaceAnchor.danglingAnchors.Contains(this))
		{
			InterfaceAnchor.danglingAnchors.Remove(this);
		}
		else if (KingdomManager.interfaceManager != null)
		{
			KingdomManager.interfaceManager.RemoveInterfaceAnchor(this);
		}
		base.Destroy();
	}

	protected string anchorName;

	/// <summary>
	/// Shared by every anchor. It collects the anchors created while no interface manager existed.
	/// </summary>
	public static List<InterfaceAnchor> danglingAnchors = new List<InterfaceAnchor>();
}
