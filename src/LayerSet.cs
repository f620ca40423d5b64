/*
 * Builds a layered picture from a CRLF-separated text resource. LoadLayers reads a flag block,
 * then a list of layer meshes, each made into a child Layer with show and hide flags, and then
 * button shapes, which it stores by name so that GetButton and GetMeshForButton can build them
 * later. The layers share the flagsCurrent state. SetFlags changes that state, but nothing is
 * redrawn until UpdateLayers marks the set dirty, and then LateUpdate pushes the flags to every
 * layer once. GetSpriteFromLayer parses the same format to build one standalone sprite without a
 * LayerSet.
 */
using UnityEngine;
using System.Collections.Generic;

public class LayerSet : DDGameObject {
	protected FlagsBase flagsCurrent;
	/// <summary>
	/// Layers in file order, and so in the order in which their depth offsets were given.
	/// </summary>
	protected List<Layer> layerList;

	protected string layerFileName;

	/// <summary>
	/// Button geometry keyed by button name, filled by LoadLayers and read by GetButton and
	/// GetMeshForButton.
	/// </summary>
	protected Dictionary<string, LayerButtonInfo> layerButtonInfos;

	/// <summary>
	/// Dirty flag set by UpdateLayers and cleared by LateUpdate, so any number of changes in one
	/// frame costs a single pass over the layers.
	/// </summary>
	bool needsUpdate;

	public LayerSet() : base() {
	}

	public override void Awake() {
		SetupDDGameObject();
	}

	/// <summary>
	/// Use this rather than AddComponent alone, because LoadLayers needs layerFileName and
	/// layerButtonInfos to be set before it runs.
	/// </summary>
	public static LayerSet CreateNew(string _layerFile) {
		GameObject go = new GameObject();
		LayerSet newLayerSet = (LayerSet)go.AddComponent(typeof(LayerSet));
		newLayerSet.name = "LayerSet";
		newLayerSet.layerFileName = _layerFile;

		newLayerSet.layerButtonInfos = new Dictionary<string, LayerButtonInfo>();

		newLayerSet.LoadLayers();

		return newLayerSet;
	}

