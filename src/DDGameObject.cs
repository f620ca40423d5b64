using UnityEngine;

/// <summary>
/// Base of every interface object: a MonoBehaviour with a size, a position and a visibility that
/// its children follow. The origin is the bottom left corner.
/// </summary>
public class DDGameObject : MonoBehaviour {
	protected float width;
	protected float height;
	protected Material material;
	protected bool lockVisibility;

	public DDGameObject() {}

	public virtual float Width {
		get { return width; }
		set { width = value; }
	}

	public virtual float Height {
		get { return height; }
		set { height = value; }
	}

	public float HalfWidth {
		get { return Width / 2f; }
	}

	public float HalfHeight {
		get { return Height / 2f; }
	}

	/// <summary>
	/// Hiding deactivates the object. Children follow unless they lock their own visibility, so a
	/// locked child keeps the state it was given when its parent is shown again. A sprite that is a
	/// button's hit area (its ButtonAttach) only hides its renderer, so it keeps catching the mouse
	/// while the button shows another state's sprite.
	/// </summary>
	public virtual bool Visible {
		get { return gameObject.activeSelf && (GetComponent<Renderer>() == null || GetComponent<Renderer>().enabled); }
		set {
			bool hitArea = this is SpriteBase && GetComponent<ButtonAttach>() != null && GetComponent<Renderer>() != null;
			gameObject.SetActive(value || hitArea);
			if (hitArea)
				GetComponent<Renderer>().enabled = value;
			foreach (Transform child in transform) {
				DDGameObject ddChild = child.GetComponent<DDGameObject>();
				if (ddChild != null && !ddChild.LockVisibility) {
					ddChild.Visible = value;
				}
			}
		}
	}

	public bool LockVisibility {
		get { return lockVisibility; }
		set { lockVisibility = value; }
	}

	public Vector3 LocalPosition {
		get { return transform.localPosition; }
		set { transform.localPosition = value; }
	}

	public Vector3 Position {
		get { return transform.position; }
	}

	/// <summary>
	/// A material of this object's own, copied from the shared one on first use, so colour changes
	/// do not reach other sprites of the same texture.
	/// </summary>
	public Material Material {
		get {
			if (material == null && renderer != null) {
				material = (Material)UnityEngine.Object.Instantiate(renderer.sharedMaterial);
				renderer.material = material;
			}
			return material;
		}
	}

	/// <summary>
	/// True when the mouse lies inside the rectangle from the world position up by Width and Height.
	/// </summary>
	public bool IsUnderMouse {
		get {
			if (Camera.main == null) {
				return false;
			}
			Vector3 mouse = Camera.main.ScreenToWorldPoint(Input.mousePosition);
			Vector3 pos = transform.position;
			return mouse.x >= pos.x && mouse.x <= pos.x + Width && mouse.y >= pos.y && mouse.y <= pos.y + Height;
		}
	}

	public static DDGameObject CreateNew(float _width, float _height) {
		DDGameObject ddObject = new GameObject("DDGameObject").AddComponent<DDGameObject>();
		ddObject.width = _width;
		ddObject.height = _height;
		return ddObject;
	}

	public virtual void Awake() {
		SetupDDGameObject();
	}

	public virtual void Update() {
	}

	protected virtual void SetupDDGameObject() {
	}

	/// <summary>
	/// The child keeps its local position, so it lands at the same offset from its new parent.
	/// </summary>
	public void AddChild(MonoBehaviour _child) {
		Vector3 localPos = _child.transform.localPosition;
		_child.transform.parent = transform;
		_child.transform.localPosition = localPos;
	}

	public void RemoveChild(MonoBehaviour _child) {
		if (_child.transform.parent == transform) {
			_child.transform.parent = null;
		}
	}

	public virtual void Destroy() {
		if (material != null) {
			UnityEngine.Object.Destroy(material);
			material = null;
		}
		UnityEngine.Object.Destroy(gameObject);
	}

	public void MoveOffScreen() {
		transform.position = new Vector3(-1000f, -1000f, transform.position.z);
	}

	/// <summary>
	/// Places this object _offset to the right of _other, on the same line, both under the same
	/// parent. The pixel arguments nudge it further (30 pixels to a unit).
	/// </summary>
	public void AlignWith(DDGameObject _other, float _offset, int _pixelsX = 0, int _pixelsY = 0) {
		Vector3 otherPos = _other.LocalPosition;
		LocalPosition = new Vector3(otherPos.x + _offset + _pixelsX / 30f, otherPos.y + _pixelsY / 30f, LocalPosition.z);
	}

	/// <summary>
	/// Snaps x and y to the 1/30 pixel grid, keeping z.
	/// </summary>
	public static Vector3 NormalisePixels(Vector3 _position) {
		return new Vector3(Mathf.Round(_position.x * 30f) / 30f, Mathf.Round(_position.y * 30f) / 30f, _position.z);
	}

	public void NormaliseAllPixels() {
		transform.position = NormalisePixels(transform.position);
		foreach (Transform child in transform) {
			DDGameObject ddChild = child.GetComponent<DDGameObject>();
			if (ddChild != null) {
				ddChild.NormaliseAllPixels();
			}
		}
	}
}
