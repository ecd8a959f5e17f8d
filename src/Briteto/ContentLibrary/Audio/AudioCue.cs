namespace Briteto.ContentLibrary.Audio
{
    /// <summary>
    /// A sound that a tutorial line plays.
    /// </summary>
    public class AudioCue
    {
    }
}
