/*
 * A serializable account record that pairs an Email with a Password. It can be built empty, or
 * from an email string and a SecureString.
 */
using SOLROTIA.Common.Client;
using System;
using System.ComponentModel;
using System.Security;

namespace SOLROTIA.Common
{
    [Serializable]
    public class User
    {
        [Description("The user's email")]
        public Email Email
        {
            get
            {
                return propEmail;
            }
            set
            {
                propEmail = value;
            }
        }
        private Email propEmail;

        [Description("The user's password")]
        public Password Password
        {
            get
            {
                return propPassword;
            }
            set
            {
                propPassword = value;
            }
        }
        private Password propPassword;

        /// <summary>
        /// Leaves both properties null until they are set, as serializers need.
        /// </summary>
        public User()
        { }

        /// <summary>
        /// Wraps the raw email string and the SecureString in their own types.
        /// </summary>
        public User(string email, SecureString password)
        {
            propEmail = new Email(email);
            propPassword = new Password(password);
        }
    }
}
