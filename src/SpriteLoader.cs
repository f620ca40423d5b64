using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Builds every sprite of the interface: a GameObject with a MeshFilter, a MeshRenderer and a
/// SpriteBase. Plain sprites are a unit quad scaled to their size; bordered sprites are a nine
/// part mesh of their real size, so their corners keep their pixel size. Materials are cached per
/// texture and hue.
/// </summary>
public class SpriteLoader {
	private static SpriteLoader spriteLoader;

	// Textures of the score screen, dropped by UnloadScoreSceneTextures.
	private static readonly string[] scoreSceneTextures = {
		"textures/UI/panels/ScoreAtlas",
		"textures/UI/panels/LeaderboardAtlas"
	};

	protected Dictionary<string, Material> materials = new Dictionary<string, Material>();
	protected Dictionary<string, string> materialScenes = new Dictionary<string, string>();
	protected Dictionary<int, SpriteSheet> spriteSheets = new Dictionary<int, SpriteSheet>();

	protected SpriteLoader() {
		spriteSheets[(int)SpriteSheets.PaperButtonSheet] = new SpriteSheet("textures/UI/buttons/PaperButtonSheet", 720, 330, 240, 66);
		spriteSheets[(int)SpriteSheets.PaperButtonSmallSheet] = new SpriteSheet("textures/UI/buttons/PaperButtonSmallSheet", 360, 165, 120, 33);
		spriteSheets[(int)SpriteSheets.LeaderboardSideButtons] = new SpriteSheet("textures/UI/buttons/LeaderboardSideButtons", 256, 256, 64, 64);
	}

	public static SpriteLoader GetSpriteLoader() {
		if (spriteLoader == null) {
			spriteLoader = new SpriteLoader();
		}
		return spriteLoader;
	}

	//
	// Sheets
	//

	/// <summary>
	/// Sheets not registered by name are 1024 pixel textures of 32 pixel frames, named after the
	/// sheet number.
	/// </summary>
	public SpriteSheet GetSpriteSheet(int _sheetNumber) {
		int sheetNumber = _sheetNumber & ~0x3FF;
		SpriteSheet sheet;
		if (!spriteSheets.TryGetValue(sheetNumber, out sheet)) {
			sheet = new SpriteSheet("textures/sprites/sheet" + (sheetNumber >> 10), 1024, 1024, 32, 32);
			spriteSheets[sheetNumber] = sheet;
		}
		return sheet;
	}

	public string GetPathFromSpriteNumber(int _spriteNumber) {
		return GetSpriteSheet(_spriteNumber).TextureName;
	}

	//
	// Materials
	//

	public Material GetMaterial(string _textureName, float _hueShift) {
		string key = _textureName + "|" + _hueShift;
		Material cached;
		if (materials.TryGetValue(key, out cached) && cached != null) {
			return cached;
		}

		Texture texture = Resources.Load(_textureName) as Texture;
		if (_hueShift != 0 && texture is Texture2D) {
			texture = HueRotator.ShiftTextureHue((Texture2D)texture, _hueShift);
		}

		Material newMaterial = new Material();
		newMaterial.name = key;
		newMaterial.mainTexture = texture;
		materials[key] = newMaterial;
		materialScenes[key] = Application.loadedLevelName;
		return newMaterial;
	}

	/// <summary>
	/// A coloured material is not shared: each call gets its own copy.
	/// </summary>
	public Material GetMaterial(string _textureName, float _hueShift, Color _color) {
		return GetMaterialWithColor(GetMaterial(_textureName, _hueShift), _color);
	}

	public Material GetMaterialWithColor(Material _material, Color _color) {
		Material newMaterial = (Material)UnityEngine.Object.Instantiate(_material);
		newMaterial.color = _color;
		return newMaterial;
	}

	public void UnloadGameSceneTextures() {
		List<string> keys = new List<string>();
		foreach (KeyValuePair<string, string> entry in materialScenes) {
			if (entry.Value == "GameplayScene") {
				keys.Add(entry.Key);
			}
		}
		UnloadMaterials(keys);
	}

