namespace Briteto.ContentLibrary
{
    /// <summary>
    /// The base component of an actor: a character, an ability or a prop that takes part in play.
    /// </summary>
    public class BritetoActor : BritetoBehaviour
    {
    }
}
