/*
 * Wraps System.DirectoryServices for an Active Directory client. It builds LDAP paths and search
 * filters, runs paged searches for computers, groups, printers and users, reads partition data for
 * GetForest, and changes user accounts. The Create*Filter methods produce filter text that the
 * GetDomain* searches give to a DirectorySearcher from CreateSearcher, which forces a bind first
 * so a bad path or bad credentials show up before any search. Account changes (enable, disable,
 * unlock, reset password, force a password change) go through public wrappers that take an
 * ActiveDirectoryCredential, then private overloads that find the account with GetUser, edit
 * attributes and call CommitChanges. Errors are logged through BusinessManager.LogService and
 * often shown through BusinessManager.UIService instead of being thrown, and the enumeration
 * methods return empty arrays, never null.
 */
using System;
using System.Collections.Generic;
using System.DirectoryServices;
using System.DirectoryServices.AccountManagement;
using System.Globalization;
using System.Net.Sockets;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Security;
using System.Text;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Properties;
using Daldevel.Utils;

namespace Daldevel.RemoteDesktopManager.Managers
{
    public static partial class ActiveDirectoryManager
    {
        /// <summary>
        /// Holds the administrator login and password that the public user-management wrappers
        /// unpack for the private overloads. The password stays a SecureString until a bind turns
        /// it into plain text with StringUtils.FromSecureString.
        /// </summary>
        public class ActiveDirectoryCredential
        {
            public string LoginName { get; set; }
            public SecureString Password { get; set; }
        }

        /// <summary>
        /// Compared with DirectoryServicesCOMException.ErrorCode in each user-management catch
        /// block, so that bad administrator credentials get their own message instead of the
        /// generic one.
        /// </summary>
        private const int ADMIN_LOGIN_INCORRECT = -2147023570;
        /// <summary>
        /// Matched as text inside the inner exception message of a failed password reset, not
        /// against an error code. The check only works while that message contains this exact
        /// hexadecimal string.
        /// </summary>
        private const string PASSWORD_POLICY = "0x800708C5";

        /// <summary>
        /// Maps the application's scope enum onto System.DirectoryServices.SearchScope. Children
        /// becomes OneLevel, which searches only the direct children of the root. Subtree, and any
        /// value not listed, keeps the initial Subtree.
        /// </summary>
        public static SearchScope ActiveDirectorySearchScopeToSearchScope(ActiveDirectorySearchScope activeDirectorySearchScope)
        {
            var searchScope = SearchScope.Subtree;

            switch (activeDirectorySearchScope)
            {
                case ActiveDirectorySearchScope.Children:
                {
                    searchScope = SearchScope.OneLevel;
                    break;
                }
                case ActiveDirectorySearchScope.Subtree:
                {
                    searchScope = SearchScope.Subtree;
                    break;
                }
            }

            return searchScope;
        }

        /// <summary>
        /// Public wrapper. An empty target user, an empty LDAP path or a null credential returns
        /// false without touching the directory. Otherwise the credential is split into login and
        /// password for the private overload below.
        /// </summary>
        public static bool ChangePasswordAtNextLogonStatus(string usernameToForce, bool mustChangePassword, string ldapDomain, bool isLdaps, ActiveDirectoryCredential credential)
        {
            if (string.IsNullOrEmpty(usernameToForce) || string.IsNullOrEmpty(ldapDomain) || credential == null)
            {
                return false;
            }

            return ChangePasswordAtNextLogonStatus(usernameToForce, mustChangePassword, ldapDomain, isLdaps, credential.LoginName, credential.Password);
        }

        // This function needs to be very robust
        public static long? ConvertADSLargeIntegerToLong(object adsLargeInteger)
        {
            try
            {
                // The attribute value arrives as a COM large-integer object, so HighPart and
                // LowPart are read by late-bound reflection, not by a typed cast.
                var highPart = (int)adsLargeInteger.GetType().InvokeMember("HighPart", BindingFlags.GetProperty, null, adsLargeInteger, null, CultureInfo.CurrentCulture);
                var lowPart = (int)adsLargeInteger.GetType().InvokeMember("LowPart", BindingFlags.GetProperty, null, adsLargeInteger, null, CultureInfo.CurrentCulture);
                // The signed high 32 bits are scaled by 2^32, and the low 32 bits are read as
                // unsigned before they are added. Example: HighPart 1 and LowPart -1 give
                // 4294967296 + 4294967295 = 8589934591. HighPart -1 and LowPart 0 give
                // -4294967296.
                return highPart * ((long)uint.MaxValue + 1) + (uint)lowPart;
            }
            catch (Exception ex)
            {
                // Any failure, including a null argument or an object without these properties, is
                // logged silently and returned as null, so callers can treat the attribute as
                // absent.
                BusinessManager.LogService.LogSilentError(ex);
                return null;
            }
        }


        /// <summary>
        /// Builds the filter for computer searches. In Other mode, OtherFilter is returned
        /// verbatim. For Server, builder[1] is 'o' in "(objectClass=Computer)", so "(&amp;" is
        /// prefixed and the operating-system test is appended, and CreateOtherFilter adds the
        /// closing parenthesis. Trace: Server with OtherFilter "cn=WS*" gives
        /// "(&amp;(objectClass=Computer)(operatingSystem=*server*)(cn=WS*))". No computer type and
        /// no OtherFilter give just "(objectClass=Computer)".
        /// </summary>
        public static string CreateComputersFilter(ActiveDirectoryFilter activeDirectoryFilter)
        {
            // The property pattern is false for null, so a null filter skips this branch and
            // reaches the plain class filter below.
            if (activeDirectoryFilter is { FilterMode: ActiveDirectoryFilterMode.Other })
            {
                return activeDirectoryFilter.OtherFilter;
            }

            var builder = new StringBuilder("(objectClass=Computer)");

            if (activeDirectoryFilter == null)
            {
                return builder.ToString();
            }

            switch (activeDirectoryFilter.ComputerType)
            {
                case ActiveDirectoryComputerType.Server:
                {
                    if (builder[1] != '&')
                    {
                        builder.Insert(0, "(&");
                    }

                    builder.Append("(operatingSystem=*server*)");
                    break;
                }
            }

            return CreateOtherFilter(activeDirectoryFilter, builder);
        }

        /// <summary>
        /// Builds the filter for group searches. isContainerSearch widens the search to an OR of
        /// organizational units, groups and containers. That text starts "(|", so CreateOtherFilter
        /// still wraps it in "(&amp;" when an extra clause is given, giving "(&amp;(|...)(extra))".
        /// </summary>
        public static string CreateGroupsFilter(ActiveDirectoryFilter activeDirectoryFilter, bool isContainerSearch)
        {
            if (activeDirectoryFilter is { FilterMode: ActiveDirectoryFilterMode.Other })
            {
                return activeDirectoryFilter.OtherFilter;
            }

            var builder = isContainerSearch 
                ? new StringBuilder("(|(objectclass=organizationalUnit)(objectClass=group)(objectclass=Container))")
                : new StringBuilder("(objectClass=Group)");

            if (activeDirectoryFilter == null) 
            {
                return builder.ToString();
            }

            return CreateOtherFilter(activeDirectoryFilter, builder);
        }