	public void UnloadScoreSceneTextures() {
		List<string> keys = new List<string>();
		foreach (string key in materials.Keys) {
			foreach (string texture in scoreSceneTextures) {
				if (key.StartsWith(texture + "|")) {
					keys.Add(key);
				}
			}
		}
		UnloadMaterials(keys);
	}

	private void UnloadMaterials(List<string> _keys) {
		foreach (string key in _keys) {
			UnityEngine.Object.Destroy(materials[key]);
			materials.Remove(key);
			materialScenes.Remove(key);
		}
	}

	//
	// Meshes
	//

	public Mesh CreateMeshPlane(List<Vector2> _vertices, List<Vector2> _uvs, List<int> _triangles) {
		Vector3[] vertices = new Vector3[_vertices.Count];
		Vector3[] normals = new Vector3[_vertices.Count];
		for (int i = 0; i < _vertices.Count; i++) {
			vertices[i] = new Vector3(_vertices[i].x, _vertices[i].y, 0f);
			normals[i] = new Vector3(0f, 0f, -1f);
		}

		Mesh mesh = new Mesh();
		mesh.vertices = vertices;
		mesh.normals = normals;
		mesh.uv = _uvs.ToArray();
		mesh.triangles = _triangles.ToArray();
		return mesh;
	}

	/// <summary>
	/// A quad from (0,0) to (_width,_height); the vertex order is the one SpriteBase.SetUVs uses:
	/// bottom left, bottom right, top left, top right.
	/// </summary>
	protected Mesh CreateQuad(float _width, float _height) {
		List<Vector2> vertices = new List<Vector2> {
			new Vector2(0f, 0f), new Vector2(_width, 0f), new Vector2(0f, _height), new Vector2(_width, _height)
		};
		List<Vector2> uvs = new List<Vector2> {
			new Vector2(0f, 0f), new Vector2(1f, 0f), new Vector2(0f, 1f), new Vector2(1f, 1f)
		};
		return CreateMeshPlane(vertices, uvs, new List<int> { 0, 2, 1, 2, 3, 1 });
	}

	/// <summary>
	/// A grid mesh over the given x and y edges (world units) and their texture coordinates.
	/// </summary>
	protected Mesh CreateGridMesh(float[] _xs, float[] _ys, float[] _us, float[] _vs) {
		List<Vector2> vertices = new List<Vector2>();
		List<Vector2> uvs = new List<Vector2>();
		List<int> triangles = new List<int>();
		int columns = _xs.Length;
		for (int row = 0; row < _ys.Length; row++) {
			for (int col = 0; col < columns; col++) {
				vertices.Add(new Vector2(_xs[col], _ys[row]));
				uvs.Add(new Vector2(_us[col], _vs[row]));
			}
		}
		for (int row = 0; row < _ys.Length - 1; row++) {
			for (int col = 0; col < columns - 1; col++) {
				int bl = row * columns + col;
				int br = bl + 1;
				int tl = bl + columns;
				int tr = tl + 1;
				triangles.AddRange(new int[] { bl, tl, br, tl, tr, br });
			}
		}
		return CreateMeshPlane(vertices, uvs, triangles);
	}

	//
	// Sprites
	//

	protected SpriteBase CreateSpriteObject(string _name, Mesh _mesh) {
		GameObject go = new GameObject(_name);
		MeshFilter meshFilter = go.AddComponent<MeshFilter>();
		meshFilter.sharedMesh = _mesh;
		go.AddComponent<MeshRenderer>();
		return go.AddComponent<SpriteBase>();
	}

	/// <summary>
	/// A unit quad scaled to the given size, so SpriteBase.Width and Height resize it.
	/// </summary>
	protected SpriteBase CreateQuadSprite(string _textureName, float _width, float _height, float _hueShift) {
		SpriteBase sprite = CreateSpriteObject(_textureName, CreateQuad(1f, 1f));
		sprite.transform.localScale = new Vector3(_width, _height, 1f);
		sprite.InitialiseDimensions(_width, _height);
		sprite.SetTexture(_textureName, _hueShift);
		return sprite;
	}

	public SpriteBase CreateSprite(string _textureName, Vector4 _uvOffsets, float _width, float _height) {
		return CreateSprite(_textureName, _uvOffsets, _width, _height, 0f);
	}

