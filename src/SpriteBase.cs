/*
 * A mesh sprite that keeps its texture name, the texture's pixel size and a pixel-space UV
 * rectangle (uvOffsets), and rewrites the mesh's four UVs from them. Materials come from
 * SpriteLoader by texture name or sprite number. SetTexture has to run before SetUVs(Vector4),
 * because the rectangle is divided by textureWidth and textureHeight, which are 0 until then and
 * would give infinity or NaN. When SetTextureAnchor is on, the Width setter rescales the sprite
 * and CalculateNewUVs widens or narrows the sampled span from one edge instead of stretching the
 * image.
 */
using UnityEngine;
using System;

public class SpriteBase : DDGameObject {
	public float textureWidth;
	public float textureHeight;
	
	public float anchorScale;
	
	public Vector4 uvOffsets;
	
	public string textureName;
	
	protected bool anchorTexture;
	protected bool anchorLeft;
	private float hueShift;
	private int spriteNumber = -1;

	public SpriteBase() : base() {}

	public int SpriteNumber {
		get {
			return spriteNumber;
		}
	}

	public float HueShift {
		set{
			hueShift = value;
		}

		get {
			return hueShift;
		}
	}

	public override float Width{
		set {
			transform.localScale = new Vector3(value, transform.localScale.y, transform.localScale.z);
			if (anchorTexture) {
				CalculateNewUVs();
			}
		}
		
		get {
			// World-space bounds, so this includes parent scaling and rotation rather than just
			// localScale.
			return renderer.bounds.size.x;
		}
	}

	public override float Height {
		set {
			transform.localScale = new Vector3(transform.localScale.x, value, transform.localScale.z);
		}
		
		get {
			if (renderer == null) {
				Debug.Log(name + " : Sprite.get_height fail (no renderer)");
				return 0;
			}

			return renderer.bounds.size.y;
		}
	}

	public override void Awake() {
		SetupDDGameObject();
	}

	public override void Destroy() {
		MeshFilter meshFilter = (MeshFilter)GetComponent("MeshFilter");
		if (meshFilter != null) {
			// Runtime meshes aren't freed when their GameObject is destroyed, so the mesh is
			// destroyed here first.
			UnityEngine.Object.Destroy(meshFilter.sharedMesh);
		}

		base.Destroy();
	}

	public void NormalisePosition() {
		float normaliser = 1.0f / 30.0f;
		
		// Snaps the world position to the nearest 1/30: an x of 1.02 gives 30.6, rounded to 31,
		// which is about 1.0333.
		float newX = Mathf.Round(transform.position.x / normaliser);
		newX *= normaliser;
		float newY = Mathf.Round(transform.position.y / normaliser);
		newY *= normaliser;
		
		transform.position = new Vector3(newX, newY, transform.position.z);
	}

	public virtual void SetTexture(string _textureName) {
		SetTexture(_textureName, 0);
	}

	public virtual void SetTexture(string _textureName, float _hueShift) {
		if (renderer != null) {
			hueShift = _hueShift;

			Material newMaterial = SpriteLoader.GetSpriteLoader().GetMaterial(_textureName, _hueShift);
			renderer.material = newMaterial;
			textureName = _textureName;
			
			Texture mat = newMaterial.mainTexture;
			if (mat != null) {
				textureHeight = mat.height;
				textureWidth = mat.width;
			}
		}
	}

	public void SetSpriteNumber(int _spriteNumber) {
		spriteNumber = _spriteNumber;
	}
	
	public virtual void SetTexture(Texture _texture) {
		if (renderer != null) {
			Debug.Log("Setting sprite textures this way is probably shit now...");
		}
	}
	
	public virtual void SetColor(Color _color, float _hueShift = 0) {
		if (renderer != null) {

			// Colours with alpha below 1 go through Material.color; opaque ones destroy material
			// and request a tinted material from SpriteLoader.
			if (_color.a < 1.0f) {
				Material.color = _color;
			} else {
				if (material != null) {
					UnityEngine.Object.Destroy(material);
					material = null;
				}
				
				if (textureName != null) {
					renderer.material = SpriteLoader.GetSpriteLoader().GetMaterial(textureName, _hueShift, _color);
				} else {
					Debug.Log("TextureName is null in " + this + " - " + System.Environment.StackTrace);
					renderer.material = SpriteLoader.GetSpriteLoader().GetMaterialWithColor(renderer.sharedMaterial, _color);
				}
			}
		}
	}

	public void ChangeSpriteTo(int _spriteNumber, float _hueShift = 0) {
		String textureName = SpriteLoader.GetSpriteLoader().GetPathFromSpriteNumber(_spriteNumber);
		
		// The low 10 bits select the sprite within a sheet and the rest select the sheet: 0x1405
		// gives sheet 0x1400 and index 5.
		SpriteSheet sheet = SpriteLoader.GetSpriteLoader().GetSpriteSheet(_spriteNumber & ~0x3FF);
		
		SetTexture(textureName, _hueShift);

		sheet.ChangeSpriteTo(this, _spriteNumber & 0x3FF);
	}
	
