// Stand-in for a membership service: Mono's default provider needs SQL Server, which can't be had here.
// It keeps passwords in memory; a user it has not met yet is taken with the current password given.
// Members that the ChangePassword control does not call throw NotSupportedException.
using System;
using System.Collections.Generic;
using System.Web.Security;

public class MemoryMembershipProvider : MembershipProvider
{
    private static Dictionary<string, string> passwords = new Dictionary<string, string>();

    /// <summary>
    /// Stores and compares the password as plain text and does not check the new one's length;
    /// SqlMembershipProvider hashes it by default and rejects a new password shorter than
    /// MinRequiredPasswordLength.
    /// </summary>
    public override bool ChangePassword(string username, string oldPassword, string newPassword)
    {
        lock (passwords)
        {
            string password;
            if (passwords.TryGetValue(username, out password) && password != oldPassword)
            {
                return false;
            }
            passwords[username] = newPassword;
            return true;
        }
    }

    /// <summary>
    /// Fixed values here; SqlMembershipProvider reads these two from configuration, with defaults
    /// of 7 and 1.
    /// </summary>
    public override int MinRequiredPasswordLength
    {
        get { return 1; }
    }

    public override int MinRequiredNonAlphanumericCharacters
    {
        get { return 0; }
    }

    public override string ApplicationName { get { throw new NotSupportedException(); } set { throw new NotSupportedException(); } }
    public override bool EnablePasswordReset { get { throw new NotSupportedException(); } }
    public override bool EnablePasswordRetrieval { get { throw new NotSupportedException(); } }
    public override int MaxInvalidPasswordAttempts { get { throw new NotSupportedException(); } }
    public override int PasswordAttemptWindow { get { throw new NotSupportedException(); } }
    public override MembershipPasswordFormat PasswordFormat { get { throw new NotSupportedException(); } }
    public override string PasswordStrengthRegularExpression { get { throw new NotSupportedException(); } }
    public override bool RequiresQuestionAndAnswer { get { throw new NotSupportedException(); } }
    public override bool RequiresUniqueEmail { get { throw new NotSupportedException(); } }
    public override bool ChangePasswordQuestionAndAnswer(string username, string password, string newPasswordQuestion, string newPasswordAnswer) { throw new NotSupportedException(); }
    public override MembershipUser CreateUser(string username, string password, string email, string passwordQuestion, string passwordAnswer, bool isApproved, object providerUserKey, out MembershipCreateStatus status) { throw new NotSupportedException(); }
    public override bool DeleteUser(string username, bool deleteAllRelatedData) { throw new NotSupportedException(); }
    public override MembershipUserCollection FindUsersByEmail(string emailToMatch, int pageIndex, int pageSize, out int totalRecords) { throw new NotSupportedException(); }
    public override MembershipUserCollection FindUsersByName(string usernameToMatch, int pageIndex, int pageSize, out int totalRecords) { throw new NotSupportedException(); }
    public override MembershipUserCollection GetAllUsers(int pageIndex, int pageSize, out int totalRecords) { throw new NotSupportedException(); }
    public override int GetNumberOfUsersOnline() { throw new NotSupportedException(); }
    public override string GetPassword(string username, string answer) { throw new NotSupportedException(); }
    public override MembershipUser GetUser(string username, bool userIsOnline) { throw new NotSupportedException(); }
    public override MembershipUser GetUser(object providerUserKey, bool userIsOnline) { throw new NotSupportedException(); }
    public override string GetUserNameByEmail(string email) { throw new NotSupportedException(); }
    public override string ResetPassword(string username, string answer) { throw new NotSupportedException(); }
    public override bool UnlockUser(string userName) { throw new NotSupportedException(); }
    public override void UpdateUser(MembershipUser user) { throw new NotSupportedException(); }
    public override bool ValidateUser(string username, string password) { throw new NotSupportedException(); }
}
