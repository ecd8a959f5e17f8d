namespace Briteto.ContentLibrary.Users
{
    /// <summary>
    /// Called by a platform manager when a sign-in request ends.
    /// </summary>
    public delegate void UserSignInDelegate(User user);
}
