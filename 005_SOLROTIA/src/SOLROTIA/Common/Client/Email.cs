/*
 * Splits an email address into the user part before the first @ and the host part after it. It
 * throws FormatException when the text is null or empty, or has no @ with at least one character
 * before it.
 */
using System;
using System.ComponentModel;
using System.Text.RegularExpressions;

namespace SOLROTIA.Common.Client
{
    public class Email
    {
        private string propEmail;
        private string propHost;
        private string propUser;

        [Description("The portion of the email address to the right of the @ sign.  E.g mailhost.example or microsoft.com")] public string Host
        {
            get { return propHost; }
        }

        [Description("The portion of the email to the left of the @ sign")] public string User
        {
            get { return propUser; }
        }

        /// <summary>
        /// Only a default-constructed instance reports false, because a successful parse always
        /// leaves a non-empty user.
        /// </summary>
        public bool IsValid
        {
            get { return !String.IsNullOrEmpty(propUser); }
        }

        public Email()
        {
        }

        public Email(string email)
        {
            propEmail = email;
            Validate();
        }

        private void Validate()
        {
            if (propEmail == null || propEmail.Length == 0)
                throw new FormatException("Invalid email address");

            Regex regex = new Regex("(?<user>[^@]+)@(?<host>.+)");
            System.Text.RegularExpressions.Match match = regex.Match(propEmail);

            if (!match.Success)
                throw new FormatException("Invalid email address");
            propHost = match.Groups["host"].Value;
            propUser = match.Groups["user"].Value;
        }

        public override string ToString()
        {
            if (propEmail != null)
                return propEmail.ToString();
            return "";
        }
    }
}
