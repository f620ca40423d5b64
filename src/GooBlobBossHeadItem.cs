/// <summary>
/// The Goo Blob Boss's head, the trophy it drops in the live-fire tutorial; carried home, it sells at
/// the Taxidermist.
/// </summary>
public class GooBlobBossHeadItem : MonsterHeadItem
{
    public GooBlobBossHeadItem()
        : base(20, TextManager.getTextManager().GetText("InvItemName_GooBlobBossHead"), 8192 | 5)
    {
    }
}
