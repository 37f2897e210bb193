/*
 * Signals an unmatched user or card ID with a fixed message; the passed userId is neither kept nor
 * shown.
 */
using System;

namespace AuthenticationAgent
{
    /// <summary>
    /// ユーザーが見つからないときに発生する例外。
    /// </summary>
    public class UserNotFoundException : Exception
    {
        private const string USER_NOT_FOUND = "Specified user ID or card ID is not found.";

        public UserNotFoundException(string userId):base(USER_NOT_FOUND)
        {
        }

    }//end of class
}