        /// <summary>
        /// Shared tail of every Create*Filter method. It appends the trimmed OtherFilter as its own
        /// parenthesised clause, adds an AND wrapper when the builder does not already open with
        /// "(&amp;", and finally closes the wrapper. Callers rely on it to close an "(&amp;" they
        /// left open. Trace for users with OtherFilter "department=IT":
        /// "(&amp;(objectClass=user)(objectCategory=person)(department=IT))".
        /// </summary>
        public static string CreateOtherFilter(ActiveDirectoryFilter activeDirectoryFilter, StringBuilder builder)
        {
            if (activeDirectoryFilter is { FilterMode: ActiveDirectoryFilterMode.Other })
            {
                return activeDirectoryFilter.OtherFilter;
            }

            builder ??= new StringBuilder();

            if (activeDirectoryFilter == null)
            {
                return builder.ToString();
            }

            if (!string.IsNullOrEmpty(activeDirectoryFilter.OtherFilter))
            {
                // The second character shows whether the text already opens with "(&". An empty
                // builder gets the clause alone, with no wrapper.
                if (builder.Length > 0 && builder[1] != '&')
                {
                    builder.Insert(0, "(&");
                }

                builder.Append($"({activeDirectoryFilter.OtherFilter.Trim()})");
            }

            // One ")" is appended whenever "(&" appears anywhere in the text, closing the wrapper
            // opened here or by the caller. Without an extra clause, a filter that never had "(&"
            // is returned unchanged.
            if (builder.ToString().Contains("(&", StringComparison.Ordinal))
            {
                builder.Append(")");
            }

            return builder.ToString();
        }

        /// <summary>
        /// Builds the filter for print-queue objects. The only other criterion it can carry is
        /// OtherFilter, which CreateOtherFilter wraps with AND.
        /// </summary>
        public static string CreatePrintersFilter(ActiveDirectoryFilter activeDirectoryFilter)
        {
            if (activeDirectoryFilter is { FilterMode: ActiveDirectoryFilterMode.Other })
            {
                return activeDirectoryFilter.OtherFilter;
            }

            var builder = new StringBuilder("(objectClass=printqueue)");

            if (activeDirectoryFilter == null)
            {
                return builder.ToString();
            }

            return CreateOtherFilter(activeDirectoryFilter, builder);
        }

        /// <summary>
        /// The base user filter opens "(&amp;" and deliberately leaves it unclosed. The null-filter
        /// path closes it here, and in every other case CreateOtherFilter closes it.
        /// </summary>
        public static string CreateUsersFilter(ActiveDirectoryFilter activeDirectoryFilter)
        {
            if (activeDirectoryFilter is { FilterMode: ActiveDirectoryFilterMode.Other })
            {
                return activeDirectoryFilter.OtherFilter;
            }

            var builder = new StringBuilder("(&(objectClass=user)(objectCategory=person)");

            if (activeDirectoryFilter == null)
            {
                builder.Append(")");
                return builder.ToString();
            }

            return CreateOtherFilter(activeDirectoryFilter, builder);
        }

        /// <summary>
        /// Public wrapper with the same guards as the other account methods: an empty user, an
        /// empty path or a null credential returns false before any bind.
        /// </summary>
        public static bool DisableUser(string usernameToDisable, string ldapDomain, bool isLdaps, ActiveDirectoryCredential credential)
        {
            if (string.IsNullOrEmpty(usernameToDisable) || string.IsNullOrEmpty(ldapDomain) || credential == null)
            {
                return false;
            }

            return DisableUser(usernameToDisable, ldapDomain, isLdaps, credential.LoginName, credential.Password);
        }

        public static string DomainMachineToLdapDomain(string domainMachine, bool isLdaps, int ldapsPort, string organizationalUnitContainerDn = "")
        {
            if (string.IsNullOrEmpty(domainMachine))
            {
                return string.Empty;
            }

            var ldapDomain = $"LDAP://{domainMachine}";

            if (isLdaps)
            {
                if (ldapsPort > 0)
                {
                    ldapDomain += $":{ldapsPort}";
                }
                else
                {
                    ldapDomain += ":636";
                }
            }

            if (!string.IsNullOrEmpty(organizationalUnitContainerDn))
            {
                ldapDomain += $"/{organizationalUnitContainerDn}";
            }

            return ldapDomain;
        }

        public static bool EnableUser(string usernameToEnable, string ldapDomain, bool isLdaps, ActiveDirectoryCredential credential)
        {
            if (string.IsNullOrEmpty(usernameToEnable) || string.IsNullOrEmpty(ldapDomain) || credential == null)
            {
                return false;
            }

            return EnableUser(usernameToEnable, ldapDomain, isLdaps, credential.LoginName, credential.Password);
        }

        /// <summary>
        /// Picks the LDAP path for an Active Directory console connection. A null connection, or
        /// one of another type, gives an empty string, and so does a DomainControllerSelection
        /// value not listed below.
        /// </summary>
        public static string GetADConsoleLDAPHost(Business.Connection connection)
        {
            if (connection?.ConnectionType != ConnectionType.ActiveDirectory)
            {
                return string.Empty;
            }

            var ldapHost = string.Empty;

            // A specific controller gets a built path, a custom string is used exactly as typed,
            // and DNS discovery builds a path around the controller that GetMyDomainController
            // returns.
            switch (connection.ActiveDirectoryConsole.DomainControllerSelection)
            {
                case ActiveDirectoryDomainType.SpecificDomainController:
                {
                    ldapHost = DomainMachineToLdapDomain(connection.ActiveDirectoryConsole.Host, connection.ActiveDirectoryConsole.IsLDAPS, connection.ActiveDirectoryConsole.LDAPSCustomPort, connection.ActiveDirectoryConsole.OrganisationalUnit);
                    break;
                }
                case ActiveDirectoryDomainType.CustomLdapString:
                {
                    ldapHost = connection.ActiveDirectoryConsole.Host;
                    break;
                }
                case ActiveDirectoryDomainType.DnsDiscoveryDomainController:
                {
                    // For discovery, the organizational unit is completed with the domain naming
                    // context when it has no DC= parts, so a short "OU=Servers" still yields a
                    // full distinguished name.
                    ldapHost = DomainMachineToLdapDomain(GetMyDomainController(false, true), connection.ActiveDirectoryConsole.IsLDAPS, connection.ActiveDirectoryConsole.LDAPSCustomPort, GetMyDomainOrganizationalUnitDN(connection.ActiveDirectoryConsole.OrganisationalUnit));
                    break;
                }
            }

            return ldapHost;
        }

