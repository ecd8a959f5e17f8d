using UnityEngine;
using Briteto.ContentLibrary;

namespace Briteto
{
    /// <summary>
    /// Main Puppy script, which wraps the different Actors (Brain, Body, Head) and provides and interface
    /// </summary>
    public class PPActorCharacterPuppy : PPActorCharacter
    {
        [SerializeField]
        private PawPatrolPuppy Puppy; // The puppy to play as
        private PPActorBrainCharacterPuppy actorBrainCharacterPuppy; // Actor Brain; whether resting or active, where to look, and when to change states
        private PPActorBodyCharacterPuppy actorBodyCharacterPuppy; // Actor Body; movement, animation, and ability-related logic

        #region Fields & Properties
        /// <summary>
        /// Public for other scripts but kept out of Unity serialization, so it holds only a runtime
        /// reference.
        /// </summary>
        [System.NonSerialized]
        public PPActorPuppyAbility ActivePuppyAbilityActor; // The currently active actor ability (attacks, for example)
        [System.NonSerialized]
        public PPActorTrampoline ActiveTrampoline; // The currently active trampoline, used to grant ability-based effects
        /// <summary>
        /// These properties read the cached body, so they are valid only after Awake.
        /// </summary>
        public PuppyAbilityChoice AbilityChoice { get { return actorBodyCharacterPuppy.AbilityChoice; } } // The currently selected puppy ability
        public PPActorBodyCharacterPuppy.CharacterBehaviour ActiveCharacterBehaviour { get { return actorBodyCharacterPuppy.ActiveCharacterBehaviour; } }
        public float InactivityTimer { get { return actorBodyCharacterPuppy.InactivityTimer; } }
        /// <summary>
        /// Not serialized, so it starts false each time the object is created.
        /// </summary>
        [System.NonSerialized]
        public bool HasEnteredScene; // Flag for whether the level has begin
        #endregion

        #region Unity Interface
        protected override void Awake()
        {
            base.Awake();

            // Brain and body are cached once here; every wrapper below assumes both exist for the
            // object's lifetime.
            actorBrainCharacterPuppy = GetActorBrain<PPActorBrainCharacterPuppy>();
            actorBodyCharacterPuppy = GetActorBody<PPActorBodyCharacterPuppy>();

            // Subscribed in Awake and removed in OnDestroy, so the handler lives exactly as long
            // as this actor.
            actorBodyCharacterPuppy.OnDoDamage += DoDamage;
        }

        protected override void OnDestroy()
        {
            // Removed before the base teardown, in reverse order of Awake.
            actorBodyCharacterPuppy.OnDoDamage -= DoDamage;

            base.OnDestroy();
        }
        #endregion

        #region Time & Change Management
        public void SetFollowTarget(GameObject newFollowTarget)
        {
            // Target and goal states go through the base character brain type, looked up on each
            // call rather than via the cached puppy brain.
            BritetoActorBrainCharacter characterBrain = GetActorBrain<BritetoActorBrainCharacter>();
            characterBrain.Target = newFollowTarget;
        }

        public GameObject GetFollowTarget()
        {
            BritetoActorBrainCharacter characterBrain = GetActorBrain<BritetoActorBrainCharacter>();
            return characterBrain.Target;
        }

        public void AddGoalState(BritetoActorBrain.GoalState goalStateToAdd)
        {
            BritetoActorBrainCharacter characterBrain = GetActorBrain<BritetoActorBrainCharacter>();
            characterBrain.AddGoalState(goalStateToAdd);
        }

        public void RemoveGoalState(BritetoActorBrain.GoalState goalStateToRemove)
        {
            BritetoActorBrainCharacter characterBrain = GetActorBrain<BritetoActorBrainCharacter>();
            characterBrain.RemoveGoalState(goalStateToRemove);
        }
        #endregion

        #region Actor Abilities
        /// <summary>
        /// For setting a custom character state; used from cutscenes and otherwise as necessary
        /// </summary>
        public void SetCharacterBehaviour(PPActorBodyCharacterPuppy.CharacterBehaviour newCharacterBehaviour)
        {
            actorBodyCharacterPuppy.SetCharacterBehaviour(newCharacterBehaviour);
        }


