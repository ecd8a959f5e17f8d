using Briteto.ContentLibrary;

namespace Briteto
{
    /// <summary>
    /// The actor of a puppy's active ability.
    /// </summary>
    public class PPActorPuppyAbility : BritetoActor
    {
    }
}
