namespace Briteto
{
    /// <summary>
    /// Stands for a particle system on its object; Unity sends the system's collisions to the
    /// object's behaviours as OnParticleCollision.
    /// </summary>
    public class BritetoParticleSystem : BritetoBehaviour
    {
    }
}
