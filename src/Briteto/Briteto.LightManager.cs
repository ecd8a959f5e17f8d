/*
 * Cross-fades a scene between two light setups, A and B, on request. Awake destroys the component
 * if either setup is missing; otherwise it publishes itself through the static Get and records
 * every Light under each setup with its starting colour. Toggle flips the target state, enables
 * the incoming setup and runs FadeLighting, which lerps the ambient sky colour and fades one set
 * of lights down to black and the other up to its stored colour. When the fade ends, the outgoing
 * setup is disabled.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;


namespace Briteto
{
    public class LightManager : BritetoBehaviour
    {
        /// <summary>
        /// Set only after both setups are verified, so a destroyed manager is never published here.
        /// </summary>
        private static LightManager instance;
        /// <summary>
        /// Blocks Toggle while a fade runs, so overlapping fades cannot fight over the light
        /// colours.
        /// </summary>
        private bool isFading;
        /// <summary>
        /// True means setup A is the target; the first Toggle therefore fades towards B.
        /// </summary>
        private bool isBrightness = true;
        [SerializeField]
        private GameObject lightSetupA;
        [SerializeField]
        private float fadeTime = 3.0F;
        [SerializeField]
        private Color ambientColorA = Color.gray;
        [SerializeField]
        private GameObject lightSetupB;
        [SerializeField]
        private Color ambientColorB = Color.black;

        /// <summary>
        /// Each light list is index-aligned with its colour list, so lightsA[i] fades back to
        /// lightColorsA[i].
        /// </summary>
        private List<Light> lightsA = new List<Light>();
        private List<Color> lightColorsA = new List<Color>();
        private List<Light> lightsB = new List<Light>();
        private List<Color> lightColorsB = new List<Color>();

        protected override void Awake()
        {
            base.Awake();
            if (lightSetupA == null || lightSetupB == null)
            {
                Destroy(this);
                return;
            }
            else
            {
                BritetoBehaviourManager.AddUpdate(this, BritetoBehaviourManager.UpdateLayer.General);
            }
            instance = this;

            lightsA.Clear();
            lightColorsA.Clear();
            lightsB.Clear();
            lightColorsB.Clear();

            CollectLights(lightSetupA.transform, lightsA, lightColorsA);
            CollectLights(lightSetupB.transform, lightsB, lightColorsB);
        }

        public static LightManager Get()
        {
            return instance;
        }

        public void Toggle()
        {
            // Calls made during a fade are dropped, not queued.
            if (!isFading)
            {
                isBrightness = !isBrightness;
                if (isBrightness)
                {
                    lightSetupA.SetActive(true);
                    StartCoroutine(FadeLighting(RenderSettings.ambientSkyColor, ambientColorA));
                }
                else
                {
                    lightSetupB.SetActive(true);
                    StartCoroutine(FadeLighting(RenderSettings.ambientSkyColor, ambientColorB));
                }
            }
        }

        IEnumerator FadeLighting(Color beginColor, Color endColor)
        {
            isFading = true;

            float timePassed = 0.0F;
            float timeStarted = Time.time;

            // With a fadeTime of 3, at 1.5 s LerpPercent is 0.5. The loop runs once more after
            // time passes fadeTime, and Color.Lerp clamps above 1, so lights land exactly on their
            // targets.
            while (timePassed <= fadeTime)
            {
                timePassed = Time.time - timeStarted;
                float LerpPercent = timePassed / fadeTime;

                RenderSettings.ambientSkyColor = Color.Lerp(beginColor, endColor, LerpPercent);

                if (!isBrightness)
                {
                    for (int i = 0; i < lightsA.Count; i++)
                    {
                        lightsA[i].color = Color.Lerp(lightColorsA[i], Color.black, LerpPercent);
                    }

                    for (int i = 0; i < lightsB.Count; i++)
                    {
                        lightsB[i].color = Color.Lerp(Color.black, lightColorsB[i], LerpPercent);
                    }

                }
                else
                {

                    for (int i = 0; i < lightsA.Count; i++)
                    {
                        lightsA[i].color = Color.Lerp(Color.black, lightColorsA[i], LerpPercent);
                    }

                    for (int i = 0; i < lightsB.Count; i++)
                    {
                        lightsB[i].color = Color.Lerp(lightColorsB[i], Color.black, LerpPercent);
                    }
                }

                yield return new WaitForEndOfFrame();
            }

            // Only the setup being faded out is switched off; the incoming one was enabled in
            // Toggle.
            if (isBrightness)
            {
                lightSetupB.SetActive(false);
            }
            else
            {
                lightSetupA.SetActive(false);
            }
            
            isFading = false;
        }

        /// <summary>
        /// Walks the whole hierarchy depth-first but skips the root, so a Light on the setup object
        /// itself is not collected.
        /// </summary>
        private void CollectLights(Transform myTransform, List<Light> myList, List<Color> myColorsList)
        {
            for (int i = 0; i < myTransform.childCount; ++i)
            {
                Transform child = myTransform.GetChild(i);
                Light light = child.gameObject.GetComponent<Light>();
                if (light)
                {
                    myList.Add(light);
                    myColorsList.Add(light.color);
                }

                CollectLights(child, myList, myColorsList);
            }
        }
    }
}
