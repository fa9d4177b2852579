/*
 * Holds a user name and password that XmlSerializer writes and reads as elements, and both start
 * as empty strings.
 */
using System.Xml.Serialization;

namespace CloudUploaderBase
{
    [XmlRoot]
    public class Account
    {
        private string _user;
        [XmlElement]
        public string User
        {
            get { return _user; }
            set { _user = value; }
        }
        private string _password;
        [XmlElement]
        public string Password
        {
            get { return _password; }
            set { _password = value; }
        }

        public Account()
        {
            _user = "";
            _password = "";
        }
        /// <summary>
        /// Copies both values from a, which must not be null; strings are immutable, so sharing
        /// them is enough.
        /// </summary>
        public void DeepCopy(Account a)
        {
            _user = a.User;
            _password = a._password;
        }
        /// <summary>
        /// Equal when user and password both match; obj must be an Account, or the cast throws.
        /// </summary>
        public override bool Equals(object obj)
        {
            Account a = (Account)obj;
            if (_user != a.User) return false;
            if(_password != a.Password) return false;
            return true;
        }
    }
}
