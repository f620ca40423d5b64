/*
 * Base for a leaderboard row. Setup adds a paper background sized to the row and one thin divider
 * per column offset, then locks visibility and hides the row. ClearLine hides it again.
 */
using UnityEngine;

public class LeaderboardEntry : DDGameObject
{

    protected const string textFont = "fonts/PortCred_20";

    protected const string numberFont = "fonts/PortCred_20";

    protected SpriteBase bgSprite;

    protected SpriteBase[] spacers;

    protected Color textColour = Color.black;

    protected virtual void Setup(float[] columnOffsets)
    {
        bgSprite = SpriteLoader.GetSpriteLoader().CreateSmallPaperSprite(Width, Height, 3);
        AddChild(bgSprite);
        bgSprite.transform.localPosition = new Vector3(0.05f, 0f, 0.1f);
        spacers = new SpriteBase[columnOffsets.Length];
        for (int i = 0; i < spacers.Length; i++)
        {
            // Each divider sits 0.35 to the left of its column offset.
            spacers[i] = SpriteLoader.GetSpriteLoader().CreateSprite("textures/UI/panels/" + "LeaderboardAtlas", new Vector4(746, 212, 751, 235), 1f / 5f, 4f / 5f);
            AddChild(spacers[i]);
            spacers[i].transform.localPosition = new Vector3(columnOffsets[i] - 0.35f, 0.2f);
        }
        LockVisibility = true;
        Visible = false;
    }

    public void ClearLine()
    {
        Visible = false;
    }
}
