/*
 * Moves the puppy once a frame when BritetoBehaviourManager calls UpdateScript, which Awake
 * registers on the General layer, so the body stands still while the game is paused. Each frame
 * folds gravity into the body's own velocity, adds CustomVelocity, hands the sum to the
 * CharacterController and counts idle time from the controller's resulting velocity. Jump and
 * IsGrounded read the grounded state that the last Move left, so a jump works only after at least
 * one update has put the body on the ground. Action flags, meshes, animation triggers and damage
 * are separate calls from outside, and damage leaves only through the OnDoDamage event.
 */
using System;
using Briteto.ContentLibrary;
using UnityEngine;

namespace Briteto
{
    /// <summary>
    /// The puppy's body: moves it through its CharacterController, gates its actions, plays its
    /// animation events, shows its meshes and deals its damage.
    /// </summary>
    [RequireComponent(typeof(CharacterController), typeof(Animator))]
    public class PPActorBodyCharacterPuppy : BritetoBehaviour
    {
        public enum CharacterBehaviour
        {
            Default,
            /// <summary>
            /// The body does not move.
            /// </summary>
            Disabled
        }

        [Flags]
        public enum CharacterActionFlags
        {
            None = 0,
            /// <summary>
            /// Each action owns one bit, so several can be held together in characterActionFlags
            /// and tested, added or cleared as a mask.
            /// </summary>
            Jump = (1 << 0)
        }

        public delegate void DoDamageDelegate(int damageDefinitionNameHash, BritetoActor actorVictim, float damageAmount, DamageModule.UserDamageData userData);

        /// <summary>
        /// DoDamage only raises this event, so while nothing subscribes, a hit is dropped.
        /// </summary>
        public event DoDamageDelegate OnDoDamage;

        [SerializeField]
        private PuppyAbilityChoice abilityChoice;
        /// <summary>
        /// Copied into characterActionFlags by Awake and by ResetCharacterActionFlagsToDefault; a
        /// change made later takes effect only at the next reset.
        /// </summary>
        [SerializeField]
        [EnumFlag]
        private CharacterActionFlags defaultCharacterActionFlags = CharacterActionFlags.Jump;
        [SerializeField]
        private float jumpHeight = 1.0F;
        /// <summary>
        /// Must stay negative: Jump takes the square root of -2 * gravity * height, and a positive
        /// gravity with a positive height gives NaN.
        /// </summary>
        [SerializeField]
        private float gravity = -9.81F;

        [Space]
        [SerializeField]
        private GameObject[] defaultMeshObjects = new GameObject[0];
        [SerializeField]
        private GameObject[] backpackMeshObjectsAbility1 = new GameObject[0];
        [SerializeField]
        private GameObject[] backpackMeshObjectsAbility2 = new GameObject[0];

        private CharacterController characterController;
        private Animator animator;
        private CharacterActionFlags characterActionFlags;
        private Vector3 velocity; // The body's own motion; CustomVelocity is added on top
        private bool isInWater;

        #region Properties
        public PuppyAbilityChoice AbilityChoice { get { return abilityChoice; } }
        public CharacterBehaviour ActiveCharacterBehaviour { get; private set; }
        /// <summary>
        /// Grows by deltaTime on each idle frame and drops to 0 on any frame with movement, so it
        /// measures the current still spell only.
        /// </summary>
        public float InactivityTimer { get; private set; }
        public Vector3 CustomVelocity { get; set; }
        public float CustomJumpHeight { get; set; }
        /// <summary>
        /// Reflects the last Move and stays false until the first UpdateScript has moved the body.
        /// </summary>
        public bool IsGrounded { get { return characterController.isGrounded; } }
        #endregion

        protected override void Awake()
        {
            base.Awake();

            characterController = GetComponent<CharacterController>();
            animator = GetComponent<Animator>();
            characterActionFlags = defaultCharacterActionFlags;
            // Registered with order 0, so the body updates after behaviours of lower order and in
            // registration order among the others at 0.
            BritetoBehaviourManager.AddUpdate(this, BritetoBehaviourManager.UpdateLayer.General);
        }

