/*
 * Draws a stretched bordered panel sprite at a given size, with a centred header text near its
 * top. CreateNew sets Width and Height before Setup, which sizes the sprite and places the header
 * from them. The header text is assigned only after Setup has created it.
 */
using UnityEngine;

public class SectionBorder : DDGameObject
{
	private SpriteBase background;
	private TextMeshBase headerText;

	public SectionBorder()
	{

	}

	public static SectionBorder CreateNew(float _width, float _height, string _headerText)
	{
		SectionBorder ipbInstance = new GameObject("Section Border").AddComponent<SectionBorder>();
		
		ipbInstance.Width = _width;
		ipbInstance.Height = _height;
		ipbInstance.Setup();
		ipbInstance.headerText.Text = _headerText;

		return ipbInstance;
	}

	private void Setup()
	{
		background = SpriteLoader.GetSpriteLoader().CreateStretchedBorderedSprite("textures/UI/panels/BPanelSheet01", new Vector4(202f, 1f, 230f, 54f), Width, Height, 
		                                                                          12, 12, 
		                                                                          26, 26);
		background.LocalPosition = Vector3.zero;
		AddChild(background);

		headerText = TextMeshBase.CreateNew("fonts/DDcalli_18", Color.white);
		headerText.Alignment = TextAlignment.Center;
		AddChild(headerText);
		// The header sits 0.22 below the top edge, slightly in front of the background.
		headerText.LocalPosition = new Vector3(0.25f, Height - 0.22f, -0.01f);
	}

}