        /// <summary>
        /// Binds serverlessly to RootDSE with the current Windows identity and reads
        /// defaultNamingContext, for example "DC=example,DC=local". A missing value gives an empty
        /// string.
        /// </summary>
        public static string GetDomainComponent()
        {
            using var entry = new DirectoryEntry("LDAP://RootDSE");
            return entry.Properties["defaultNamingContext"].Value == null ? string.Empty : entry.Properties["defaultNamingContext"].Value.ToString();
        }

        /// <summary>
        /// Public computer enumeration. The flag in the tuple is false only when binding or
        /// searching failed. An empty path returns an empty array flagged as success, so callers
        /// can tell "nothing to search" from a failure.
        /// </summary>
        public static (ActiveDirectoryComputer[], bool) GetDomainComputers(string ldapDomain, ActiveDirectoryFilter activeDirectoryFilter = null, SearchScope searchScope = SearchScope.Subtree, bool resolveIPAddress = false, string adminUsername = "", SecureString adminPassword = null, AuthenticationTypes authenticationTypes = AuthenticationTypes.Secure, string descriptionAttributeOverride = "")
        {
            if (string.IsNullOrEmpty(ldapDomain))
            {
                return (Array.Empty<ActiveDirectoryComputer>(), true);
            }

            // Replacing null with a default instance means CreateComputersFilter never sees null
            // from here, so the defaults of ActiveDirectoryFilter decide the filter.
            activeDirectoryFilter ??= new ActiveDirectoryFilter();

            var activeDirectoryComputers = new List<ActiveDirectoryComputer>();
            var filter = CreateComputersFilter(activeDirectoryFilter);

            // The debug lines record the path, user name, filter, scope and authentication type,
            // but not the password.
            if (BusinessManager.OptionService.IsDebugLevel(DebugLevel.ActiveDirectory))
            {
                BusinessManager.LogService.LogDebug($"GetDomainComputers: ldapDomain = {ldapDomain}", DebugLevel.ActiveDirectory);
                BusinessManager.LogService.LogDebug($"GetDomainComputers: username = {adminUsername}", DebugLevel.ActiveDirectory);
                BusinessManager.LogService.LogDebug($"GetDomainComputers: filter = {filter}", DebugLevel.ActiveDirectory);
                BusinessManager.LogService.LogDebug($"GetDomainComputers: search scope = {searchScope}", DebugLevel.ActiveDirectory);
                BusinessManager.LogService.LogDebug($"GetDomainComputers: authentication type = {authenticationTypes}", DebugLevel.ActiveDirectory);
            }

            // CreateSearcher returns false only when the bind threw. When the bind produced no
            // native object, it returns a null searcher with true, which the private overload
            // turns into an empty success.
            var (directorySearcher, successfulCreateSearcher) = CreateSearcher(ldapDomain, adminUsername, adminPassword, authenticationTypes);

            if (!successfulCreateSearcher)
            {
                return (Array.Empty<ActiveDirectoryComputer>(), false);
            }

            // A using block on a null searcher is legal in C#, and disposal is simply skipped.
            using (directorySearcher)
            {
                var (computers, successfulGetDomainComputers) = GetDomainComputers(directorySearcher, filter, searchScope, resolveIPAddress, descriptionAttributeOverride);

                if (!successfulGetDomainComputers)
                {
                    return (Array.Empty<ActiveDirectoryComputer>(), false);
                }

                activeDirectoryComputers.AddRange(computers);

                if (BusinessManager.OptionService.IsDebugLevel(DebugLevel.ActiveDirectory))
                {
                    BusinessManager.LogService.LogDebug($"GetDomainComputers: {activeDirectoryComputers.Count} computers found", DebugLevel.ActiveDirectory);
                }

                return (activeDirectoryComputers.ToArray(), true);
            }
        }

        /// <summary>
        /// Public group enumeration, with the same tuple contract as GetDomainComputers.
        /// domainMachine is passed unchanged to CreateSearcher as the LDAP path. Any exception from
        /// binding or searching is caught here and returned as an empty failure.
        /// </summary>
        public static (ActiveDirectoryGroup[], bool) GetDomainGroups(string domainMachine, ActiveDirectoryFilter activeDirectoryFilter = null, SearchScope searchScope = SearchScope.Subtree, string adminUsername = "", SecureString adminPassword = null, AuthenticationTypes authenticationTypes = AuthenticationTypes.Secure, bool isContainerSearch = false, string descriptionAttributeOverride = "")
        {
            if (string.IsNullOrEmpty(domainMachine))
            {
                return (Array.Empty<ActiveDirectoryGroup>(), true);
            }

            activeDirectoryFilter ??= new ActiveDirectoryFilter();

            var filter = CreateGroupsFilter(activeDirectoryFilter, isContainerSearch);

            if (BusinessManager.OptionService.IsDebugLevel(DebugLevel.ActiveDirectory))
            {
                BusinessManager.LogService.LogDebug($"GetDomainGroups: ldapDomain = {domainMachine}", DebugLevel.ActiveDirectory);
                BusinessManager.LogService.LogDebug($"GetDomainGroups: username = {adminUsername}", DebugLevel.ActiveDirectory);
                BusinessManager.LogService.LogDebug($"GetDomainGroups: filter = {filter}", DebugLevel.ActiveDirectory);
                BusinessManager.LogService.LogDebug($"GetDomainGroups: search scope = {searchScope}", DebugLevel.ActiveDirectory);
                BusinessManager.LogService.LogDebug($"GetDomainGroups: authentication Type = {authenticationTypes}", DebugLevel.ActiveDirectory);
            }

            var groups = new List<ActiveDirectoryGroup>();

            try
            {
                var (directorySearcher, successfulCreateSearcher) = CreateSearcher(domainMachine, adminUsername, adminPassword, authenticationTypes);

                if (!successfulCreateSearcher)
                {
                    return (Array.Empty<ActiveDirectoryGroup>(), false);
                }

                using (directorySearcher)
                {
                    // A successful bind that produced no native object yields a null searcher,
                    // which is reported as an empty success.
                    if (directorySearcher == null)
                    {
                        return (Array.Empty<ActiveDirectoryGroup>(), true);
                    }

                    // A non-zero PageSize makes FindAll run a paged search, so result sets larger
                    // than the server's per-query size limit still come back in pages of up to
                    // 10,000. CacheResults false stops entries from being kept in a local cache.
                    directorySearcher.Filter = filter;
                    directorySearcher.PageSize = 10_000;
                    directorySearcher.CacheResults = false;
                    directorySearcher.SearchScope = searchScope;
                    directorySearcher.Asynchronous = true;
                    
                    // The result collection holds unmanaged search handles, hence the using.
                    // Reading Count walks the whole result set before the loop starts.
                    using var result = directorySearcher.FindAll();

                    if (BusinessManager.OptionService.IsDebugLevel(DebugLevel.ActiveDirectory))
                    {
                        BusinessManager.LogService.LogDebug($"GetDomainGroups: DirectorySearcher result = {result.Count}", DebugLevel.ActiveDirectory);
                    }

                    for (int i = 0; i < result.Count; ++i)
                    {
                        string[] splitPath = result[i].Path.Split(',');

                        // Each result's entry is wrapped in an ActiveDirectoryGroup, with the
                        // description attribute override passed through.
                        var directoryEntry = result[i].GetDirectoryEntry();

                        if (splitPath.Length > 0)
                        {
                            var group = new ActiveDirectoryGroup(directoryEntry, descriptionAttributeOverride);
                            groups.Add(group);
                        }
                    }
                }
            }
            catch (COMException ex)
            {
                // DirectoryServicesCOMException derives from COMException, so directory errors
                // land here too. COM failures are shown to the user and logged, while all other
                // exceptions are only logged, and both return an empty failure.
                BusinessManager.UIService.ShowErrorMessage(MsgResources.AnUnexpectedErrorOccured + "\r\n" + ex.Message);
                BusinessManager.LogService.LogSilentError(ex);
                return (Array.Empty<ActiveDirectoryGroup>(), false);
            }
            catch (Exception ex)
            {
                BusinessManager.LogService.LogSilentError(ex);
                return (Array.Empty<ActiveDirectoryGroup>(), false);
            }

            if (BusinessManager.OptionService.IsDebugLevel(DebugLevel.ActiveDirectory))
            {
                BusinessManager.LogService.LogDebug($"GetDomainGroups: {groups.Count} groups found", DebugLevel.ActiveDirectory);
            }

            return (groups.ToArray(), true);
        }

