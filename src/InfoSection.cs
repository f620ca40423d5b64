/*
 * Builds a bordered panel that stacks a list of child objects top to bottom under a header.
 * CreateNew stores the contents before calling Setup, which sizes the panel from them, creates the
 * SectionBorder at that size and then places each child below the last.
 */
using UnityEngine;

public class InfoSection : DDGameObject
{
	private SectionBorder border;
	private DDGameObject[] contents;

	public InfoSection()
	{

	}

	public static InfoSection CreateNew(string _header, float _height, DDGameObject[] _contents)
	{
		InfoSection sInstance = new GameObject("Info Section").AddComponent<InfoSection>();

		sInstance.contents = _contents;
		sInstance.Setup(_header, _height);
		
		return sInstance;
	}

	public static InfoSection CreateNew(string _header, DDGameObject[] _contents)
	{
		InfoSection sInstance = new GameObject("Info Section").AddComponent<InfoSection>();
		
		sInstance.contents = _contents;
		sInstance.Setup(_header, null);
		
		return sInstance;
	}

	private void Setup(string _header, float? _height)
	{
		// Height starts from a fixed allowance and grows by each child's height, plus a 0.2 gap
		// before every child after the first: heights 1 and 2 give 1.2666667 + 1 + 2.2 =
		// 4.4666667. A passed height replaces this total, but the width still comes from the
		// widest child.
		float maxHeight = 1.2666667f;
		float maxWidth = 0;

		for(int i = 0; i < contents.Length; i++)
		{
			if(contents[i].Width > maxWidth)
			{
				maxWidth = contents[i].Width;
			}
		
			maxHeight += contents[i].Height + (i > 0 ? 0.2f : 0f);
		}

		Width = maxWidth + 0.6666667f;
		Height = _height.HasValue ? _height.Value : maxHeight;

		border = SectionBorder.CreateNew(Width, Height, _header);
		AddChild(border);
		border.LocalPosition = Vector3.zero;

		Vector3 nextPos = new Vector3(0.33333334f, Height - 0.8666667f, -0.1f);

		for(int i = 0; i < contents.Length; i++)
		{
			AddChild(contents[i]);
			contents[i].LocalPosition = nextPos + new Vector3(0, -contents[i].Height - 0.1f);
			nextPos.y -= contents[i].Height + 0.2f;
		}
	}
}
