/*
 * Declares an enum with three members: cutscene, actor and world space.
 */
namespace Slate
{
	public enum MiniTransformSpace
	{
		CutsceneSpace,
		ActorSpace,
		WorldSpace
	}
}
