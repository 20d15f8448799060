/// <summary>
/// Anything that loses life when hit.
/// </summary>
public interface IDamageable
{
    void TakeDamage(float damage);
}
