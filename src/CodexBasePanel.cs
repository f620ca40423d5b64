/*
 * Base for codex entry panels. MarkAsRead does nothing here and is overridden by panels that flag
 * unread entries, and GetNewSymbol builds the badge those panels attach. The badge is a 1-by-1
 * object holding nine text meshes in the same font.
 */
using UnityEngine;

public class CodexBasePanel : InfoPanelBase {
    public virtual void MarkAsRead(string _codexString) {

    }

    /// <summary>
    /// The first text sits at depth -0.1. Eight "New!" copies sit at -0.05, each shifted by 1/30 in
    /// one of the eight directions, so together they form a ring around the first text.
    /// </summary>
    public static DDGameObject GetNewSymbol() {
        DDGameObject newTextObj = DDGameObject.CreateNew(1,1);

        TextMeshBase infoText = TextMeshBase.CreateNew("fonts/Arial 20");
        newTextObj.AddChild(infoText);
        infoText.Text = "!#a#!New!";
        infoText.transform.localPosition = new Vector3(0,0,-0.1f);

        TextMeshBase nText = TextMeshBase.CreateNew("fonts/Arial 20");
        newTextObj.AddChild(nText);
        nText.Text = "New!";
        nText.transform.localPosition = new Vector3(-1f/30,-1f/30,-0.05f);

        TextMeshBase nText2 = TextMeshBase.CreateNew("fonts/Arial 20");
        newTextObj.AddChild(nText2);
        nText2.Text = "New!";
        nText2.transform.localPosition = new Vector3(-1f/30,1f/30,-0.05f);

        TextMeshBase nText3 = TextMeshBase.CreateNew("fonts/Arial 20");
        newTextObj.AddChild(nText3);
        nText3.Text = "New!";
        nText3.transform.localPosition = new Vector3(1f/30,-1f/30,-0.05f);

        TextMeshBase nText4 = TextMeshBase.CreateNew("fonts/Arial 20");
        newTextObj.AddChild(nText4);
        nText4.Text = "New!";
        nText4.transform.localPosition = new Vector3(1f/30,1f/30,-0.05f);

        TextMeshBase nText5 = TextMeshBase.CreateNew("fonts/Arial 20");
        newTextObj.AddChild(nText5);
        nText5.Text = "New!";
        nText5.transform.localPosition = new Vector3(-1f/30,0,-0.05f);

        TextMeshBase nText6 = TextMeshBase.CreateNew("fonts/Arial 20");
        newTextObj.AddChild(nText6);
        nText6.Text = "New!";
        nText6.transform.localPosition = new Vector3(1f/30,0,-0.05f);

        TextMeshBase nText7 = TextMeshBase.CreateNew("fonts/Arial 20");
        newTextObj.AddChild(nText7);
        nText7.Text = "New!";
        nText7.transform.localPosition = new Vector3(0,-1f/30,-0.05f);

        TextMeshBase nText8 = TextMeshBase.CreateNew("fonts/Arial 20");
        newTextObj.AddChild(nText8);
        nText8.Text = "New!";
        nText8.transform.localPosition = new Vector3(0,1f/30,-0.05f);

        // The badge takes its size from one of the copies; all the copies share the same font and
        // text.
        newTextObj.Width = nText.Width;
        newTextObj.Height = nText.Height;

        return newTextObj;
    }
}
