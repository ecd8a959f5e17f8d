/*
 * Spins this object's transform either at a fixed rate every update or through an endless series
 * of random smoothed turns. Start picks the mode: constant mode registers with
 * BritetoBehaviourManager so UpdateScript adds the rate each frame, while random mode calls
 * RandomiseRotation, which hands a start and end rotation to TransitionManager. SetRotation is the
 * callback that applies each step in local or world space.
 */
using UnityEngine;
using System;


namespace Briteto
{
    public class AutoRotate : BritetoBehaviour
    {
        [Space]
        [SerializeField]
        private bool isConstantRotation = true;
        [SerializeField]
        private bool isLocalSpace;

        [Space]
        [SerializeField]
        private Vector3 constantRotationRate = Vector3.zero;

        [SerializeField]
        private Vector3 minRandomRotationRate = Vector3.zero;
        [SerializeField]
        private Vector3 maxRandomRotationRate = Vector3.zero;

        [SerializeField]
        private Vector2 randomRotationDuration = Vector2.zero;
        [SerializeField]
        private Vector2 randomIdleDuration = Vector2.zero;
        [Space]
        [SerializeField]
        private bool isExplictRotation;

        /// <summary>
        /// Target Euler angles for the current random turn; reused across calls rather than
        /// reallocated.
        /// </summary>
        private Vector3 newRotation;

        /// <summary>
        /// Two-slot array holding the boxed start and end Quaternions passed to the transition.
        /// </summary>
        private object[] transitionPoints;

        private void Start()
        {
            if (isConstantRotation)
            {
                // A zero rate would do nothing per frame, so the component is not registered at
                // all.
                if (constantRotationRate != Vector3.zero)
                {
                    BritetoBehaviourManager.AddUpdate(this, BritetoBehaviourManager.UpdateLayer.General);
                }
            }
            else
            {
                // Must exist before RandomiseRotation writes slots 0 and 1.
                transitionPoints = new object[2];
                RandomiseRotation();
            }
        }

        /// <summary>
        /// Receives the interpolated value as object, hence the Quaternion cast.
        /// </summary>
        private void SetRotation(object q)
        {
            if (isLocalSpace)
            {
                transform.localRotation = (Quaternion)q;
            }
            else
            {
                transform.rotation = (Quaternion)q;
            }
        }

        private void RandomiseRotation()
        {
            float transitionDuration = UnityEngine.Random.Range(randomRotationDuration.x, randomRotationDuration.y);
            float idleDuration = UnityEngine.Random.Range(randomIdleDuration.x, randomIdleDuration.y);

            newRotation.x = UnityEngine.Random.Range(minRandomRotationRate.x, maxRandomRotationRate.x);
            newRotation.y = UnityEngine.Random.Range(minRandomRotationRate.y, maxRandomRotationRate.y);
            newRotation.z = UnityEngine.Random.Range(minRandomRotationRate.z, maxRandomRotationRate.z);

            // Unless explicit, the random values are offsets: a current y of 30 plus a random 10
            // gives a target of 40 degrees.
            if (!isExplictRotation)
            {
                if (isLocalSpace)
                {
                    newRotation += transform.localEulerAngles;
                }
                else
                {
                    newRotation += transform.eulerAngles;
                }
            }

            transitionPoints[0] = (!isLocalSpace) ? transform.rotation : transform.localRotation;
            transitionPoints[1] = Quaternion.Euler(newRotation);

            // Stops any coroutines still running on this component before the next transition
            // starts.
            StopAllCoroutines();
  
            // The final callback re-enters this method, which is how the random turning repeats.
            TransitionManager.StartPausableTransition(
                this,
                () => IsPaused(),
                SetRotation,
                transitionPoints,
                transitionDuration,
                TransitionManager.TransitionSmooth, 
                BritetoBehaviourManager.UpdateLayer.Ignore,
                idleDuration,
                () => RandomiseRotation()
                );
        }

        public override void UpdateScript()
        {
            base.UpdateScript();

            // A rate of (0, 90, 0) turns 45 degrees in half a second.
            transform.eulerAngles += constantRotationRate * Time.deltaTime;
        }
    }
}
