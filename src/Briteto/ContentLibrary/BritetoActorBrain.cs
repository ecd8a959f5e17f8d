namespace Briteto.ContentLibrary
{
    /// <summary>
    /// Decides what an actor wants to do; its body carries it out.
    /// </summary>
    public class BritetoActorBrain : BritetoBehaviour
    {
        public enum GoalState
        {
            Idle,
            Follow,
            Rest
        }
    }
}