        /// <summary>
        /// Printer enumeration returns a plain array with no success flag. Any exception is logged,
        /// and the printers collected before it are returned, so an empty array can mean either no
        /// printers or a failed search.
        /// </summary>
        public static ActiveDirectoryPrinter[] GetDomainPrinters(string ldapDomain, ActiveDirectoryFilter activeDirectoryFilter = null, SearchScope searchScope = SearchScope.Subtree, string adminUsername = "", SecureString adminPassword = null, AuthenticationTypes authenticationTypes = AuthenticationTypes.Secure)
        {
            if (string.IsNullOrEmpty(ldapDomain))
            {
                return Array.Empty<ActiveDirectoryPrinter>();
            }

            activeDirectoryFilter ??= new ActiveDirectoryFilter();

            var filter = CreatePrintersFilter(activeDirectoryFilter);

            if (BusinessManager.OptionService.IsDebugLevel(DebugLevel.ActiveDirectory))
            {
                BusinessManager.LogService.LogDebug($"GetDomainPrinters: ldapDomain = {ldapDomain}", DebugLevel.ActiveDirectory);
                BusinessManager.LogService.LogDebug($"GetDomainPrinters: username = {adminUsername}", DebugLevel.ActiveDirectory);
                BusinessManager.LogService.LogDebug($"GetDomainPrinters: filter = {filter}", DebugLevel.ActiveDirectory);
                BusinessManager.LogService.LogDebug($"GetDomainPrinters: search scope = {searchScope}", DebugLevel.ActiveDirectory);
                BusinessManager.LogService.LogDebug($"GetDomainPrinters: authentication type = {authenticationTypes}", DebugLevel.ActiveDirectory);
            }

            var printers = new List<ActiveDirectoryPrinter>();

            try
            {
                // Only the searcher is taken, and the bind flag is dropped. A bind that throws
                // inside CreateSearcher gives a null searcher, which ends in the empty array
                // below.
                using var directorySearcher = CreateSearcher(ldapDomain, adminUsername, adminPassword, authenticationTypes).Item1;
                if (directorySearcher == null)
                {
                    return Array.Empty<ActiveDirectoryPrinter>();
                }

                directorySearcher.Filter = filter;
                directorySearcher.PageSize = 10_000;
                directorySearcher.CacheResults = false;
                directorySearcher.SearchScope = searchScope;
                directorySearcher.Asynchronous = true;

                using var result = directorySearcher.FindAll();

                if (BusinessManager.OptionService.IsDebugLevel(DebugLevel.ActiveDirectory))
                {
                    BusinessManager.LogService.LogDebug($"GetDomainPrinters: DirectorySearcher result = {result.Count}", DebugLevel.ActiveDirectory);
                }

                for (int i = 0; i < result.Count; ++i)
                {
                    string[] splitPath = result[i].Path.Split(',');

                    var directoryEntry = result[i].GetDirectoryEntry();

                    if (splitPath.Length > 0)
                    {
                        var printer = new ActiveDirectoryPrinter(directoryEntry);
                        printers.Add(printer);
                    }
                }
            }
            catch (COMException ex)
            {
                // Here COM failures are logged without a message box, unlike the group and user
                // searches.
                BusinessManager.LogService.LogSilentError(ex);
            }
            catch (Exception ex)
            {
                BusinessManager.LogService.LogSilentError(ex);
            }

            if (BusinessManager.OptionService.IsDebugLevel(DebugLevel.ActiveDirectory))
            {
                BusinessManager.LogService.LogDebug($"GetDomainPrinters: {printers.Count} printers found", DebugLevel.ActiveDirectory);
            }

            return printers.ToArray();
        }

