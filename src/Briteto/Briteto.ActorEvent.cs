using System;
using Briteto.ContentLibrary;

namespace Briteto
{
    /// <summary>
    /// Concrete subclass so Unity can serialize a UnityEvent with a BritetoActor argument.
    /// </summary>
    [Serializable]
    public class ActorEvent : UnityEngine.Events.UnityEvent<BritetoActor>
    {
    }
}
