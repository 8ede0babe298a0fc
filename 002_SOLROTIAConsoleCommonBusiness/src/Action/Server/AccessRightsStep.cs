/*
 * Grants file-system access to the accounts a server installation runs under, for derived steps
 * that work from an IAccessRightsConfiguration. Identity sources are returned as label and
 * delegate pairs, so an account is only looked up when Grant or TryResolveServiceIdentities calls
 * its delegate. A lookup that fails is then caught and reported under that label. Kestrel
 * installations contribute their service account, IIS installations contribute the application
 * pool identity and the IIS_IUSRS group, and the scheduler account is appended when the
 * configuration asks for scheduler rights.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Security.AccessControl;
using System.Security.Principal;
using System.ServiceProcess;
using SOLROTIA.Console.Common.Business.Helper.IIS;
using Microsoft.Web.Administration;

namespace SOLROTIA.Console.Common.Business.Action.Server;

internal abstract class AccessRightsStep : TaskChainStep<IAccessRightsConfiguration>
{
    protected AccessRightsStep(IAccessRightsConfiguration configuration, bool neverFails = false) : base(configuration, neverFails)
    {
    }

    /// <summary>
    /// Maps the configured pool identity type to an account. For ApplicationPoolIdentity the
    /// virtual account name is built from the pool name, so a pool named Web gives IIS AppPool\Web.
    /// Any type not listed falls back to NetworkService.
    /// </summary>
    protected IdentityReference GetAppPoolUser()
    {
        return Configuration.AppPoolIdentityType switch
        {
            ProcessModelIdentityType.LocalSystem => new SecurityIdentifier(WellKnownSidType.LocalSystemSid, null),
            ProcessModelIdentityType.LocalService => new SecurityIdentifier(WellKnownSidType.LocalServiceSid, null),
            ProcessModelIdentityType.SpecificUser => new NTAccount(Configuration.AppPoolUsername),
            ProcessModelIdentityType.ApplicationPoolIdentity => new NTAccount(string.Concat("IIS AppPool\\", Configuration.AppPoolName)),
            ProcessModelIdentityType.NetworkService => new SecurityIdentifier(WellKnownSidType.NetworkServiceSid, null),
            _ => new SecurityIdentifier(WellKnownSidType.NetworkServiceSid, null),
        };
    }

    protected IdentityReference GetKestrelServiceUser()
    {
        return GetServiceUser(Configuration.KestrelServiceAccount, Configuration.KestrelServiceAccountUsername);
    }

    protected IdentityReference GetSchedulerServiceUser()
    {
        return GetServiceUser(Configuration.SchedulerServiceAccount, Configuration.SchedulerServiceUsername);
    }

    /// <summary>
    /// Yields the web identities first, then the scheduler account only when
    /// ShouldAddSchedulerRights is set.
    /// </summary>
    protected IEnumerable<(string Label, Func<IdentityReference> Source)> GetServiceIdentitySources()
    {
        foreach ((string Label, Func<IdentityReference> Source) source in GetWebIdentitySources())
        {
            yield return source;
        }

        if (Configuration.ShouldAddSchedulerRights)
        {
            yield return ("scheduler service account", GetSchedulerServiceUser);
        }
    }

    /// <summary>
    /// Kestrel and IIS are exclusive: the yield break keeps IIS identities out of a Kestrel
    /// installation.
    /// </summary>
    protected IEnumerable<(string Label, Func<IdentityReference> Source)> GetWebIdentitySources()
    {
        if (Configuration.IsKestrelInstallation)
        {
            yield return ("application service account", GetKestrelServiceUser);
            yield break;
        }

        yield return ("application pool identity", GetAppPoolUser);
        yield return ("IIS_IUSRS group", IISHelper.GetIISUsersGroup);
    }

    /// <summary>
    /// Reads the access section of path, adds one Allow rule per identity, then writes the whole
    /// security object back in a single call. Returns false if reading or writing fails, and true
    /// only when every identity was added. When some identities fail, the rules that succeeded are
    /// still written.
    /// </summary>
    protected bool Grant(string path, FileSystemRights rights, IEnumerable<(string Label, Func<IdentityReference> Source)> identities)
    {
        FileSecurity fileSecurity;

        try
        {
            fileSecurity = new FileSecurity(path, AccessControlSections.Access);
        }
        catch (Exception ex)
        {
            LogError($"Failed to read the access rights of '{path}'. {ex.Message}");
            return false;
        }

        bool everyGrantApplied = true;

        foreach ((string label, Func<IdentityReference> source) in identities)
        {
            // Stays null when the delegate itself throws, so the message falls back to the label.
            // If only the translation fails, the account name is shown instead.
            IdentityReference identity = null;

            try
            {
                identity = source();
                // Translating to a SecurityIdentifier makes an unknown account fail here, inside
                // the per-identity catch, rather than when the rules are written.
                fileSecurity.AddAccessRule(new FileSystemAccessRule(identity.Translate(typeof(SecurityIdentifier)), rights, AccessControlType.Allow));
            }
            catch (Exception ex)
            {
                string name = identity == null ? $"the {label}" : $"'{identity.Value}'";
                LogError($"Failed to grant {name} access to '{path}'. {ex.Message}");
                everyGrantApplied = false;
            }
        }

        try
        {
            new FileInfo(path).SetAccessControl(fileSecurity);
        }
        catch (Exception ex)
        {
            LogError($"Failed to apply the access rights on '{path}'. {ex.Message}");
            return false;
        }

        if (everyGrantApplied)
        {
            LogDone();
        }
        else
        {
            LogWarning($"Some access rights on '{path}' were not applied.");
        }

        return everyGrantApplied;
    }

    /// <summary>
    /// Unlike Grant, this stops at the first account that cannot be resolved and returns false,
    /// leaving resolved holding only the accounts before it.
    /// </summary>
    protected bool TryResolveServiceIdentities(out List<SecurityIdentifier> resolved)
    {
        resolved = new List<SecurityIdentifier>();

        foreach ((string label, Func<IdentityReference> source) in GetServiceIdentitySources())
        {
            try
            {
                resolved.Add((SecurityIdentifier)source().Translate(typeof(SecurityIdentifier)));
            }
            catch (Exception ex)
            {
                LogError($"Failed to resolve the {label}. {ex.Message}");
                return false;
            }
        }

        return resolved.Count > 0;
    }

    /// <summary>
    /// An unrecognised ServiceAccount value throws NotImplementedException, which the callers catch
    /// and log under the source's label.
    /// </summary>
    private static IdentityReference GetServiceUser(ServiceAccount serviceAccount, string serviceUsername)
    {
        return serviceAccount switch
        {
            ServiceAccount.LocalSystem => new SecurityIdentifier(WellKnownSidType.LocalSystemSid, null),
            ServiceAccount.LocalService => new SecurityIdentifier(WellKnownSidType.LocalServiceSid, null),
            ServiceAccount.NetworkService => new SecurityIdentifier(WellKnownSidType.NetworkServiceSid, null),
            ServiceAccount.User => new NTAccount(serviceUsername),
            _ => throw new NotImplementedException(),
        };
    }
}