	public void LoadLayers() {
		layerList = new List<Layer>();

		// A missing resource leaves layerResource null, and the next line then throws.
		TextAsset layerResource = (TextAsset)Resources.Load(layerFileName);
		// Every index below counts lines split on CRLF only, so a file saved with bare LF line
		// endings would arrive as a single line.
		string[] layerLines = layerResource.text.Split(new string[] { "\r\n" }, System.StringSplitOptions.None);

		// get the current flags so we can set if needed
		int layerLineNumber = 2;
		int numFlags = int.Parse(layerLines[layerLineNumber]);
		flagsCurrent = new FlagsBase();
		for (int flagCount = 0; flagCount < numFlags; flagCount++) {
			layerLineNumber += 2;
			if (layerLines[layerLineNumber] == "1") {
				flagsCurrent.SetFlag(flagCount, true);
			}
		}
		flagsCurrent.ClearFlags();
		
		layerLineNumber++;
		int numLayers = (int.Parse(layerLines[layerLineNumber]));
		for(int layerCount = 0; layerCount < numLayers; layerCount++) {
			// skip the spritename name as we don't really need it
			layerLineNumber++;

			string layerName = layerLines[layerLineNumber];

			// get the offset position for this layer
			layerLineNumber++;
			float posX = float.Parse(layerLines[layerLineNumber]);
			// Source coordinates are divided by 30, and Y is then flipped against 20: a Y of 150
			// gives 5, and then 15.
			posX /= 30.0f;
			
			layerLineNumber++;
			float posY = float.Parse(layerLines[layerLineNumber]);
			posY /= 30.0f;

			// y Position needs to be inverted from old flash system
			posY = 20.0f - posY;
			// Each later layer gets a slightly more negative z, so layers that overlap have
			// distinct depths in file order.
			Vector3 offsetPosition = new Vector3(posX, posY, -0.001f * layerCount);
		
			
			// get the hover and selected flip data
			layerLineNumber++;
			// Show and hide lines are comma-separated flag indices, parsed by ConvertToFlags.
			FlagsBase layerShowFlags = ConvertToFlags(layerLines[layerLineNumber]);

			layerLineNumber++;
			FlagsBase layerHideFlags = ConvertToFlags(layerLines[layerLineNumber]);
			
			// Parse the mesh for this layer specs
			layerLineNumber++;
				// texture width and height
				layerLineNumber++;
				// From the name line, the texture file line is 9 lines on, the same offset
				// GetSpriteFromLayer uses.
				layerLineNumber+=3;
			// The last four characters are dropped from the file name (an extension such as
			// ".png"), because Resources paths take no extension; a line shorter than four
			// characters throws.
			string textureName = "textures/Layersets/" + layerLines[layerLineNumber].Substring(0, layerLines[layerLineNumber].Length-4);

			// Vertices
			layerLineNumber++;
			int numVertices = int.Parse(layerLines[layerLineNumber]);
			List<Vector2> verts = new List<Vector2>();

			for(int v = 0; v < numVertices; v++) {
				layerLineNumber++;
				float vertexX = float.Parse(layerLines[layerLineNumber]);
				vertexX /= 30.0f;
				
				layerLineNumber++;
				float vertexY = float.Parse(layerLines[layerLineNumber]);
				vertexY /= 30.0f;
				// y Position needs to be inverted from old flash system
				vertexY = 20.0f-vertexY - 20.0f;
				verts.Add(new Vector2(vertexX, vertexY));
			}
			
			//UVS
			layerLineNumber++;
			List<Vector2> uvs = new List<Vector2>();
			
			for(int v = 0; v < numVertices; v++) {
				layerLineNumber++;
				float uvX = float.Parse(layerLines[layerLineNumber]);
				
				layerLineNumber++;
				float uvY = float.Parse(layerLines[layerLineNumber]);
				// UV V is flipped so that 0.25 becomes 0.75, because Unity's V origin is at the
				// bottom.
				uvY = 1.0f - uvY;
				
				uvs.Add(new Vector2(uvX, uvY));
			}
			
			//Skip the lot, thats not importnat
			layerLineNumber++;
			// Reads a count, then skips that many line pairs without using them.
			int numLines = int.Parse(layerLines[layerLineNumber]);
			layerLineNumber += numLines * 2;

			// Triangles in 
			layerLineNumber++;
			int numTris = int.Parse(layerLines[layerLineNumber]);
			
			List<int> tris = new List<int>();

			for(int t = 0; t < numTris; t++) {
				layerLineNumber++;
				int tri0 = int.Parse(layerLines[layerLineNumber]);
				layerLineNumber++;
				int tri1 = int.Parse(layerLines[layerLineNumber]);
				layerLineNumber++;
				int tri2 = int.Parse(layerLines[layerLineNumber]);

                // WindTriangle reorders each triple so that every triangle in the mesh has the
                // same winding.
                tris.AddRange(WindTriangle(tri0, tri1, tri2, verts));
			}

            Mesh layerMesh = SpriteLoader.GetSpriteLoader().CreateMeshPlane(verts, uvs, tris);
			
			Layer newLayer = Layer.CreateNew(layerShowFlags, layerHideFlags, layerMesh, textureName, layerName);
			// The layer is parented before localPosition is set, so the offset is relative to this
			// LayerSet.
			AddChild(newLayer);
			newLayer.transform.localPosition = offsetPosition;
			layerList.Add(newLayer);
		}

		// Now for button data
		layerLineNumber++;
		// Button records follow the last layer and use a similar layout, with two extra skipped
		// lines after the position.
		int numButtons = int.Parse(layerLines[layerLineNumber]);
		for(int buttonCount = 0; buttonCount < numButtons; buttonCount++) {
			// skip the spritename name as we don't really need it
			layerLineNumber++;

			string layerName = layerLines[layerLineNumber];
			
			LayerButtonInfo buttonInfo;
			buttonInfo = new LayerButtonInfo();
			
			// get the offset position for this layer
			layerLineNumber++;
			float posX = float.Parse(layerLines[layerLineNumber]);
			posX /= 30.0f;
			
			layerLineNumber++;
			float posY = float.Parse(layerLines[layerLineNumber]);
			posY /= 30.0f;
			
			// y Position needs to be inverted from old flash system
			posY = 20.0f - posY;
			// Z is staggered by button index, in the same way as the layers.
			buttonInfo.position = new Vector3(posX, posY, -0.001f * buttonCount);

			// Skip some stuff
			layerLineNumber++;
			layerLineNumber++;

			// get the hover and selected flip data
			layerLineNumber++;
			buttonInfo.hoverFlags = ConvertToFlags(layerLines[layerLineNumber]);
			
			layerLineNumber++;
			buttonInfo.selectedFlags = ConvertToFlags(layerLines[layerLineNumber]);
			
			// Parse the mesh for this layer specs
			layerLineNumber+=3;
			
			// Vertices
			int numVertices = int.Parse(layerLines[layerLineNumber]);
			List<Vector2> verts = new List<Vector2>();
			
			for(int v = 0; v < numVertices; v++) {
				layerLineNumber++;
				float vertexX = float.Parse(layerLines[layerLineNumber]);
				vertexX /= 30.0f;
				
				layerLineNumber++;
				float vertexY = float.Parse(layerLines[layerLineNumber]);
				vertexY /= 30.0f;
				// y Position needs to be inverted from old flash system
				vertexY = 20.0f-vertexY - 20.0f;
				verts.Add(new Vector2(vertexX, vertexY));
			}
			
			// Only vertices and triangles are kept for buttons; the UVs are skipped below.
			buttonInfo.verts = verts;

			//UVS
			layerLineNumber++;
			// Skips the UV header and two lines per vertex.
			layerLineNumber += numVertices*2;
			
			//Skip the lot, thats not importnat
			layerLineNumber++;
			int numLines = int.Parse(layerLines[layerLineNumber]);
			layerLineNumber += numLines * 2;
			
			// Triangles in 
			layerLineNumber++;
			int numTris = int.Parse(layerLines[layerLineNumber]);
			
			List<int> tris = new List<int>();

			for(int t = 0; t < numTris; t++) {
				layerLineNumber++;
				int tri0 = int.Parse(layerLines[layerLineNumber]);
				layerLineNumber++;
				int tri1 = int.Parse(layerLines[layerLineNumber]);
				layerLineNumber++;
				int tri2 = int.Parse(layerLines[layerLineNumber]);

				tris.AddRange(WindTriangle(tri0, tri1, tri2, verts));
			}

			buttonInfo.tris = tris;

			// Dictionary.Add throws if two buttons share a name.
			layerButtonInfos.Add(layerName, buttonInfo);
		}
		
		// Marks the set dirty so that the first LateUpdate applies the loaded flags.
		UpdateLayers();
	}

