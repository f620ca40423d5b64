/// <summary>
/// Kinds of cure; HealthPotion is its only member.
/// </summary>
public enum CureTypeEnum
{
    HealthPotion
}
