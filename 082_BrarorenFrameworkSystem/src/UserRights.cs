namespace Braroren.Framework.System
{
    using global::System;
    using global::System.Security.Principal;

    using log4net;

    /// <summary>
    /// This class provides methods to check user rights
    /// </summary>
    public static class UserRights
    {
        /// <summary>
        /// the logger
        /// </summary>
        private static readonly ILog m_logger = LogManager.GetLogger("Framework.System");

        /// <summary>
        /// <para>
        /// Provides an easy way to test whether we're running in administrator level privileges or not.
        /// Uses the common principal system functionality in the .NET base to perform the privilege testing.
        /// </para>
        /// </summary>
        /// <returns>
        /// true if the current thread is running under administrator level privileges.
        /// </returns>
        public static bool IsUserAdministrator()
        {
            // Stays false on every failure path, so a missing identity or a failed role check
            // reads as "not an administrator" rather than an exception.
            bool isAdmin = false;
            WindowsIdentity user = null;
            try
            {
                user = WindowsIdentity.GetCurrent();
            }
            catch (global::System.Security.SecurityException ex)
            {
                m_logger.Error("Error while trying to get current Windows identity", ex);
            }

            // Null here only when GetCurrent threw a SecurityException above; the role check is
            // then skipped.
            if (user != null)
            {
                WindowsPrincipal principal = new WindowsPrincipal(user);
                try
                {
                    // Checks the token of the current identity, so on a process that is not
                    // elevated the answer is false even for a member of the group.
                    isAdmin = principal.IsInRole(WindowsBuiltInRole.Administrator);
                }
                catch (ArgumentException ex)
                {
                    m_logger.Error("Error while trying to check user role", ex);
                }
            }

            return isAdmin;
        }
    }
}