        /// <summary>
        /// User enumeration, with the same plain-array contract as GetDomainPrinters. It searches
        /// person objects of class user through CreateUsersFilter.
        /// </summary>
        public static ActiveDirectoryUser[] GetDomainUsers(string ldapDomain, ActiveDirectoryFilter activeDirectoryFilter = null, SearchScope searchScope = SearchScope.Subtree, string adminUsername = "", SecureString adminPassword = null, AuthenticationTypes authenticationTypes = AuthenticationTypes.Secure)
        {
            if (string.IsNullOrEmpty(ldapDomain))
            {
                return Array.Empty<ActiveDirectoryUser>();
            }

            activeDirectoryFilter ??= new ActiveDirectoryFilter();

            var filter = CreateUsersFilter(activeDirectoryFilter);

            if (BusinessManager.OptionService.IsDebugLevel(DebugLevel.ActiveDirectory))
            {
                BusinessManager.LogService.LogDebug($"GetDomainUsers: ldapDomain = {ldapDomain}", DebugLevel.ActiveDirectory);
                BusinessManager.LogService.LogDebug($"GetDomainUsers: username = {adminUsername}", DebugLevel.ActiveDirectory);
                BusinessManager.LogService.LogDebug($"GetDomainUsers: filter = {filter}", DebugLevel.ActiveDirectory);
                BusinessManager.LogService.LogDebug($"GetDomainUsers: search scope = {searchScope}", DebugLevel.ActiveDirectory);
                BusinessManager.LogService.LogDebug($"GetDomainUsers: authentication type = {authenticationTypes}", DebugLevel.ActiveDirectory);
            }
            
            var users = new List<ActiveDirectoryUser>();

            try
            {
                using var directorySearcher = CreateSearcher(ldapDomain, adminUsername, adminPassword, authenticationTypes).Item1;
                if (directorySearcher == null)
                {
                    return Array.Empty<ActiveDirectoryUser>();
                }

                directorySearcher.Filter = filter;
                directorySearcher.PageSize = 10_000;
                directorySearcher.CacheResults = false;
                directorySearcher.SearchScope = searchScope;
                directorySearcher.Asynchronous = true;

                using var result = directorySearcher.FindAll();

                if (BusinessManager.OptionService.IsDebugLevel(DebugLevel.ActiveDirectory))
                {
                    BusinessManager.LogService.LogDebug($"GetDomainUsers: DirectorySearcher result = {result.Count}", DebugLevel.ActiveDirectory);
                }

                for (int i = 0; i < result.Count; ++i)
                {
                    // Each result has its own try, so one entry that fails, for example in the
                    // ActiveDirectoryUser constructor, is logged and skipped while the rest are
                    // still added.
                    try
                    {
                        string[] splitPath = result[i].Path.Split(',');

                        var directoryEntry = result[i].GetDirectoryEntry();                        

                        if (splitPath.Length == 0)
                        {
                            continue;
                        }

                        var user = new ActiveDirectoryUser(directoryEntry);
                        users.Add(user);
                    }
                    catch (Exception ex)
                    {
                        BusinessManager.LogService.LogSilentError(ex);
                    }
                }
            }
            catch (COMException ex)
            {
                // A COM failure of the bind or the search itself is shown to the user, and the
                // users gathered so far are still returned.
                BusinessManager.UIService.ShowErrorMessage(MsgResources.AnUnexpectedErrorOccured + "\r\n" + ex.Message);
                BusinessManager.LogService.LogSilentError(ex);
            }
            catch (Exception ex)
            {
                BusinessManager.LogService.LogSilentError(ex);
            }

            if (BusinessManager.OptionService.IsDebugLevel(DebugLevel.ActiveDirectory))
            {
                BusinessManager.LogService.LogDebug($"GetDomainUsers: {users.Count} users found", DebugLevel.ActiveDirectory);
            }

            return users.ToArray();
        }

        /// <summary>
        /// Holds the DNS root and NetBIOS name read from one crossRef object under CN=Partitions.
        /// </summary>
        public class Forest
        {
            public string DnsRoot { get; set; }
            public string NetBiosName { get; set; }
        }
        
