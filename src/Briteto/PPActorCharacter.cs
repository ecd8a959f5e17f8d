using Briteto.ContentLibrary;
using UnityEngine;

namespace Briteto
{
    /// <summary>
    /// A character actor whose brain and body are components beside it.
    /// </summary>
    public class PPActorCharacter : BritetoActor
    {
        public T GetActorBrain<T>() where T : BritetoActorBrain
        {
            return GetComponent<T>();
        }

        public T GetActorBody<T>() where T : Component
        {
            return GetComponent<T>();
        }
    }
}
