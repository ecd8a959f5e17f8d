/*
 * Describes one tutorial line by its text id, audio cue and delayed input prompt.
 */
namespace Briteto
{
    public interface ITutorialLine
    {
        string StringId { get; }
        Briteto.ContentLibrary.Audio.AudioCue AudioCue { get; }
        string InputPromptId { get; }
        float InputPromptDelay { get; }
    }
}
