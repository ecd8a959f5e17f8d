/*
 * Empty base component on BritetoBehaviour that adds no members of its own.
 */
namespace Briteto
{
    public class PPActorCharacterPuppyAttachment : BritetoBehaviour
    {

    }
}
