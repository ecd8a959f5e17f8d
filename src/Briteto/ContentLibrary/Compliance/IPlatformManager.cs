/*
 * Declares what each platform manager must provide, generic over T, which is the platform's own
 * user ID type returned by GetUserID alongside the string name and UID forms.
 */
using System;
using UnityEngine;
using UnityEngine.Assertions;

using Briteto.ContentLibrary.Users;

namespace Briteto.ContentLibrary.Compliance
{
    /// <summary>
    /// Common operations of the per-platform managers: initialisation, user sign-in,
    /// user identity and presence.
    /// </summary>
    public interface IPlatformManager<T>
    {
        //
        // Methods
        //
        void Initialise();
        
        void Deinitialise();

        void UpdateScript();

        void BootToSystemMenu();

        /// <summary>
        /// Sign-in results come back through the onSignedIn delegate, not a return value; isForce
        /// defaults to false when callers omit it.
        /// </summary>
        void RequestSignIn(UserSignInDelegate onSignedIn,
                           bool isForce = false);

        bool IsUserSignedIn();

        bool CanUserSignIn();

        void CancelSignIn();

        void SetUser(string userName);

        string GetUserName();

        string GetUserUID();

        T GetUserID();

        User GetPrimaryUser();

        void SetPresence(string myPresence);

        void DrawGUI();

        //
        // Properties
        // 
        Guid SessionID
        {
            get;
            set;
        }

        /// <summary>
        /// Only a getter is required here, so callers read it but cannot set it.
        /// </summary>
        bool RequireUserSignIn
        {
            get;
        }
    }
}