	public void ChangeSpriteTo(Texture _texture, Vector4 _uvs) {
		renderer.material.mainTexture = _texture;
		textureName = _texture.name;
		textureHeight = _texture.height;
		textureWidth = _texture.width;
		SetUVs(_uvs);
	}

	public void ChangeSpriteTo(SpriteBase _sprite) {
		ChangeSpriteTo(_sprite.renderer.material.mainTexture, _sprite.uvOffsets);
	}

	public virtual void SetUVs(Vector2[] _uvData) {
		// Only four-vertex quads are handled; any other length is ignored.
		if (_uvData.Length != 4) {
			return;
		}
		
		MeshFilter meshFilter = gameObject.GetComponent<MeshFilter>();
		if (meshFilter != null) {
			// This writes to sharedMesh, so every renderer using that mesh sees the new UVs.
			meshFilter.sharedMesh.uv = _uvData;
		}
	}
	
	public virtual void SetUVs(Vector4 _uvOffsets) {
		Vector2[] newUVdata = new Vector2[4];
		
		// Corners are ordered (x,y), (z,y), (x,w), (z,w), with pixel values normalised by the
		// texture size.
		newUVdata[0] = new Vector2(_uvOffsets.x/textureWidth, _uvOffsets.y/textureHeight);
		newUVdata[1] = new Vector2(_uvOffsets.z/textureWidth, _uvOffsets.y/textureHeight);
		newUVdata[2] = new Vector2(_uvOffsets.x/textureWidth, _uvOffsets.w/textureHeight);
		newUVdata[3] = new Vector2(_uvOffsets.z/textureWidth, _uvOffsets.w/textureHeight);

		uvOffsets = _uvOffsets;
		
		SetUVs(newUVdata);
	}

	public virtual void SetMeshData(Vector3[] _vertices, Vector3[] _normals, Vector2[] _uvs, int[] _tris) {
		MeshFilter meshFilter = gameObject.GetComponent<MeshFilter>();
		if (meshFilter != null) {
			Mesh newSharedMesh = new Mesh();
			newSharedMesh.vertices = _vertices;
			newSharedMesh.normals = _normals;
			newSharedMesh.uv = _uvs;
			newSharedMesh.triangles = _tris;
			
			Mesh oldMesh = meshFilter.sharedMesh;
			
			meshFilter.sharedMesh = newSharedMesh;
			
			// The new mesh is assigned before the old one is destroyed, so the filter never holds
			// a destroyed mesh.
			UnityEngine.Object.Destroy(oldMesh);
		}
	}

	public virtual void SetTextureAnchor(bool _anchored, bool _anchorLeft, float? _anchorScale = null) {
		anchorTexture = _anchored;
		anchorLeft = _anchorLeft;
		if (anchorTexture) {
			// The scale at which uvOffsets maps one to one; it defaults to the current X scale.
			anchorScale = _anchorScale == null ? transform.localScale.x : (float)_anchorScale;
		}
	}

	public void InitialiseDimensions(float _width, float _height) {
		width = _width;
		height = _height;
	}
	
	protected virtual void CalculateNewUVs() {
		// With uvOffsets x = 0 and z = 64 and the scale doubled, wUVwidth is 128, so a
		// left-anchored sprite samples 0 to 128 / textureWidth.
		float resizedWidth = transform.localScale.x / anchorScale;
		
		float wUVwidth = uvOffsets.z-uvOffsets.x;
		wUVwidth *= resizedWidth;
		
		if (anchorLeft) {
			Vector2[] newUVdata = new Vector2[4];
			newUVdata[0] = new Vector2(uvOffsets.x/textureWidth, uvOffsets.y/textureHeight);
			newUVdata[1] = new Vector2((uvOffsets.x+wUVwidth)/textureWidth, uvOffsets.y/textureHeight);
			newUVdata[2] = new Vector2(uvOffsets.x/textureWidth, uvOffsets.w/textureHeight);
			newUVdata[3] = new Vector2((uvOffsets.x+wUVwidth)/textureWidth, uvOffsets.w/textureHeight);
			SetUVs(newUVdata);
		} else {
			Vector2[] newUVdata = new Vector2[4];
			newUVdata[0] = new Vector2((uvOffsets.z-wUVwidth)/textureWidth, uvOffsets.y/textureHeight);
			newUVdata[1] = new Vector2(uvOffsets.z/textureWidth, uvOffsets.y/textureHeight);
			newUVdata[2] = new Vector2((uvOffsets.z-wUVwidth)/textureWidth, uvOffsets.w/textureHeight);
			newUVdata[3] = new Vector2(uvOffsets.z/textureWidth, uvOffsets.w/textureHeight);
			SetUVs(newUVdata);
		}
	}
}
