/*
 * Builds a user from a directory entry. The base classes set the names, the account name and the
 * plain description attribute; InitializeUser then reads the password state, last logon, disabled
 * and locked flags, mail, display name and account name. Any exception there is logged silently,
 * so a partly filled user is returned instead of an error.
 */
namespace Daldevel.RemoteDesktopManager.Business;

using System;
using System.DirectoryServices;
using System.Globalization;
using System.Reflection;
using Daldevel.RemoteDesktopManager.Managers;

public class ActiveDirectoryUser : ActiveDirectorySamAccountObject
{
    public ActiveDirectoryUser(DirectoryEntry directoryEntry) : base(directoryEntry, string.Empty)
    {
        this.InitializeUser(directoryEntry);
    }

    public bool Disabled { get; set; }
    public string DisplayName { get; set; }
    public string Email { get; set; }
    public bool IsLocked { get; set; }
    public string LastLogon { get; set; }
    public bool MustChangePasswordAtNextLogon { get; set; }
    public string SAMAccountName { get; set; }

    /// <summary>
    /// Returns null when the attribute is absent or not positive, otherwise the stored file time as
    /// local time.
    /// </summary>
    private DateTime? GetLastLogon(DirectoryEntry user)
    {
        if (user.Properties["LastLogon"].Value == null)
        {
            return null;
        }

        var largeInteger = user.Properties["LastLogon"].Value;
        var type = largeInteger.GetType();
        // The attribute arrives as a COM large integer whose two 32-bit halves are read by late
        // binding.
        var highPart = (int)type.InvokeMember("HighPart", BindingFlags.GetProperty, null, largeInteger, null, CultureInfo.InvariantCulture);
        var lowPart = (int)type.InvokeMember("LowPart", BindingFlags.GetProperty | BindingFlags.Public, null, largeInteger, null, CultureInfo.InvariantCulture);
        // The uint cast stops the low half from sign-extending. High 1 and low -1 give 8589934591;
        // without the cast the result would be -1.
        var value = (long)highPart << 32 | (uint)lowPart;
        if (value <= 0)
        {
            return null;
        }

        return DateTime.FromFileTime(value);
    }

    private bool GetMustChangePasswordAtNextLogon(DirectoryEntry user)
    {
        if (user.Properties["pwdLastSet"].Value == null)
        {
            return false;
        }

        // A pwdLastSet of 0 marks a password that must change at next logon. A null conversion
        // result gives false.
        var lastSet = ActiveDirectoryManager.ConvertADSLargeIntegerToLong(user.Properties["pwdLastSet"].Value);
        if (lastSet?.Equals(0L) == true)
        {
            return true;
        }

        return false;
    }

    private void InitializeUser(DirectoryEntry user)
    {
        try
        {
            if (user == null)
            {
                return;
            }

            this.MustChangePasswordAtNextLogon = this.GetMustChangePasswordAtNextLogon(user);
            this.LastLogon = string.Empty;
            if (this.GetLastLogon(user) != null)
            {
                this.LastLogon = this.GetLastLogon(user).ToString();
            }

            if (user.Properties["userAccountControl"].Value != null)
            {
                // Bit 2 of userAccountControl is the account-disabled flag, so 514 gives true and
                // 512 gives false.
                this.Disabled = Convert.ToBoolean((int)user.Properties["userAccountControl"].Value & 2);
            }

            this.Email = user.Properties["mail"].Value == null ? string.Empty : user.Properties["mail"].Value.ToString();
            this.DisplayName = user.Properties["displayname"].Value == null ? string.Empty : user.Properties["displayname"].Value.ToString();
            this.SAMAccountName = user.Properties["SAMAccountName"].Value == null ? string.Empty : user.Properties["SAMAccountName"].Value.ToString();
            this.IsLocked = ActiveDirectoryManager.IsLocked(user);
        }
        catch (Exception ex)
        {
            BusinessManager.LogService.LogSilentError(ex);
        }
    }
}
