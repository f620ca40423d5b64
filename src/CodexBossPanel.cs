/*
 * Lays out one boss's codex entry from the bottom up: separator, description, second separator,
 * speech with its bubble corners, portrait, location box, drop-item box, effect icons, and finally
 * the name. Each element's y is computed from elements placed before it, so the steps in
 * PopulatePanel cannot be reordered without shifting everything above. CreateNew sets Width before
 * PopulatePanel because text widths and centring read it. The panel's Height ends up as the name's
 * y plus the border. MarkAsRead attaches a New badge to the portrait the first time an unread
 * entry is viewed.
 */
using UnityEngine;

public class CodexBossPanel : CodexBasePanel {
    protected TextMeshBase name;
    protected TextMeshBase speech;
    protected TextMeshBase description;
    protected TextMeshBase location;
    protected TextMeshBase locationHeader;

    protected DDGameObject effectObj;

    protected SpriteBase portrait;
    protected SpriteBase portraitBG;
    protected SpriteBase seperatorSprite1;
    protected SpriteBase seperatorSprite2;
    protected SpriteBase sprite;
    protected SpriteBase spriteBG;
    protected SpriteBase locationBG;
    protected SpriteBase speechBGleft;
    protected SpriteBase speechBGright;

    protected EnemyBoss boss;

    public static CodexBossPanel CreateNew(EnemyBoss _boss, float _width) {
        GameObject go = new GameObject();
        CodexBossPanel codexPanelBoss = (CodexBossPanel)go.AddComponent(typeof(CodexBossPanel));

        codexPanelBoss.boss = _boss;
        codexPanelBoss.Width = _width;

        codexPanelBoss.PopulatePanel();
        codexPanelBoss.RefreshPanel();

        return codexPanelBoss;
    }

