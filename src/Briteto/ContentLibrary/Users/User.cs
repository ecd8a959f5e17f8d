namespace Briteto.ContentLibrary.Users
{
    /// <summary>
    /// A signed-in user, as the platform managers hand it out.
    /// </summary>
    public class User
    {
    }
}
