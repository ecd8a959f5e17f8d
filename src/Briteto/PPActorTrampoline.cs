using Briteto.ContentLibrary;

namespace Briteto
{
    /// <summary>
    /// A trampoline actor that grants ability-based effects to the puppy on it.
    /// </summary>
    public class PPActorTrampoline : BritetoActor
    {
    }
}
