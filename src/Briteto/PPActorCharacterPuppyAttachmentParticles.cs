/*
 * Forwards particle collision callbacks to subscribers. Awake caches the required
 * BritetoParticleSystem, which is exposed through ParticleSystem; Unity's OnParticleCollision
 * message then raises OnParticleCollided with the collided object.
 */
using UnityEngine;

namespace Briteto
{
    [RequireComponent(typeof(BritetoParticleSystem))]
    public class PPActorCharacterPuppyAttachmentParticles : PPActorCharacterPuppyAttachment
    {
        // public delegate for a particle system collision
        public delegate void ParticleCollidedDelegate(GameObject other);

        // public events
        public ParticleCollidedDelegate OnParticleCollided;

        // unity data
        private BritetoParticleSystem britetoParticleSystem;

        #region Properties
        public BritetoParticleSystem ParticleSystem
        {
            get { return britetoParticleSystem; }
        }
        #endregion

        protected override void Awake()
        {
            base.Awake();

            // RequireComponent keeps the component present, so this lookup should find it;
            // ParticleSystem returns null until Awake runs.
            britetoParticleSystem = GetComponent<BritetoParticleSystem>();
        }

        private void OnParticleCollision(GameObject other)
        {
            // Skips the call when no handler has been assigned.
            if (OnParticleCollided != null)
            {
                OnParticleCollided(other);
            }
        }
    }
}