	/// <summary>
	/// Returns the first line equal to _layerName after the flag block, or null if there is none;
	/// the sprite is not parented to anything.
	/// </summary>
	public static SpriteBase GetSpriteFromLayer(string _layerFileName, string _layerName) {
		TextAsset layerResource = (TextAsset)Resources.Load(_layerFileName);
		string[] layerLines = layerResource.text.Split(new string[] { "\r\n" }, System.StringSplitOptions.None);

		// get the current flags so we can skip them
		int layerLineNumber = 2;
		// Doubled because each flag value takes two lines, so 2 + numFlags is the line of the last
		// flag value.
		int numFlags = int.Parse(layerLines[layerLineNumber])*2;
		// skip number of flags * 2
		
		layerLineNumber = -1;
		for(int l = (2 + numFlags); l < layerLines.Length; l++) {
			if (layerLines[l] == _layerName) {
				layerLineNumber = l;
				break;
			}
		}

		SpriteBase layerSprite = null;
		if (layerLineNumber > -1) {
			// skip the spritename name as we don't really need it
			string layerName = layerLines[layerLineNumber];
			// Name + 9 is the texture line: 2 position lines, 2 flag lines, then the 5 lines that
			// LoadLayers also skips.
			layerLineNumber+=9;

			string textureName = "textures/Layersets/" + layerLines[layerLineNumber].Substring(0, layerLines[layerLineNumber].Length-4);

			// Parse the mesh for this layer specs
			// Vertices
			layerLineNumber++;
			int numVertices = int.Parse(layerLines[layerLineNumber]);
			List<Vector2> verts = new List<Vector2>();
			
			for(int v = 0; v < numVertices; v++) {
				layerLineNumber++;
				float vertexX = float.Parse(layerLines[layerLineNumber]);
				vertexX /= 30.0f;
				
				layerLineNumber++;
				float vertexY = float.Parse(layerLines[layerLineNumber]);
				vertexY /= 30.0f;
				// y Position needs to be inverted from old flash system
				vertexY = 20.0f-vertexY - 20.0f;
				verts.Add(new Vector2(vertexX, vertexY));
			}
			
			//UVS
			layerLineNumber++;
			List<Vector2> uvs = new List<Vector2>();
			
			for(int v = 0; v < numVertices; v++) {
				layerLineNumber++;
				float uvX = float.Parse(layerLines[layerLineNumber]);
				
				layerLineNumber++;
				float uvY = float.Parse(layerLines[layerLineNumber]);
				uvY = 1.0f - uvY;
				
				uvs.Add(new Vector2(uvX, uvY));
			}
			
			//Skip the lot, thats not importnat
			layerLineNumber++;
			int numLines = int.Parse(layerLines[layerLineNumber]);
			layerLineNumber += numLines * 2;
			
			// Triangles in 
			layerLineNumber++;
			int numTris = int.Parse(layerLines[layerLineNumber]);

			List<int> tris = new List<int>();
			
			for(int t = 0; t < numTris; t++) {
				layerLineNumber++;
				int tri0 = int.Parse(layerLines[layerLineNumber]);
				layerLineNumber++;
				int tri1 = int.Parse(layerLines[layerLineNumber]);
				layerLineNumber++;
				int tri2 = int.Parse(layerLines[layerLineNumber]);
				
				tris.AddRange(WindTriangle(tri0, tri1, tri2, verts));
			}
			
            Mesh layerMesh = SpriteLoader.GetSpriteLoader().CreateMeshPlane(verts, uvs, tris);

			// create a standalone sprite basically
			layerSprite = SpriteLoader.GetSpriteLoader().CreateMeshSprite(textureName, layerMesh);
			layerSprite.name = "LayerSprite_" + layerName;
		}

		return layerSprite;
	}

