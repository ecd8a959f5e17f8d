using System.Collections.Generic;
using UnityEngine;

namespace Briteto.ContentLibrary
{
    /// <summary>
    /// A character's brain: the target it follows and the goal states it holds, each once.
    /// </summary>
    public class BritetoActorBrainCharacter : BritetoActorBrain
    {
        private readonly HashSet<GoalState> goalStates = new HashSet<GoalState>();

        public GameObject Target { get; set; }

        public void AddGoalState(GoalState goalStateToAdd)
        {
            goalStates.Add(goalStateToAdd);
        }

        /// <summary>
        /// Removing a goal state that is not held does nothing.
        /// </summary>
        public void RemoveGoalState(GoalState goalStateToRemove)
        {
            goalStates.Remove(goalStateToRemove);
        }

        public bool HasGoalState(GoalState goalState)
        {
            return goalStates.Contains(goalState);
        }
    }
}
