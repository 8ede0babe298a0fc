/*
 * Grants the Everyone group full control over everything beneath a directory by adding an
 * inheritable allow rule to its ACL; any failure is only logged.
 */
using SOLROTIA.IO;
using SOLROTIA.Logging;
using System;
using System.Security.AccessControl;
using System.Security.Principal;

namespace SOLROTIA.Common
{
    public static class PermissionsHelper
    {
        public static void VerifyAccessPermissions(DirectoryInfo dbDirInfo)
        {
            DLBLogger.Debug(LogKey.FileTree, "Checking access permissions on " + dbDirInfo.FullName);

            try
            {
                SecurityIdentifier everyone = new SecurityIdentifier(WellKnownSidType.WorldSid, null);
                // System.IO is spelled out because the DirectoryInfo parameter comes from
                // SOLROTIA.IO, not System.IO.
                DirectorySecurity dirsec = System.IO.Directory.GetAccessControl(dbDirInfo.FullName);
                dirsec.GetAccessRules(true, true, typeof(System.Security.Principal.SecurityIdentifier));

                DLBLogger.Debug(LogKey.FileTree, "Setting access permissions on " + dbDirInfo.FullName);
                // ContainerInherit and ObjectInherit together with InheritOnly make the rule apply
                // to subfolders and files, but not to the directory itself.
                dirsec.AddAccessRule(new FileSystemAccessRule(everyone, FileSystemRights.FullControl,
                                                              InheritanceFlags.ContainerInherit | InheritanceFlags.ObjectInherit,
                                                              PropagationFlags.InheritOnly, AccessControlType.Allow));
                System.IO.Directory.SetAccessControl(dbDirInfo.FullName, dirsec);
            }
            catch (Exception ex)
            {
                // Errors are swallowed after logging, so callers cannot tell whether the rule was
                // applied.
                DLBLogger.Error(LogKey.FileTree, "Error setting access permissions on " + dbDirInfo.FullName, ex);
            }
        }
    }
}