    /// <summary>
    /// For vertices (0,0), (1,0) and (0,1), d1 × d2 has z = 1 &gt; 0 (counter-clockwise), so the
    /// result is x, z, y; clockwise triples are returned unchanged.
    /// </summary>
    private static int[] WindTriangle(int x, int y, int z, List<Vector2> vertices)
    {
        Vector3 d1 = vertices[y] - vertices[x];
        Vector3 d2 = vertices[z] - vertices[x];

        Vector3 xy = Vector3.Cross(d1, d2);

        if (xy.z > 0)
        {
            return new int[] { x, z, y };
        }
        else
        {
            return new int[] { x, y, z };
        }
    }

	/// <summary>
	/// An empty line yields no flags, and "3,7" sets flags 3 and 7; an empty entry such as one from
	/// a trailing comma makes int.Parse throw.
	/// </summary>
	private FlagsBase ConvertToFlags(string _line) {
		// special case
		if (_line == string.Empty) {
			return new FlagsBase();
		}
		string[] flagsPresent = _line.Split(new char[]{','});
		
		FlagsBase newFlags = new FlagsBase();
		foreach(string flagNumber in flagsPresent) {
			newFlags.SetFlag(int.Parse(flagNumber), true);
		}

		return newFlags;
	}

	
	/// <summary>
	/// This does not mark the set dirty: call UpdateLayers afterwards for the change to show.
	/// </summary>
	public void SetFlags(FlagsBase _flags, bool _on) {
		if (_on) {
			flagsCurrent.CombineFlagsOr(_flags);
		} else {
			flagsCurrent.RemoveFlags(_flags);
		}
	}

	public void UpdateLayers() {
		needsUpdate = true;
	}

	/// <summary>
	/// Runs after all Update calls, so flag changes made anywhere this frame are applied together.
	/// </summary>
	private void LateUpdate() {
		if (needsUpdate) {
			for(int l = 0; l < layerList.Count; l++) {
				layerList[l].ApplyFlags(flagsCurrent);
			}
			needsUpdate = false;
		}
	}

    /// <summary>
    /// Builds a new Mesh on each call from the stored button data; returns null for an unknown
    /// name.
    /// </summary>
    public Mesh GetMeshForButton(string _layerButtonName)
    {
        if (layerButtonInfos.ContainsKey(_layerButtonName))
        {
            LayerButtonInfo buttonInfo = layerButtonInfos[_layerButtonName];

            Mesh buttonMesh = SpriteLoader.GetSpriteLoader().CreateMeshPlane(buttonInfo.verts, buttonInfo.verts, buttonInfo.tris);

            return buttonMesh;
        }

        return null;
    }

	/// <summary>
	/// Each call creates and parents a new LayerToggleButton at the stored button position; an
	/// unknown name returns null.
	/// </summary>
	public LayerToggleButton GetButton(string _layerButtonName) {
		if (layerButtonInfos.ContainsKey(_layerButtonName)) {
			LayerButtonInfo buttonInfo = layerButtonInfos[_layerButtonName];

            Mesh buttonMesh = SpriteLoader.GetSpriteLoader().CreateMeshPlane(buttonInfo.verts, buttonInfo.verts, buttonInfo.tris);

			LayerToggleButton newButton = LayerToggleButton.CreateNew(buttonMesh, this, buttonInfo.selectedFlags, buttonInfo.hoverFlags);
			AddChild(newButton);

			newButton.transform.localPosition = buttonInfo.position;

			return newButton;
		}
		return null;
	}
}
