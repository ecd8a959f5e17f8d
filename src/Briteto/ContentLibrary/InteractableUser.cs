namespace Briteto.ContentLibrary
{
    /// <summary>
    /// Marks what may use interactables: the player.
    /// </summary>
    public class InteractableUser : BritetoBehaviour
    {
    }
}