        public override void UpdateScript()
        {
            base.UpdateScript();

            // Returning before Move freezes the position, velocity, grounded state and
            // InactivityTimer at their last values; CustomVelocity is kept but unused until the
            // behaviour changes back.
            if (ActiveCharacterBehaviour == CharacterBehaviour.Disabled)
            {
                return;
            }

            // Water holds the body up; elsewhere gravity pulls it down while airborne.
            if (isInWater)
            {
                // Only the vertical part is cleared, so CustomVelocity can still steer the body
                // sideways or up while it floats.
                velocity.y = 0.0F;
            }
            else if (!characterController.isGrounded)
            {
                // Uses the grounded state from the previous frame's Move; at a gravity of -9.81
                // and a 0.25 s frame, velocity.y falls by about 2.45 each airborne frame.
                velocity.y += gravity * Time.deltaTime;
            }

            // CustomVelocity joins only this frame's motion and is never folded into velocity, so
            // setting it back to zero stops its effect at once.
            characterController.Move((velocity + CustomVelocity) * Time.deltaTime);
            if (characterController.isGrounded && velocity.y < 0.0F)
            {
                // Only downward speed is cleared, so a jump's upward speed survives the grounded
                // frame it starts on; without this reset velocity.y would keep its landing speed.
                velocity.y = 0.0F;
            }

            // Idle needs both ground contact and a zero velocity from the last Move, so a body
            // sliding along the ground still resets the timer.
            InactivityTimer = IsCharacterPhysicsIdle() ? InactivityTimer + Time.deltaTime : 0.0F;
        }

        #region Movement
        public void SetCharacterBehaviour(CharacterBehaviour newCharacterBehaviour)
        {
            ActiveCharacterBehaviour = newCharacterBehaviour;
        }

        public bool IsCharacterPhysicsIdle()
        {
            return characterController.isGrounded && characterController.velocity == Vector3.zero;
        }

        public void SetIsInWater(bool isInWater)
        {
            this.isInWater = isInWater;
        }

        /// <summary>
        /// Only from the ground and while the Jump action is enabled; CustomJumpHeight adds to the
        /// jump height.
        /// </summary>
        public void Jump()
        {
            if (IsGrounded && IsCharacterActionEnabled(CharacterActionFlags.Jump))
            {
                // From v squared = 2gh: with jumpHeight 1 and CustomJumpHeight 0 this gives sqrt(2
                // * 9.81 * 1) ≈ 4.43, which constant gravity brings to rest 1 unit up.
                velocity.y = MathF.Sqrt(-2.0F * gravity * (jumpHeight + CustomJumpHeight));
            }
        }
        #endregion

        #region Character Action Flags
        public void SetCharacterActionFlags(int newCharacterActionFlags)
        {
            // The int is cast as it stands, so set bits without a named flag are kept too.
            characterActionFlags = (CharacterActionFlags)newCharacterActionFlags;
        }

        public void AppendCharacterActionFlags(int appendCharacterActionFlags)
        {
            // Bits already set stay set, so appending twice changes nothing.
            characterActionFlags |= (CharacterActionFlags)appendCharacterActionFlags;
        }

        public void ClearCharacterActionFlags(int clearCharacterActionFlags)
        {
            // Clears only the given bits; clearing a bit that is not set does nothing.
            characterActionFlags &= ~(CharacterActionFlags)clearCharacterActionFlags;
        }

        public void ResetCharacterActionFlagsToDefault()
        {
            characterActionFlags = defaultCharacterActionFlags;
        }

        public bool IsCharacterActionEnabled(CharacterActionFlags characterActionFlag)
        {
            // True only when every bit of the argument is set, so asking about None is always true
            // and asking about several flags needs all of them.
            return (characterActionFlags & characterActionFlag) == characterActionFlag;
        }
        #endregion

        #region Animation, Meshes and Damage
        public void SetAnimEvent(string animEvent)
        {
            // A Unity trigger stays set until a transition consumes it or ResetTrigger clears it.
            animator.SetTrigger(animEvent);
        }

        /// <summary>
        /// Only Ability1 and Ability2 have backpack meshes.
        /// </summary>
        public void SetBackpackMeshObjectsEnabled(PuppyAbilityChoice ability, bool enabled)
        {
            // Any other choice matches neither branch and changes no mesh.
            if (ability == PuppyAbilityChoice.Ability1)
            {
                SetMeshObjectsEnabled(backpackMeshObjectsAbility1, enabled);
            }
            else if (ability == PuppyAbilityChoice.Ability2)
            {
                SetMeshObjectsEnabled(backpackMeshObjectsAbility2, enabled);
            }
        }

        public void SetDefaultMeshObjectsEnabled(bool enabled)
        {
            SetMeshObjectsEnabled(defaultMeshObjects, enabled);
        }

        /// <summary>
        /// Called by ability code when the body deals damage.
        /// </summary>
        public void DoDamage(int damageDefinitionNameHash, BritetoActor actorVictim, float damageAmount, DamageModule.UserDamageData userData)
        {
            // The null check leaves a hit unsent instead of throwing while no handler is attached.
            if (OnDoDamage != null)
            {
                OnDoDamage(damageDefinitionNameHash, actorVictim, damageAmount, userData);
            }
        }

        private void SetMeshObjectsEnabled(GameObject[] meshObjects, bool enabled)
        {
            foreach (GameObject meshObject in meshObjects)
            {
                meshObject.SetActive(enabled);
            }
        }
        #endregion
    }
}
