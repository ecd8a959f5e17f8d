using UnityEngine;

namespace Briteto.ContentLibrary
{
    /// <summary>
    /// Takes the damage dealt to its actor.
    /// </summary>
    public class DamageModule : BritetoBehaviour
    {
        /// <summary>
        /// What the game's own code passes along with a hit.
        /// </summary>
        public class UserDamageData
        {
        }

        [SerializeField]
        private float health = 100f;

        public float Health
        {
            get { return health; }
        }

        /// <summary>
        /// The actor that dealt the last damage.
        /// </summary>
        public BritetoActor LastAttacker { get; private set; }

        public void TakeDamage(BritetoActor attacker, float damageAmount)
        {
            health -= damageAmount;
            LastAttacker = attacker;
        }
    }
}
