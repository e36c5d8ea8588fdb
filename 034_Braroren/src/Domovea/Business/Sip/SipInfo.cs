using System.Collections.Generic;

namespace Braroren.Domovea.Business.Sip
{
    /// <summary>
    /// Settings of the intercom SIP server. CallList packs users as "name;login;password" entries
    /// separated by '|'.
    /// </summary>
    public class SipInfo
    {
        private readonly char m_AttributsSeparator = ';';
        private readonly char m_UsersSeparator = '|';

        public string IpAddress { get; set; }

        public string CallList { get; set; }

        public string DoorphoneNumber { get; set; }

        public string DtmfLight { get; set; }

        public string DtmfDoor { get; set; }

        public string DefaultPort { get; set; }

        public List<SipUser> ToUserList()
        {
            var usersList = new List<SipUser>();

            // Throws NullReferenceException when CallList is null. Empty entries, for example from
            // an empty CallList or a trailing '|', are skipped, as when the users are created.
            var users = CallList.Split(m_UsersSeparator);

            foreach (var user in users)
            {
                if (string.IsNullOrEmpty(user)) continue;
                var sipUser = new SipUser(user, IpAddress, DefaultPort);
                usersList.Add(sipUser);
            }
            return usersList;
        }

    }
}