	public SpriteBase CreateSprite(string _textureName, Vector4 _uvOffsets, float _width, float _height, float _hueShift) {
		SpriteBase sprite = CreateQuadSprite(_textureName, _width, _height, _hueShift);
		sprite.SetUVs(_uvOffsets);
		return sprite;
	}

	/// <summary>
	/// The whole texture of the given pixel size, shown at the given size.
	/// </summary>
	public SpriteBase CreateSprite(string _textureName, int _textureWidth, int _textureHeight, float _width, float _height) {
		SpriteBase sprite = CreateQuadSprite(_textureName, _width, _height, 0f);
		sprite.textureWidth = _textureWidth;
		sprite.textureHeight = _textureHeight;
		sprite.SetUVs(new Vector4(0f, 0f, _textureWidth, _textureHeight));
		return sprite;
	}

	/// <summary>
	/// The whole texture at one unit per 30 pixels.
	/// </summary>
	public SpriteBase CreateSprite(string _textureName, int _textureWidth, int _textureHeight) {
		return CreateSprite(_textureName, _textureWidth, _textureHeight, _textureWidth / 30f, _textureHeight / 30f);
	}

	public SpriteBase GetSpriteFromNumber(int _spriteNumber, float _width, float _height) {
		return GetSpriteFromNumber(_spriteNumber, _width, _height, 0f);
	}

	public SpriteBase GetSpriteFromNumber(int _spriteNumber, float _width, float _height, float _hueShift) {
		SpriteSheet sheet = GetSpriteSheet(_spriteNumber);
		SpriteBase sprite = CreateQuadSprite(sheet.TextureName, _width, _height, _hueShift);
		sheet.ChangeSpriteTo(sprite, _spriteNumber & 0x3FF);
		sprite.SetSpriteNumber(_spriteNumber);
		return sprite;
	}

	public SpriteBase CreateBlankSprite() {
		return CreateBlankSprite(1f, 1f, false);
	}

	/// <summary>
	/// An untextured white rectangle, usually tinted with SetColor; it can carry a collider that
	/// covers it.
	/// </summary>
	public SpriteBase CreateBlankSprite(float _width, float _height, bool _addCollider = false) {
		SpriteBase sprite = CreateQuadSprite("textures/blank", _width, _height, 0f);
		if (_addCollider) {
			BoxCollider collider = sprite.gameObject.AddComponent<BoxCollider>();
			collider.size = new Vector3(1f, 1f, 0f);
			collider.center = new Vector3(0.5f, 0.5f, 0f);
		}
		return sprite;
	}

	public SpriteBase CreateMeshSprite(string _textureName, Mesh _mesh) {
		SpriteBase sprite = CreateSpriteObject(_textureName, _mesh);
		sprite.SetTexture(_textureName);
		sprite.InitialiseDimensions(sprite.Width, sprite.Height);
		return sprite;
	}

	/// <summary>
	/// A copy of the sprite's texture, hue and UVs at a new size.
	/// </summary>
	public SpriteBase CloneSprite(SpriteBase _sprite, float _width, float _height) {
		Mesh sourceMesh = _sprite.GetComponent<MeshFilter>().sharedMesh;
		float sourceWidth = _sprite.Width;
		float sourceHeight = _sprite.Height;
		Vector3 scale = _sprite.transform.localScale;

		Vector3[] vertices = (Vector3[])sourceMesh.vertices.Clone();
		for (int i = 0; i < vertices.Length; i++) {
			vertices[i] = new Vector3(sourceWidth == 0 ? vertices[i].x : vertices[i].x * _width / sourceWidth,
			                          sourceHeight == 0 ? vertices[i].y : vertices[i].y * _height / sourceHeight,
			                          vertices[i].z);
		}
		Mesh mesh = new Mesh();
		mesh.vertices = vertices;
		mesh.normals = (Vector3[])sourceMesh.normals.Clone();
		mesh.uv = (Vector2[])sourceMesh.uv.Clone();
		mesh.triangles = (int[])sourceMesh.triangles.Clone();

		SpriteBase clone = CreateSpriteObject(_sprite.name, mesh);
		clone.transform.localScale = scale;
		clone.InitialiseDimensions(_width, _height);
		if (_sprite.textureName != null) {
			clone.SetTexture(_sprite.textureName, _sprite.HueShift);
		}
		clone.textureWidth = _sprite.textureWidth;
		clone.textureHeight = _sprite.textureHeight;
		clone.uvOffsets = _sprite.uvOffsets;
		clone.SetSpriteNumber(_sprite.SpriteNumber);
		return clone;
	}

