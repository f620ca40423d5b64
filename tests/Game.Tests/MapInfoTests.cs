/*
 * Tests the dungeon info cards on the kingdom map. The constructor builds a save holding a tavern
 * and two dungeon buildings, returns to the kingdom with it, switches to the map state and lets
 * two frames run. Each test then drives the cards through events, mouse position or clicks, and
 * reads them back through Card. The tests share the static KingdomManager state, with Dungeons[0]
 * read as the tutorial building and Dungeons[1] as the halfling one.
 */
using UnityEngine;
using Xunit;
using static KingdomTests;

// The dungeon info cards on the kingdom's map, in a kingdom entered on coming back from a run.
public class MapInfoTests
{
    public MapInfoTests()
    {
        Clean();
        SaveData save = new SaveData();
        save.kingdomBuilderList.Add(new BuildingSpawnEvent(typeof(Tavern)));
        save.kingdomBuilderList.Add(new DungeonBuildingSpawnEvent(typeof(TutorialDungeon01_Building)));
        save.kingdomBuilderList.Add(new DungeonBuildingSpawnEvent(typeof(HalflingDungeon_Building)));
        Return(save);
        // The state change is only queued here, so the two frames let it take effect before any
        // test reads the map.
        EventManager.AddEvent(new SetStateEvent(KingdomState.Map));
        Frames(2);
    }

    // The card's texts, or null while it is parked off the screen.
    static string Card(string _name)
    {
        GameObject card = GameObject.Find(_name);
        // A card with negative x counts as hidden, so callers can assert Null instead of checking
        // activity.
        if (card.transform.position.x < 0f)
        {
            return null;
        }
        string texts = "";
        foreach (TextMeshBase text in card.GetComponentsInChildren<TextMeshBase>())
        {
            // Each text is followed by "|", so texts "A" and "B" give "A|B|", and "Halfling
            // Dungeon|" matches a whole text rather than a prefix.
            texts += text.Text + "|";
        }
        return texts;
    }

    [Fact]
    public void J23_HoveringTheRunPanelsMapButtonShowsThePickedDungeonsCardsUntilTheMouseLeaves()
    {
        DungeonBuildingBase halfling = KingdomManager.kingdom.Dungeons[1];
        EventManager.AddEvent(new SetDungeonEvent(halfling.Dungeon, halfling.Name, false));
        Frames(2);
        // The mouse goes to the screen point of the map button's collider centre, which is a hover
        // without a click.
        Input.mouse = Camera.main.WorldToScreenPoint(KingdomManager.interfaceManager.CharInfoPanel.mapButton.GetComponent<Collider>().bounds.center);
        Frames(3);
        Assert.Contains("Halfling Dungeon|", Card("DungeonPanel_Header"));
        Assert.Contains(halfling.Description, Card("DungeonPanel_Details"));
        // Moving the mouse to the screen origin takes it off the button, so the cards should park
        // again.
        Input.mouse = Vector3.zero;
        Frames(3);
        Assert.Null(Card("DungeonPanel_Header"));
        Assert.Null(Card("DungeonPanel_Details"));
    }

    [Fact]
    public void TheCardsShowTheBestBadgesTheWinningClassesAndTheQuestsOfTheirDungeonOnly()
    {
        DungeonBuildingBase tutorial = KingdomManager.kingdom.Dungeons[0];
        DungeonRunSaveData won = new DungeonRunSaveData("a", "a");
        won.Victory = true;
        won.Badges = 2;
        won.Class = new TypeWrapper(typeof(ClassFighter));
        DungeonRunSaveData lost = new DungeonRunSaveData("b", "b");
        // This lost run has more badges than the won one, so the "5" below shows that badges count
        // over all runs.
        lost.Badges = 5;
        lost.Class = new TypeWrapper(typeof(ClassAssassin));
        tutorial.DungeonRuns.Add(won);
        tutorial.DungeonRuns.Add(lost);
        // The quest is added only when absent, so the quests card shows it without a duplicate.
        if (!KingdomManager.questManager.CurrentQuests.Exists(q => q is TutorialDungeon01Quest))
        {
            KingdomManager.questManager.AddQuest(typeof(TutorialDungeon01Quest));
        }
        EventManager.AddEvent(new ShowDungeonInfoEvent(tutorial, false, true));
        Frames(2);
        Assert.Contains("5", Card("DungeonPanel_Badges"));
        Assert.Contains(new ClassFighter().Name, Card("DungeonPanel_Classes"));
        Assert.DoesNotContain(new ClassAssassin().Name, Card("DungeonPanel_Classes"));
        Assert.Contains(new TutorialDungeon01Quest().Name, Card("DungeonPanel_Quests"));
        // Both runs count, whether won or lost.
        Assert.Contains("Runs: 2", Card("DungeonPanel_Details"));

        // The next dungeon holds none of these: the cards it does not have go.
        EventManager.AddEvent(new ShowDungeonInfoEvent(KingdomManager.kingdom.Dungeons[1], false, true));
        Frames(2);
        Assert.Contains("Halfling Dungeon|", Card("DungeonPanel_Header"));
        Assert.Null(Card("DungeonPanel_Badges"));
        Assert.Null(Card("DungeonPanel_Classes"));
        Assert.Null(Card("DungeonPanel_Quests"));
    }

    [Fact]
    public void ADungeonsMapButtonTogglesItsCardsWhoseHelpTellsOfTheDungeon()
    {
        Click(GameObject.Find("LayerButton_HalflingDungeon"));
        Assert.NotNull(Card("DungeonPanel_Header"));
        Click(GameObject.Find("LayerButton_HalflingDungeon"));
        Assert.Null(Card("DungeonPanel_Header"));
        // The third click reopens the cards, because the header must be on screen for its first
        // button to be clicked.
        Click(GameObject.Find("LayerButton_HalflingDungeon"));
        Click(GameObject.Find("DungeonPanel_Header").GetComponentsInChildren<PaperTextButton>()[0].gameObject);
        Assert.Contains("The halflings' dungeon.", GameObject.Find("MessagePanel").GetComponentsInChildren<TextMeshBase>()[0].Text);
    }
}
