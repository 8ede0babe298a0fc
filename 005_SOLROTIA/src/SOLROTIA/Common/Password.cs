/*
 * Wraps a SecureString password and enforces a minimum length of six characters.
 */
using System;
using System.ComponentModel;
using System.Security;

namespace SOLROTIA.Common
{
    [Serializable]
    public class Password
    {
        [Description("The password value")]
        public SecureString Value { get; private set; }

        public bool IsValid
        {
            get { return Value != null && Value.Length >= 6; }
        }

        /// <summary>
        /// Starts empty and still writable, so IsValid stays false until at least six characters
        /// are appended.
        /// </summary>
        public Password()
        {
            Value = new SecureString();
        }

        public Password(SecureString password)
        {
            Value = password;
            // Locks the caller's own SecureString, not a copy, before the length check, which
            // throws FormatException for fewer than six characters.
            Value.MakeReadOnly();
            Validate();
        }

        private void Validate()
        {
            if (Value == null || Value.Length < 6)
                throw new FormatException("Password must be 6 characters or longer");
        }
    }
}
