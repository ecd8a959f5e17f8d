using Briteto.ContentLibrary;
using UnityEngine;

namespace Briteto
{
    /// <summary>
    /// A setup class for the Ryder that appears on Pup Pad as seen in the end-of-level "How did you do?" and in the tutorial
    /// </summary>
    public class PPActorCharacterPupPadRyder : Singleton<PPActorCharacterPupPadRyder>
    {
        /// <summary>
        /// Animators are only given a new variation while in this state, so each talk clip finishes
        /// before the next one starts.
        /// </summary>
        private static readonly string idleState = "ryder_talking_idle";
        /// <summary>
        /// Upper bound passed to RangeNoRepeat when the small view picks a variation; the large
        /// view never uses it.
        /// </summary>
        private static readonly int ANIMATION_VARIATION_COUNT = 3;

        [SerializeField] private Camera customCamera; // The camera used to view the Ryder 
        [SerializeField] private Light customLight; // A directional light that only affects the Ryder

        [SerializeField] private Animator[] ryderAnimators; // Animations for different interactions
        private int animatorCount; // A cached count of the number of animators
        private int animID; // Tracked ID for the most recently used animation
        private int animIDHash; // Hash for the ID of the currently used animation
        private int isTalkingHash; // Hash for the parameter tracking state (menu/ending)
        private int canTalkHash; // Hash for the parameter tracking a new animation
        private bool isRyderTalking; // Flag for imidiate actions
        private bool changeAnimId; // Flag for periodic actions

        private bool usingLargeTexture;
        [SerializeField]
        [Tooltip("The larger render texture used for the end-of-level screens")]
        private RenderTexture renderTextureLarge;
        [SerializeField]
        [Tooltip("The smaller render texture used for the tutorial screens")]
        private RenderTexture renderTextureSmall;

        protected override void Awake()
        {
            base.Awake();
            // The textures are shared assets, so they are created only if missing. OnDestroy
            // releases them, and Start checks again.
            if (renderTextureLarge != null && !renderTextureLarge.IsCreated())
            {
                renderTextureLarge.Create();
            }
            if (renderTextureSmall != null && !renderTextureSmall.IsCreated())
            {
                renderTextureSmall.Create();
            }
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
            if (renderTextureLarge != null)
            {
                renderTextureLarge.Release();
            }
            if (renderTextureSmall != null)
            {
                renderTextureSmall.Release();
            }
        }

        void Start()
        {
            animatorCount = ryderAnimators.Length;
            animIDHash = Animator.StringToHash("TalkAnimID");
            isTalkingHash = Animator.StringToHash("IsTalking");
            canTalkHash = Animator.StringToHash("CanTalk");

            // Camera and light start off only when both are assigned. They stay off until
            // SetAsActive(true).
            if (customCamera != null && customLight != null)
            {
                customCamera.enabled = false;
                customLight.enabled = false;
            }

            if (animatorCount >= 0)
            {
                BritetoBehaviourManager.AddUpdate(this, 1000);
            }
            // Repeats the Awake check; the IsCreated guard makes this a no-op when the textures
            // already exist.
            if (renderTextureLarge != null && !renderTextureLarge.IsCreated())
            {
                renderTextureLarge.Create();
            }
            if (renderTextureSmall != null && !renderTextureSmall.IsCreated())
            {
                renderTextureSmall.Create();
            }
        }

        public override void UpdateScript()
        {
            base.UpdateScript();

            // Nothing changes until SetTalkState(true) has run.
            if (isRyderTalking)
            {
                Animator ryderAnimator;
                for (int i = 0; i < animatorCount; i++)
                {
                    ryderAnimator = ryderAnimators[i];
                    if (ryderAnimator.IsInState(idleState))
                    {
                        if (changeAnimId)
                        {
                            // Only the first animator draws a new id, so every animator that is
                            // idle this tick plays the same variation.
                            if (i == 0)
                            {
                                ChangeAnimationId();
                            }

                            ryderAnimator.SetInteger(animIDHash, animID);
                            ryderAnimator.SetTrigger(canTalkHash);

                            // The flag is cleared only after the last animator, so each idle
                            // animator gets the id and trigger in the same pass.
                            if (i == animatorCount - 1)
                            {
                                changeAnimId = false;
                            }
                        }
                    }
                    else if (!changeAnimId)
                    {
                        changeAnimId = true;
                    }
                }
            }
        }
        
        /**
        * Called when toggling between the Ryder talking during the level selection screen vs the Level Complete/File Completed screens
        */
        public void SetTalkState(bool isTalking)
        {
            // A new id is drawn only when talking starts; stopping keeps the last id.
            if (isTalking)
            {
                ChangeAnimationId();
            }

            Animator ryderAnimator;
            for (int i = 0; i < animatorCount; i++)
            {
                ryderAnimator = ryderAnimators[i];
                ryderAnimator.SetBool(isTalkingHash, isTalking);
                ryderAnimator.SetInteger(animIDHash, animID);
                // CanTalk is written as a bool here, while UpdateScript sets it as a trigger.
                ryderAnimator.SetBool(canTalkHash, isTalking);
            }
            isRyderTalking = isTalking;
            // Cleared so the update loop picks no new variation until some animator has left idle.
            changeAnimId = false;
        }

        /// <summary>
        /// The Pup Pad chiral screens all share the same Ryder model, using a render layer trick and a custom camera.
        /// Toggling the camera and light at the necessary times prevents ghosting between states
        /// </summary>
        public static void SetAsActive(bool active)
        {
            PPActorCharacterPupPadRyder instance = Instance;
            // Instance is null when no Ryder exists, and the call does nothing. Camera and light
            // must both be assigned.
            if (instance != null)
            {
                instance.customCamera.enabled = active;
                instance.customLight.enabled = active;
            }
        }

        /// <summary>
        /// Toggles between the Ryder being used to render end-of-level messages (where he is larger) and
        /// the tutorial screens (where he is smaller)
        /// </summary>
        public void ToggleRenderTexture(bool useLarge = true)
        {
            if (useLarge)
            {
                if (renderTextureLarge != null)
                {
                    customCamera.targetTexture = renderTextureLarge;
                    // Both views use a fixed 3:2 aspect rather than one taken from the texture
                    // size.
                    customCamera.aspect = 1.5f;
                }
            }
            else
            {
                if (renderTextureSmall != null)
                {
                    customCamera.targetTexture = renderTextureSmall;
                    customCamera.aspect = 1.5f;
                }
            }
            // Recorded even when the chosen texture is missing, so the variation choice follows
            // the requested size.
            usingLargeTexture = useLarge;
        }

        private void ChangeAnimationId()
        {
            // The large view always uses variation 0. The small view picks a different id than the
            // current one. Until ToggleRenderTexture runs, the small-view rule applies.
            if (usingLargeTexture)
            {
                animID = 0;
            }
            else
            {
                animID = UtilityRandom.RangeNoRepeat(0, ANIMATION_VARIATION_COUNT, animID);
            }
            
        }
    }
}