        /// <summary>
        /// Reads partition entries of a forest with the credentials resolved in ADQueryParams. It
        /// binds to rootDSE on DomainName, finds the configuration partition, then lists matching
        /// crossRef objects under CN=Partitions. Any failure is logged and returns the entries
        /// gathered up to that point.
        /// </summary>
        public static List<Forest> GetForest(ADQueryParams parameters)
        {
            var output = new List<Forest>();

            try
            {
                // configurationNamingContext from rootDSE gives the configuration partition's
                // distinguished name, which is needed to address CN=Partitions on the same server.
                var directoryPath = $"LDAP://{parameters.DomainName}/rootDSE";
                using (var entry = new DirectoryEntry(directoryPath, parameters.ResolvedUsername, parameters.ResolvedUnsafePassword))
                {
                    var domainDn = entry.Properties["configurationNamingContext"].Value.ToString();
                    directoryPath = $"LDAP://{parameters.DomainName}/CN=Partitions,{domainDn}";
                }
                using (var entry = new DirectoryEntry(directoryPath, parameters.ResolvedUsername, parameters.ResolvedUnsafePassword))
                {
                    using (var searcher = new DirectorySearcher(entry))
                    {
                        // OneLevel is enough because crossRef objects sit directly under
                        // CN=Partitions. The filter keeps only crossRef objects whose systemflags
                        // equal 3, and PropertiesToLoad limits the returned attributes to the two
                        // that are read.
                        searcher.SearchScope = SearchScope.OneLevel;
                        searcher.Filter = "(&(objectClass=crossRef)(systemflags=3))";
                        searcher.PropertiesToLoad.Add("netbiosname");
                        searcher.PropertiesToLoad.Add("dnsroot");
                        var results = searcher.FindAll();
                        foreach (SearchResult result in results)
                        {
                            var forest = new Forest();
                            // Index [0] throws when a result lacks the attribute. That ends the
                            // loop, and the catch below then returns the entries collected before
                            // it.
                            forest.NetBiosName = result.Properties["netbiosname"][0].ToString();
                            forest.DnsRoot = result.Properties["dnsroot"][0].ToString();
                            output.Add(forest);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // This path uses LogError, not the silent variant used elsewhere in this class.
                BusinessManager.LogService.LogError(ex);
            }

            return output;
        }

        /// <summary>
        /// Completes an organizational unit into a full distinguished name. Text that already
        /// contains "DC=" in any case is returned unchanged. Otherwise the domain naming context is
        /// appended, so "OU=Servers" becomes "OU=Servers,DC=example,DC=local". This queries RootDSE
        /// on each call. Empty input gives an empty string.
        /// </summary>
        public static string GetMyDomainOrganizationalUnitDN(string organizationalUnit)
        {
            if (string.IsNullOrEmpty(organizationalUnit))
            {
                return string.Empty;
            }

            if (organizationalUnit.Contains("DC=", StringComparison.OrdinalIgnoreCase))
            {
                return organizationalUnit;
            }

            return $"{organizationalUnit},{GetDomainComponent()}";
        }

        /// <summary>
        /// Same selection as GetADConsoleLDAPHost, but the values are passed in directly. Any
        /// domain type not listed gives an empty string.
        /// </summary>
        public static string GetSyncConsoleLDAPHost(ActiveDirectoryDomainType domainType, string host, bool isLDAPS, int customPort, string organizationalUnit)
        {
            string ldapHost;

            switch (domainType)
            {
                case ActiveDirectoryDomainType.CustomLdapString:
                    ldapHost = host;
                    break;
                case ActiveDirectoryDomainType.SpecificDomainController:
                    ldapHost = DomainMachineToLdapDomain(host, isLDAPS, customPort, organizationalUnit);
                    break;
                case ActiveDirectoryDomainType.DnsDiscoveryDomainController:
                    ldapHost = DomainMachineToLdapDomain(GetMyDomainController(false, true), isLDAPS, customPort, GetMyDomainOrganizationalUnitDN(organizationalUnit));
                    break;
                default:
                    ldapHost = string.Empty;
                    break;
            }

            return ldapHost;
        }

        /// <summary>
        /// Check if user account is locked out
        /// </summary>
        public static bool IsLocked(DirectoryEntry directoryEntry)
        {
            try
            {
                // msDS-User-Account-Control-Computed is a constructed attribute. Constructed
                // attributes are not returned unless asked for by name, so RefreshCache loads it
                // explicitly before it is read.
                var propertyName = "msDS-User-Account-Control-Computed";
                directoryEntry.RefreshCache(new string[] { propertyName });
                // The cast throws if the value is missing or is not an int, and that exception is
                // handled by the catch below.
                if ((((int)directoryEntry.Properties[propertyName].Value) & 0x0010) == 0x0010)
                {
                    // user account is Locked 
                    return true;
                }

                return false;
            }
            catch
            {
                // Every failure is reported as not locked, so an unreadable account looks the same
                // as an unlocked one.
                return false;
            }
        }

        /// <summary>
        /// Public wrapper. It checks the user name, the new password and the credential, and passes
        /// ldapDomain on as given.
        /// </summary>
        public static bool ResetPassword(string usernameToReset, SecureString newPassword, string ldapDomain, bool isLdaps, ActiveDirectoryCredential credential)
        {
            if (string.IsNullOrEmpty(usernameToReset) || newPassword == null || credential == null)
            {
                return false;
            }

            return ResetPassword(usernameToReset, newPassword, ldapDomain, isLdaps, credential.LoginName, credential.Password);
        }

        public static string TrimDomain(string userName)
        {
            if (string.IsNullOrEmpty(userName))
            {
                return userName;
            }

            var index = userName.IndexOfAny(new char[] { '\\', '@' });

            if (index < 0)
            {
                return userName;
            }

            index = userName.IndexOf('\\', StringComparison.Ordinal);
            if (index > -1)
            {
                return userName.Substring(index + 1, userName.Length - index - 1);
            }

            index = userName.IndexOf('@', StringComparison.Ordinal);
            if (index > -1)
            {
                return userName.Substring(0, index);
            }

            return userName;
        }

        /// <summary>
        /// Public wrapper with the same empty-argument and null-credential guards as DisableUser.
        /// </summary>
        public static bool UnlockUser(string usernameToUnlock, string ldapDomain, bool isLdaps, ActiveDirectoryCredential credential)
        {
            if (string.IsNullOrEmpty(usernameToUnlock) || string.IsNullOrEmpty(ldapDomain) || credential == null)
            {
                return false;
            }

            return UnlockUser(usernameToUnlock, ldapDomain, isLdaps, credential.LoginName, credential.Password);
        }

        /// <summary>
        /// Tests a credential by binding to the given path with it. Reading NativeObject forces the
        /// bind, because constructing a DirectoryEntry does not contact the server. Directory
        /// errors are shown to the user and give false, and any other error is logged and gives
        /// false.
        /// </summary>
        public static bool ValidateLogin(string ldapDomain, ActiveDirectoryCredential credential)
        {
            if (credential == null || string.IsNullOrEmpty(ldapDomain))
            {
                return false;
            }

            var result = false;

            try
            {
                using var directoryEntry = new DirectoryEntry(ldapDomain, credential.LoginName, StringUtils.FromSecureString(credential.Password));
                if (directoryEntry.NativeObject != null)
                {
                    result = true;
                }
            }
            catch (DirectoryServicesCOMException ex)
            {
                // For example, a wrong password lands here. The error is logged and its message
                // shown, and execution falls through to return the still-false result.
                BusinessManager.LogService.LogSilentError(ex);
                BusinessManager.UIService.ShowErrorMessage(ex.Message);
            }
            catch (Exception ex)
            {
                BusinessManager.LogService.LogSilentError(ex);
                return false;
            }

            return result;
        }

        /// <summary>
        /// Tests that a path is reachable, optionally with credentials. Any exception is logged at
        /// debug level, shown with the connection-failed message, and turned into false.
        /// </summary>
        public static bool ValidConnection(string ldapDomain, bool isLdaps, string username = "", SecureString password = null)
        {
            // Credentials are used only when both a user name and a password are supplied. LDAPS
            // then selects SSL authentication, and otherwise Secure is used.
            DirectoryEntry GetEntry(string ldapDomain, bool isLdaps, string username, SecureString password)
            {
                DirectoryEntry entry;
                if (!string.IsNullOrEmpty(username) && password != null)
                {
                    entry = new DirectoryEntry(ldapDomain, username, StringUtils.FromSecureString(password), isLdaps ? AuthenticationTypes.SecureSocketsLayer : AuthenticationTypes.Secure);
                }
                else
                {
                    // Without credentials the bind uses the current Windows identity, and isLdaps
                    // has no effect on this branch.
                    entry = new DirectoryEntry(ldapDomain);
                }

                return entry;
            }

            var result = false;

            try
            {
                using var directoryEntry = GetEntry(ldapDomain, isLdaps, username, password);

                if (directoryEntry.NativeObject != null)
                {
                    result = true;
                }
            }
            catch (Exception ex)
            {
                BusinessManager.LogService.LogDebug(ex);
                BusinessManager.UIService.ShowErrorMessage(MsgResources.ConnectionFailed + "\r\n" + ex.Message);
                return false;
            }

            return result;
        }

        /// <summary>
        /// Sets or clears "user must change password at next logon" by writing pwdLastSet on the
        /// account that GetUser finds. A null from GetUser, whether for no match or an error
        /// already shown, gives false.
        /// </summary>
        private static bool ChangePasswordAtNextLogonStatus(string usernameToForce, bool mustChangePassword, string ldapDomain, bool isLdaps, string adminUserName, SecureString adminPassword)
        {
            try
            {
                var directoryEntry = GetUser(usernameToForce, ldapDomain, isLdaps, adminUserName, adminPassword);

                if (directoryEntry == null)
                {
                    return false;
                }

                if (mustChangePassword)
                {
                    // Writing 0 to pwdLastSet forces a password change at the next logon.
                    directoryEntry.Properties["pwdLastSet"][0] = 0;
                }
                else
                {
                    // Writing -1 sets pwdLastSet to the current time, which clears the
                    // requirement.
                    directoryEntry.Properties["pwdLastSet"][0] = -1;
                }

                // The new value reaches the server only with CommitChanges. Close then releases
                // the entry that GetUser handed over.
                directoryEntry.CommitChanges();
                directoryEntry.Close();

                return true;
            }
            catch (DirectoryServicesCOMException ex)
            {
                // Bad administrator credentials get a dedicated message. Other directory errors
                // show the generic message with the server's text, are logged, and fall through to
                // false.
                if (ex.ErrorCode == ADMIN_LOGIN_INCORRECT)
                {
                    BusinessManager.UIService.ShowErrorMessage(MsgResources.TheUsernameOrPasswordOfTheAdministratorIsIncorrect);
                    return false;
                }

                BusinessManager.UIService.ShowErrorMessage(MsgResources.AnUnexpectedErrorOccured + "\r\n" + ex.Message);
                BusinessManager.LogService.LogSilentError(ex);
            }

            return false;
        }

        /// <summary>
        /// Binds the search root and returns it inside a DirectorySearcher. The flag is false only
        /// when binding threw. An empty path gives a searcher with no explicit root, flagged as
        /// success. Credentials are used only when both the user name and the password are present.
        /// </summary>
        private static (DirectorySearcher, bool) CreateSearcher(string ldapDomain, string username = "", SecureString password = null, AuthenticationTypes authenticationTypes = AuthenticationTypes.Secure)
        {
            if (string.IsNullOrEmpty(ldapDomain))
            {
                return (new DirectorySearcher(), true);
            }

            DirectoryEntry entry;
            if (!string.IsNullOrEmpty(username) && password != null)
            {
                entry = new DirectoryEntry(ldapDomain, username, StringUtils.FromSecureString(password), authenticationTypes);
            }
            else
            {
                entry = new DirectoryEntry(ldapDomain);
            }

            try
            {
                // Reading NativeObject forces the actual bind, so bad paths and bad credentials
                // throw here and not later in FindAll.
                if (entry.NativeObject == null)
                {
                    entry.Close();
                    entry = null;
                }
            }
            catch (Exception ex)
            {
                BusinessManager.LogService.LogSilentError(ex);
                return (null, false);
            }

            // A bind that returned no native object gives a null searcher with success. Callers
            // treat that as an empty result.
            if (entry == null)
            {
                return (null, true);
            }

            return (new DirectorySearcher(entry), true);
        }

        /// <summary>
        /// Disables the account by setting bit 0x0002 of userAccountControl. Other bits are kept,
        /// so 512 becomes 514, and a value that already has the bit is unchanged.
        /// </summary>
        private static bool DisableUser(string usernameToDisable, string ldapDomain, bool isLdaps, string adminUserName, SecureString adminPassword)
        {
            try
            {
                var directoryEntry = GetUser(usernameToDisable, ldapDomain, isLdaps, adminUserName, adminPassword);

                if (directoryEntry == null)
                {
                    return false;
                }

                var val = (int)directoryEntry.Properties["userAccountControl"].Value;
                directoryEntry.Properties["userAccountControl"].Value = val | 0x0002;
                directoryEntry.CommitChanges();
                directoryEntry.Close();

                return true;
            }
            catch (DirectoryServicesCOMException ex)
            {
                if (ex.ErrorCode == ADMIN_LOGIN_INCORRECT)
                {
                    BusinessManager.UIService.ShowErrorMessage(MsgResources.TheUsernameOrPasswordOfTheAdministratorIsIncorrect);
                    return false;
                }

                BusinessManager.UIService.ShowErrorMessage(MsgResources.AnUnexpectedErrorOccured + "\r\n" + ex.Message);
                BusinessManager.LogService.LogSilentError(ex);
            }

            return false;
        }

        /// <summary>
        /// Enables the account by clearing bit 0x0002 of userAccountControl. Other bits are kept,
        /// so 514 becomes 512, and an already clear value is unchanged.
        /// </summary>
        private static bool EnableUser(string usernameToEnable, string ldapDomain, bool isLdaps, string adminUserName, SecureString adminPassword)
        {
            try
            {
                var directoryEntry = GetUser(usernameToEnable, ldapDomain, isLdaps, adminUserName, adminPassword);

                if (directoryEntry == null)
                {
                    return false;
                }

                var val = (int)directoryEntry.Properties["userAccountControl"].Value;
                directoryEntry.Properties["userAccountControl"].Value = val & ~0x0002;
                directoryEntry.CommitChanges();
                directoryEntry.Close();

                return true;
            }
            catch (DirectoryServicesCOMException ex)
            {
                if (ex.ErrorCode == ADMIN_LOGIN_INCORRECT)
                {
                    BusinessManager.UIService.ShowErrorMessage(MsgResources.TheUsernameOrPasswordOfTheAdministratorIsIncorrect);
                    return false;
                }

                BusinessManager.UIService.ShowErrorMessage(MsgResources.AnUnexpectedErrorOccured + "\r\n" + ex.Message);
                BusinessManager.LogService.LogSilentError(ex);
            }

            return false;
        }

        /// <summary>
        /// Runs the computer search on a searcher that is already bound. A null searcher gives an
        /// empty success. Each result becomes an ActiveDirectoryComputer, which receives the
        /// resolveIPAddress choice and the description override.
        /// </summary>
        private static (ActiveDirectoryComputer[], bool) GetDomainComputers(DirectorySearcher directorySearcher, string filter, SearchScope searchScope, bool resolveIPAddress = false, string descriptionAttributeOverride = "")
        {
            var computers = new List<ActiveDirectoryComputer>();

            try
            {
                if (directorySearcher == null)
                {
                    return (computers.ToArray(), true);
                }

                directorySearcher.Filter = filter;
                directorySearcher.PageSize = 10_000;
                directorySearcher.CacheResults = false;
                directorySearcher.SearchScope = searchScope;
                directorySearcher.Asynchronous = true;

                // The search uses the same paging and cache settings as the group, printer and
                // user searches above. The result collection is disposed when the method returns.
                using var result = directorySearcher.FindAll();

                if (BusinessManager.OptionService.IsDebugLevel(DebugLevel.ActiveDirectory))
                {
                    BusinessManager.LogService.LogDebug($"GetDomainComputers: DirectorySearcher result = {result.Count}", DebugLevel.ActiveDirectory);
                }

                for (int i = 0; i < result.Count; ++i)
                {
                    string[] splitPath = result[i].Path.Split(',');

                    var directoryEntry = result[i].GetDirectoryEntry();

                    if (splitPath.Length > 0)
                    {
                        var computer = new ActiveDirectoryComputer(directoryEntry, descriptionAttributeOverride, resolveIPAddress);
                        computers.Add(computer);
                    }
                }
            }
            catch (COMException ex)
            {
                // COM failures are shown and logged, other exceptions are only logged, and both
                // give an empty array flagged as failure.
                BusinessManager.UIService.ShowErrorMessage(MsgResources.AnUnexpectedErrorOccured + "\r\n" + ex.Message);
                BusinessManager.LogService.LogSilentError(ex);
                return (Array.Empty<ActiveDirectoryComputer>(), false);
            }
            catch (Exception ex)
            {
                BusinessManager.LogService.LogSilentError(ex);
                return (Array.Empty<ActiveDirectoryComputer>(), false);
            }

            return (computers.ToArray(), true);
        }

        /// <summary>
        /// Finds one account by sAMAccountName under the given path, binding with the administrator
        /// credentials. No match gives null, and so does a directory error, whose message has
        /// already been shown here.
        /// </summary>
        private static DirectoryEntry GetUser(string username, string ldapDomain, bool isLdaps, string adminUserName, SecureString adminPassword)
        {
            try
            {
                // LDAPS selects SSL authentication, and otherwise Secure authentication is used.
                using var directoryEntry = new DirectoryEntry(ldapDomain, adminUserName, StringUtils.FromSecureString(adminPassword), isLdaps ? AuthenticationTypes.SecureSocketsLayer : AuthenticationTypes.Secure);
                // The user name is escaped so that characters such as '*' or '(' in it cannot
                // change the filter's structure.
                using var directorySearcher = new DirectorySearcher(directoryEntry, "(SAMAccountName=" + EscapeLdapFilterValue(username) + ")");
                var result = directorySearcher.FindOne();
                // GetDirectoryEntry returns a new entry that stays usable after the bind entry and
                // the searcher are disposed. Callers close it after committing their changes.
                return result?.GetDirectoryEntry();
            }
            catch (DirectoryServicesCOMException ex)
            {
                if (ex.ErrorCode == ADMIN_LOGIN_INCORRECT)
                {
                    BusinessManager.UIService.ShowErrorMessage(MsgResources.TheUsernameOrPasswordOfTheAdministratorIsIncorrect);
                    return null;
                }

                BusinessManager.UIService.ShowErrorMessage(MsgResources.AnUnexpectedErrorOccured + "\r\n" + ex.Message);
                BusinessManager.LogService.LogSilentError(ex);
            }

            // Exceptions that are not DirectoryServicesCOMException are not caught here and
            // propagate to the caller.
            return null;
        }

        /// <summary>
        /// Escapes the special characters of an LDAP filter value as a backslash plus two hex
        /// digits, in a single pass so that added backslashes are never escaped again. Example:
        /// "a*b(c)" becomes "a\2ab\28c\29". Null becomes an empty string.
        /// </summary>
        private static string EscapeLdapFilterValue(string value)
        {
            if (string.IsNullOrEmpty(value))
            {
                return value ?? string.Empty;
            }

            var builder = new StringBuilder(value.Length);

            foreach (var character in value)
            {
                switch (character)
                {
                    case '\\':
                        builder.Append("\\5c");
                        break;
                    case '*':
                        builder.Append("\\2a");
                        break;
                    case '(':
                        builder.Append("\\28");
                        break;
                    case ')':
                        builder.Append("\\29");
                        break;
                    case '\0':
                        builder.Append("\\00");
                        break;
                    default:
                        builder.Append(character);
                        break;
                }
            }

            return builder.ToString();
        }

        /// <summary>
        /// Sets a new password on the account that GetUser finds and clears its lockout. The inner
        /// catch takes every exception, showing a policy message when the inner COM error text
        /// carries PASSWORD_POLICY.
        /// </summary>
        private static bool ResetPassword(string usernameToReset, SecureString newPassword, string ldapDomain, bool isLdaps, string adminUserName, SecureString adminPassword)
        {
            try
            {
                try
                {
                    var directoryEntry = GetUser(usernameToReset, ldapDomain, isLdaps, adminUserName, adminPassword);

                    if (directoryEntry == null)
                    {
                        return false;
                    }

                    // The password is set through ADSI's SetPassword method by late binding, and
                    // the plain-text form exists only for this call. A failure arrives wrapped,
                    // with the COM error in InnerException.
                    directoryEntry.Invoke("SetPassword", new object[] { StringUtils.FromSecureString(newPassword) });
                    // LockOutTime is written only by the CommitChanges below, after the password
                    // call has already succeeded.
                    directoryEntry.Properties["LockOutTime"].Value = 0; //unlock account
                    directoryEntry.CommitChanges();
                    directoryEntry.Close();
                }
                catch (Exception ex)
                {
                    if (ex.InnerException != null && ex.InnerException.Message.Contains(PASSWORD_POLICY, StringComparison.Ordinal))
                    {
                        // The policy message does not return early, so the generic message is
                        // shown after it as well.
                        BusinessManager.UIService.ShowErrorMessage(MsgResources.ThePasswordDoesNotMeetThePasswordPolicyRequirements);
                    }

                    BusinessManager.UIService.ShowErrorMessage(MsgResources.AnUnexpectedErrorOccured + "\r\n" + ex.Message);
                    BusinessManager.LogService.LogSilentError(ex);
                    return false;
                }

                return true;
            }
            catch (DirectoryServicesCOMException ex)
            {
                if (ex.ErrorCode == ADMIN_LOGIN_INCORRECT)
                {
                    BusinessManager.UIService.ShowErrorMessage(MsgResources.TheUsernameOrPasswordOfTheAdministratorIsIncorrect);
                    return false;
                }

                BusinessManager.UIService.ShowErrorMessage(MsgResources.AnUnexpectedErrorOccured + "\r\n" + ex.Message);
                BusinessManager.LogService.LogSilentError(ex);
            }

            return false;
        }

        /// <summary>
        /// Clears a lockout by writing 0 to LockOutTime on the account that GetUser finds. The
        /// password and other account flags are left unchanged, and a null from GetUser gives
        /// false.
        /// </summary>
        private static bool UnlockUser(string usernameToUnlock, string ldapDomain, bool isLdaps, string adminUserName, SecureString adminPassword)
        {
            try
            {
                var directoryEntry = GetUser(usernameToUnlock, ldapDomain, isLdaps, adminUserName, adminPassword);

                if (directoryEntry == null)
                {
                    return false;
                }

                directoryEntry.Properties["LockOutTime"].Value = 0; //unlock account
                directoryEntry.CommitChanges();
                directoryEntry.Close();

                return true;
            }
            catch (DirectoryServicesCOMException ex)
            {
                if (ex.ErrorCode == ADMIN_LOGIN_INCORRECT)
                {
                    BusinessManager.UIService.ShowErrorMessage(MsgResources.TheUsernameOrPasswordOfTheAdministratorIsIncorrect);
                    return false;
                }

                BusinessManager.UIService.ShowErrorMessage(MsgResources.AnUnexpectedErrorOccured + "\r\n" + ex.Message);
                BusinessManager.LogService.LogSilentError(ex);
            }

            return false;
        }
    }
}
