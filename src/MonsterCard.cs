/// <summary>
/// A card that also records which side, player or bot, the monster belongs to.
/// </summary>
public class MonsterCard : Card
{
    public Owner owner;
}
