/*
 * Toggles the scene lighting once, the first time a collider carrying an InteractableUser enters
 * this trigger, and warns if no LightManager exists.
 */
using Briteto.ContentLibrary;
using UnityEngine;

namespace Briteto
{
    public class LightTrigger : BritetoBehaviour
    {
        bool hasTriggered;

        private void OnTriggerEnter(Collider other)
        {
            if (!hasTriggered)
            {
                if (other.GetComponent<InteractableUser>())
                {
                    // Set before the toggle, so later entries, even after a missing-manager
                    // warning, do nothing.
                    hasTriggered = true;

                    if (LightManager.Get())
                    {
                        LightManager.Get().Toggle();
                    }
                    else
                    {
                        Debug.LogWarning("Please place a light manager in the scene for the light trigger to work.");
                    }
                }
            }
        }
    }
}
