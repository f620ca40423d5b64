using UnityEngine;

/// <summary>
/// Holds the templates that buttons and panels are copied from. The templates sit under an
/// inactive holder, so they never update or show, while their copies come out active.
/// </summary>
public class ResourcePreloader : SingletonBehaviour<ResourcePreloader>
{
	private GameObject boxButtonBasePrefab;
	private GameObject meshButtonBasePrefab;
	private GameObject paperTextButtonPrefab;
	private GameObject deathPanelPrefab;
	private GameObject itemInfoPanelPrefab;

	public Object BoxButtonBasePrefab { get { return boxButtonBasePrefab; } }
	public Object MeshButtonBasePrefab { get { return meshButtonBasePrefab; } }
	public Object PaperTextButtonPrefab { get { return paperTextButtonPrefab; } }
	public Object DeathPanelPrefab { get { return deathPanelPrefab; } }
	public Object ItemInfoPanelPrefab { get { return itemInfoPanelPrefab; } }

	protected override void Awake()
	{
		base.Awake();
		GameObject holder = new GameObject("Prefabs");
		holder.transform.parent = transform;
		holder.SetActive(false);

		boxButtonBasePrefab = MakeButtonPrefab(holder, "BoxButtonBase", typeof(ButtonBase), typeof(BoxCollider));
		meshButtonBasePrefab = MakeButtonPrefab(holder, "MeshButtonBase", typeof(ButtonBase), typeof(MeshCollider));
		paperTextButtonPrefab = MakeButtonPrefab(holder, "PaperTextButton", typeof(PaperTextButton), typeof(BoxCollider));
		deathPanelPrefab = MakePrefab(holder, "DeathPanel");
		deathPanelPrefab.AddComponent(typeof(DeathPanel));
		itemInfoPanelPrefab = MakePrefab(holder, "ItemInfoPanel");
		itemInfoPanelPrefab.AddComponent(typeof(ItemInfoPanel));
	}

	private static GameObject MakePrefab(GameObject _holder, string _name)
	{
		GameObject prefab = new GameObject(_name);
		prefab.transform.parent = _holder.transform;
		return prefab;
	}

	/// <summary>
	/// A button with its ButtonAttach pointing at it and the collider the mouse hits.
	/// </summary>
	private static GameObject MakeButtonPrefab(GameObject _holder, string _name, System.Type _buttonType, System.Type _colliderType)
	{
		GameObject prefab = MakePrefab(_holder, _name);
		ButtonBase button = (ButtonBase)prefab.AddComponent(_buttonType);
		prefab.AddComponent(_colliderType);
		ButtonAttach attach = (ButtonAttach)prefab.AddComponent(typeof(ButtonAttach));
		attach.Button = button;
		return prefab;
	}
}
