/// <summary>
/// Item rarity bits, compared against ItemType as ints.
/// </summary>
public enum ItemEnum
{
    Legendary = 512
}
