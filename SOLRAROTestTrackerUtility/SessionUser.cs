/*
 * Holds five string values about a user, each read and written straight through its own property
 * with no checks or conversion.
 */
namespace SOLRARO.TestTracker.Utility
{
    public class SessionUser
    {
        /// <summary>
        /// Each field stays null until its property is set, and setting one never changes another.
        /// </summary>
        private string _Account;
        private string _UserName;
        private string _ProjectID;
        private string _Email;
        private string _ID;

        public string Account
        {
            get { return _Account; }
            set { _Account = value; }
        }

        public string UserName
        {
            get { return _UserName; }
            set { _UserName = value; }
        }

        public string ProjectID
        {
            get { return _ProjectID; }
            set { _ProjectID = value; }
        }

        public string Email
        {
            get { return _Email; }
            set { _Email = value; }
        }

        public string ID
        {
            get { return _ID; }
            set { _ID = value; }
        }
    }
}