	public SpriteBase CreateBorderedSprite(string _textureName, Vector4 _uvOffsets, float _width, float _height, int _edgeX, int _edgeY, bool _snapToPixels = false) {
		return CreateStretchedBorderedSprite(_textureName, _uvOffsets, _width, _height, _edgeX, _edgeX, _edgeY, _edgeY, _snapToPixels);
	}

	public SpriteBase CreateBorderedSprite(int _spriteNumber, float _width, float _height, int _edgeX, int _edgeY, bool _snapToPixels) {
		SpriteSheet sheet = GetSpriteSheet(_spriteNumber);
		SpriteBase sprite = CreateBorderedSprite(sheet.TextureName, sheet.GetFrameRect(_spriteNumber & 0x3FF), _width, _height, _edgeX, _edgeY, _snapToPixels);
		sprite.SetSpriteNumber(_spriteNumber);
		return sprite;
	}

	public SpriteBase CreateStretchedBorderedSprite(string _textureName, Vector4 _uvOffsets, float _width, float _height, int _left, int _right, int _top, int _bottom) {
		return CreateStretchedBorderedSprite(_textureName, _uvOffsets, _width, _height, _left, _right, _top, _bottom, false);
	}

	/// <summary>
	/// Nine parts: the borders keep their pixel size (30 pixels to a unit) and the middle stretches.
	/// With _snapToPixels the size is first rounded to whole pixels.
	/// </summary>
	protected SpriteBase CreateStretchedBorderedSprite(string _textureName, Vector4 _uvOffsets, float _width, float _height, int _left, int _right, int _top, int _bottom, bool _snapToPixels) {
		if (_snapToPixels) {
			_width = Mathf.Round(_width * 30f) / 30f;
			_height = Mathf.Round(_height * 30f) / 30f;
		}

		Material material = GetMaterial(_textureName, 0f);
		float textureWidth = material.mainTexture != null ? material.mainTexture.width : 1f;
		float textureHeight = material.mainTexture != null ? material.mainTexture.height : 1f;

		float[] xs = { 0f, Mathf.Min(_left / 30f, _width), Mathf.Max(_width - _right / 30f, 0f), _width };
		float[] ys = { 0f, Mathf.Min(_bottom / 30f, _height), Mathf.Max(_height - _top / 30f, 0f), _height };
		float[] us = { _uvOffsets.x / textureWidth, (_uvOffsets.x + _left) / textureWidth, (_uvOffsets.z - _right) / textureWidth, _uvOffsets.z / textureWidth };
		float[] vs = { _uvOffsets.y / textureHeight, (_uvOffsets.y + _bottom) / textureHeight, (_uvOffsets.w - _top) / textureHeight, _uvOffsets.w / textureHeight };

		SpriteBase sprite = CreateSpriteObject(_textureName, CreateGridMesh(xs, ys, us, vs));
		sprite.InitialiseDimensions(_width, _height);
		sprite.SetTexture(_textureName);
		sprite.uvOffsets = _uvOffsets;
		return sprite;
	}

	/// <summary>
	/// A bordered sheet of paper in one of the paper variations (SpritePlane names one).
	/// </summary>
	public SpriteBase CreatePaperSprite(float _width, float _height, int _variation) {
		return CreateBorderedSprite("textures/UI/panels/Paper0" + _variation, new Vector4(0f, 0f, 128f, 128f), _width, _height, 26, 26, true);
	}

	public SpriteBase CreateSmallPaperSprite(float _width, float _height) {
		return CreateSmallPaperSprite(_width, _height, 0);
	}

	public SpriteBase CreateSmallPaperSprite(float _width, float _height, int _variation) {
		return CreateBorderedSprite("textures/UI/panels/SmallPaper0" + _variation, new Vector4(0f, 0f, 64f, 64f), _width, _height, 12, 12, true);
	}
}