        /// <summary>
        /// Adds a custom velocity in addition to the puppy's usual physics movement; use, for example, to "steer"
        /// the puppy in a direction
        /// </summary>
        public void SetCustomVelocity(Vector3 customVelocity)
        {
            // Replaces any earlier custom velocity rather than adding to it.
            actorBodyCharacterPuppy.CustomVelocity = customVelocity;
        }
        
        /// <summary>
        /// Convenience function to avoid the need to create a temp vector3 in those instances where they're not already available
        /// </summary>
        public void SetCustomVelocity(float x, float y = 0, float z = 0)
        {
            // With the defaults, SetCustomVelocity(2) gives (2, 0, 0), steering along x only.
            actorBodyCharacterPuppy.CustomVelocity = new Vector3(x, y, z);
        }
        
        /// <summary>
        /// In addition to the puppy's jump height, add a custom ability-based extra one
        /// </summary>
        public void SetCustomJumpHeight(float customJumpHeight)
        {
            actorBodyCharacterPuppy.CustomJumpHeight = customJumpHeight;
        }

        public bool IsCharacterPhysicsIdle()
        {
            return actorBodyCharacterPuppy.IsCharacterPhysicsIdle();
        }
        
        public void SetIsInWater(bool isInWater)
        {
            actorBodyCharacterPuppy.SetIsInWater(isInWater);
        }

        public bool IsCharacterPhysicsDisabled()
        {
            // Only the Disabled behaviour counts as physics-disabled; all other behaviours return
            // false.
            return actorBodyCharacterPuppy.ActiveCharacterBehaviour == PPActorBodyCharacterPuppy.CharacterBehaviour.Disabled;
        }

        public void SetCanPerformAbility()
        {
            actorBrainCharacterPuppy.SetCanPerformAbility();
        }

        public bool IsCharacterPuppyGrounded()
        {
            return actorBodyCharacterPuppy.IsGrounded;
        }

        /// <summary>
        /// Clears the current active puppy ability, if any, when the puppy's ability is changed before performing an action
        /// </summary>
        public void ClearActiveAbilities()
        {
            // The ability actor and trampoline are always cleared together.
            ActivePuppyAbilityActor = null;
            ActiveTrampoline = null;
        }

        /// <summary>
        /// Passes damage dealt by the puppy's body on to the game damage manager
        /// </summary>
        private void DoDamage(int damageDefinitionNameHash, BritetoActor actorVictim, float damageAmount, DamageModule.UserDamageData userData)
        {
            // This wrapper is passed as the attacker, so the damage is credited to the puppy
            // rather than to its body.
            GameDamageManager.DoDirectDamage(damageDefinitionNameHash, this, actorVictim, damageAmount, userData);
        }
        #endregion

        #region Character Action Flags
        public void SetCharacterActionFlags(int newCharacterActionFlags)
        {
            actorBodyCharacterPuppy.SetCharacterActionFlags(newCharacterActionFlags);
        }

        public void AppendCharacterActionFlags(int appendCharacterActionFlags)
        {
            actorBodyCharacterPuppy.AppendCharacterActionFlags(appendCharacterActionFlags);
        }

        public void ClearCharacterActionFlags(int clearCharacterActionFlags)
        {
            actorBodyCharacterPuppy.ClearCharacterActionFlags(clearCharacterActionFlags);
        }

        public void ResetCharacterActionFlagsToDefault()
        {
            actorBodyCharacterPuppy.ResetCharacterActionFlagsToDefault();
        }

        public bool IsCharacterActionEnabled(PPActorBodyCharacterPuppy.CharacterActionFlags characterActionFlag)
        {
            return actorBodyCharacterPuppy.IsCharacterActionEnabled(characterActionFlag);
        }
        #endregion

        #region Animation
        public void SetAnimEvent(string animEvent)
        {
            actorBodyCharacterPuppy.SetAnimEvent(animEvent);
        }
        #endregion

        #region Utility and Prop Events

        /// <summary>
        /// Shows a gadget's backpack mesh after it has been equipped
        /// </summary>
        public void SetBackpackMeshObjectsEnabled(PuppyAbilityChoice ability, bool enabled)
        {
            actorBodyCharacterPuppy.SetBackpackMeshObjectsEnabled(ability, enabled);
        }

        /// <summary>
        /// Enables the default puppy model
        /// </summary>
        public void SetDefaultMeshObjectsEnabled(bool enabled)
        {
            actorBodyCharacterPuppy.SetDefaultMeshObjectsEnabled(enabled);
        }

        #endregion
    }
}
