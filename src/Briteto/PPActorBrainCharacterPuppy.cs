/*
 * Adds an ability flag that SetCanPerformAbility turns on and nothing here turns off.
 */
using Briteto.ContentLibrary;

namespace Briteto
{
    public class PPActorBrainCharacterPuppy : BritetoActorBrainCharacter
    {
        public bool CanPerformAbility { get; private set; }

        public void SetCanPerformAbility()
        {
            CanPerformAbility = true;
        }
    }
}