    protected override void PopulatePanel() {
        float border = 0.2f;

        // first seperator bar
        seperatorSprite2 = SpriteLoader.GetSpriteLoader().CreateSprite("textures/CodexAtlas", new Vector4(2, 379, 292, 395), 290.0f/30, 16.0f/30);
        AddChild(seperatorSprite2);
        seperatorSprite2.transform.localPosition = new Vector3(Width/2-seperatorSprite2.Width/2, border, -0.1f);

        // description
        this.description = TextMeshBase.CreateNew("fonts/Arial 24");
        this.description.DefaultColor = TextManager.DefaultTextColour;
        this.description.Width = Width;
        this.description.Text = boss.Description;
        AddChild(this.description);
        // The y is the separator's top plus the description's own Height, the stacking rule every
        // text element in this method follows.
        this.description.transform.localPosition = new Vector3(0, ( seperatorSprite2.transform.localPosition.y + seperatorSprite2.Height + this.description.Height), -0.1f);

        // second seperator bar
        seperatorSprite1 = SpriteLoader.GetSpriteLoader().CreateSprite("textures/CodexAtlas", new Vector4(2, 361, 292, 377), 290.0f/30, 16.0f/30);
        AddChild(seperatorSprite1);
        // Uses the description's y, which already includes its height, so the bar starts where the
        // description ends.
        seperatorSprite1.transform.localPosition = new Vector3(Width/2-seperatorSprite1.Width/2, this.description.transform.localPosition.y , -0.1f);

        // speech text
        this.speech = TextMeshBase.CreateNew("fonts/Arial 24");
        this.speech.DefaultColor = TextManager.DefaultTextColour;
        this.speech.Width = Width;
        this.speech.Text = boss.Speech;
        AddChild(this.speech);
        this.speech.transform.localPosition = new Vector3(0, (seperatorSprite1.transform.localPosition.y + seperatorSprite1.Height + this.speech.Height + border), -0.1f);

        // speech background
        speechBGleft = SpriteLoader.GetSpriteLoader().CreateSprite("textures/CodexAtlas", new Vector4(599, 441, 644, 477), 1.5f, 1.2f);
        AddChild(speechBGleft);
        speechBGleft.transform.localPosition = speech.transform.localPosition + new Vector3(-border, 0, 0.01f);
        
        speechBGright = SpriteLoader.GetSpriteLoader().CreateSprite("textures/CodexAtlas", new Vector4(599, 403, 644, 439), 1.5f, 1.2f);
        AddChild(speechBGright);
        // The right corner goes to the far side of the speech text, at Width minus its own width
        // and two borders. It sits one text height plus a border lower, so the two corners frame
        // the text diagonally.
        speechBGright.transform.localPosition = speech.transform.localPosition + new Vector3(Width - speechBGright.Width - border*2, -speech.Height - border, 0.01f);

        // portrait
        portrait = boss.GetPortrait(3, 3);
        AddChild(portrait);
        // Placed above the left speech corner rather than the speech text, with two borders of
        // gap.
        portrait.transform.localPosition = new Vector3(0, speechBGleft.transform.localPosition.y + speechBGleft.Height + border*2, -0.1f);

        portraitBG = SpriteLoader.GetSpriteLoader().CreateSprite("textures/CodexAtlas", new Vector4(315, 433,422, 542), 107.0f/30, 109.0f/30);
        AddChild(portraitBG);
        portraitBG.transform.localPosition = portrait.transform.localPosition + new Vector3(-0.3f, -0.35f, -0.01f);

        // found in location background
        locationBG = SpriteLoader.GetSpriteLoader().CreateSprite("textures/CodexAtlas", new Vector4(425, 403, 596, 439), 171.0f/30, 36.0f/30);
        AddChild(this.locationBG);
        // Starts right of the portrait with a two-border gap and sits two borders below the
        // portrait's y.
        locationBG.transform.localPosition = new Vector3(portrait.transform.localPosition.x+portrait.Width+border*2, portrait.transform.localPosition.y - border*2, -0.01f);

        // location text
        this.location = TextMeshBase.CreateNew("fonts/PortCred_20");
        AddChild(this.location);
        this.location.Text = boss.Location;
        // Right-aligned inside the location box with one border of padding, and centred on it
        // vertically.
        this.location.transform.localPosition = new Vector3(locationBG.transform.localPosition.x + locationBG.Width- this.location.Width - border, locationBG.transform.localPosition.y+ locationBG.Height /2 + location.Height /2, -0.1f);

        // found in location header
        locationHeader = TextMeshBase.CreateNew("fonts/PortCred_16");
        locationHeader.DefaultColor = TextManager.DefaultTextColour;
        AddChild(this.locationHeader);
        locationHeader.Text = this.textManager.GetText("Codex_FoundIn");
        locationHeader.transform.localPosition = new Vector3(locationBG.transform.localPosition.x + border, locationBG.transform.localPosition.y + locationBG.Height + locationHeader.Height, -0.1f);

        // drop item background
        spriteBG = SpriteLoader.GetSpriteLoader().CreateSprite("textures/CodexAtlas", new Vector4(425, 443, 596, 478), 171.0f/30, 36.0f/30);
        AddChild(this.spriteBG);
        spriteBG.transform.localPosition = new Vector3(locationBG.transform.localPosition.x, locationHeader.transform.localPosition.y, -0.01f);

        // Drop item sprite
        if (boss.DropItem != null) {
            sprite = boss.DropItem.CreateSprite(1, 1);
            AddChild(sprite);
            sprite.transform.localPosition = new Vector3(spriteBG.transform.localPosition.x + border, spriteBG.transform.localPosition.y + spriteBG.Height /2 - sprite.Height/2, -0.1f);
        }

        // Boss effects
        effectObj = DDGameObject.CreateNew( Width,  2f/3);
        AddChild(effectObj);
        boss.Effects.SetPortrait(effectObj);
        // The icon strip is right-aligned in the drop box by moving left 22/30 per effect. Three
        // effects put it 3 × 22/30 + 2 × 0.2 = 2.6 left of the box's right edge.
        effectObj.transform.localPosition = new Vector3(spriteBG.transform.localPosition.x + spriteBG.Width - (boss.Effects.Count)*(22.0f/30) - border * 2, spriteBG.transform.localPosition.y + spriteBG.Height/2 - effectObj.Height/2 - border/2, -0.6f);

        // boss name
        this.name = TextMeshBase.CreateNew("fonts/PortCred_20");
        this.name.DefaultColor = TextManager.DefaultTextColour;
        this.name.Text = boss.CodexName;
        AddChild(this.name);
        name.transform.localPosition = new Vector3(spriteBG.transform.localPosition.x + border, spriteBG.transform.localPosition.y + spriteBG.Height + name.Height, -0.1f);

        // Set general panel stuff
        Height = name.transform.localPosition.y + border;
        ClearBackground();
    }

    public override void RefreshPanel() {
        base.RefreshPanel();

        name.NormalisePosition();
        speech.NormalisePosition();
        description.NormalisePosition();
    }

    public override void MarkAsRead(string _codexString) {
        // Removing the key from the shared set of new entries means the badge is added only on the
        // first view; later calls do nothing.
        if (InfoCarrier.GetInfoCarrier().CodexEntriesNew.Contains(_codexString)) {
            InfoCarrier.GetInfoCarrier().CodexEntriesNew.Remove(_codexString);
            DDGameObject newSymbol = GetNewSymbol();
            this.portrait.AddChild(newSymbol);
            // The badge hangs just outside the portrait's top-left corner.
            newSymbol.transform.localPosition = new Vector3(-0.2f, portrait.Height+0.2f, -0.1f);
        }
    }
}
