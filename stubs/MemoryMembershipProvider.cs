// Stand-in for the SQL Server membership store (SqlMembershipProvider), which needs a SQL Server that
// cannot be had here: it keeps accounts in memory while the site runs. Members that no control of the
// site calls throw NotSupportedException.
namespace WebApplication2
{
    using System;
    using System.Collections.Generic;
    using System.Web.Security;

    public class MemoryMembershipProvider : MembershipProvider
    {
        private readonly Dictionary<string, string> passwords = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        private readonly Dictionary<string, MembershipUser> users = new Dictionary<string, MembershipUser>(StringComparer.OrdinalIgnoreCase);

        /// <summary>
        /// The user name is also the provider user key, where SqlMembershipProvider uses a Guid,
        /// and no password strength or unique-email check runs.
        /// </summary>
        public override MembershipUser CreateUser(string username, string password, string email, string passwordQuestion, string passwordAnswer, bool isApproved, object providerUserKey, out MembershipCreateStatus status)
        {
            lock (users) {
                if (users.ContainsKey(username)) {
                    status = MembershipCreateStatus.DuplicateUserName;
                    return null;
                }
                DateTime now = DateTime.Now;
                MembershipUser user = new MembershipUser(Name, username, username, email, passwordQuestion, null, isApproved, false, now, now, now, now, DateTime.MinValue);
                users[username] = user;
                passwords[username] = password;
                status = MembershipCreateStatus.Success;
                return user;
            }
        }

        /// <summary>
        /// Unlike SqlMembershipProvider, this ignores IsApproved and lockout and compares clear
        /// strings.
        /// </summary>
        public override bool ValidateUser(string username, string password)
        {
            lock (users) {
                string stored;
                return passwords.TryGetValue(username, out stored) && stored == password;
            }
        }

        public override bool ChangePassword(string username, string oldPassword, string newPassword)
        {
            lock (users) {
                if (!ValidateUser(username, oldPassword)) {
                    return false;
                }
                passwords[username] = newPassword;
                return true;
            }
        }

        public override MembershipUser GetUser(string username, bool userIsOnline)
        {
            lock (users) {
                MembershipUser user;
                return users.TryGetValue(username, out user) ? user : null;
            }
        }

        public override string ApplicationName { get; set; }
        public override bool EnablePasswordReset => false;
        public override bool EnablePasswordRetrieval => false;
        /// <summary>
        /// SqlMembershipProvider defaults to lockout after five failures, seven characters with one
        /// non-alphanumeric, hashed passwords, and a required question, answer and unique email;
        /// these fixed values drop all of that.
        /// </summary>
        public override int MaxInvalidPasswordAttempts => int.MaxValue;
        public override int MinRequiredNonAlphanumericCharacters => 0;
        public override int MinRequiredPasswordLength => 1;
        public override int PasswordAttemptWindow => 0;
        public override MembershipPasswordFormat PasswordFormat => MembershipPasswordFormat.Clear;
        public override string PasswordStrengthRegularExpression => null;
        public override bool RequiresQuestionAndAnswer => false;
        public override bool RequiresUniqueEmail => false;

        public override bool ChangePasswordQuestionAndAnswer(string username, string password, string newPasswordQuestion, string newPasswordAnswer) { throw new NotSupportedException(); }
        public override bool DeleteUser(string username, bool deleteAllRelatedData) { throw new NotSupportedException(); }
        public override MembershipUserCollection FindUsersByEmail(string emailToMatch, int pageIndex, int pageSize, out int totalRecords) { throw new NotSupportedException(); }
        public override MembershipUserCollection FindUsersByName(string usernameToMatch, int pageIndex, int pageSize, out int totalRecords) { throw new NotSupportedException(); }
        public override MembershipUserCollection GetAllUsers(int pageIndex, int pageSize, out int totalRecords) { throw new NotSupportedException(); }
        public override int GetNumberOfUsersOnline() { throw new NotSupportedException(); }
        public override string GetPassword(string username, string answer) { throw new NotSupportedException(); }
        public override MembershipUser GetUser(object providerUserKey, bool userIsOnline) { throw new NotSupportedException(); }
        public override string GetUserNameByEmail(string email) { throw new NotSupportedException(); }
        public override string ResetPassword(string username, string answer) { throw new NotSupportedException(); }
        public override bool UnlockUser(string userName) { throw new NotSupportedException(); }
        public override void UpdateUser(MembershipUser user) { throw new NotSupportedException(); }
    }
}
