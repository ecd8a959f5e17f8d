using UnityEngine;

namespace Briteto.ContentLibrary
{
    public static class AnimatorExtensions
    {
        /// <summary>
        /// True while the current state on the first layer has that name.
        /// </summary>
        public static bool IsInState(this Animator animator, string stateName)
        {
            return animator.GetCurrentAnimatorStateInfo(0).IsName(stateName);
        }
    }
}
