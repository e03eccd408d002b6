/// <summary>
/// Something with hit points that can report them and lose them to damage.
/// </summary>
public interface IDamageble
{
    float GetCurrentHP();
    void TakeDamage(float damage);
}
