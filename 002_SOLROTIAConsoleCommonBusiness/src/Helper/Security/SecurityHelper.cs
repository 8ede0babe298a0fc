using System;
using System.Runtime.InteropServices;
using System.Security.Principal;

namespace SOLROTIA.Console.Common.Business.Helper.Security
{
    /// <summary>
    /// Reads and grants an account's user rights (such as <see cref="UserRightAssignment.LogOnAsService"/>)
    /// in the local security policy, through the LSA policy functions of Windows.
    /// </summary>
    public static class SecurityHelper
    {
        private const int PolicyLookupNames = 0x00000800;
        private const int PolicyCreateAccount = 0x00000010;
        private const uint StatusObjectNameNotFound = 0xC0000034;

        /// <summary>
        /// True when the account holds the right directly. An account without any right gives false.
        /// </summary>
        public static bool TestPrivilege(string userName, string privilege)
        {
            return WithPolicy(userName, PolicyLookupNames, (policy, sid) =>
            {
                var status = LsaEnumerateAccountRights(policy, sid, out var rights, out var count);
                if (status == StatusObjectNameNotFound)
                {
                    return false;
                }

                Check(status);
                try
                {
                    var size = Marshal.SizeOf(typeof(LsaUnicodeString));
                    for (var i = 0; i < count; i++)
                    {
                        var right = (LsaUnicodeString)Marshal.PtrToStructure(new IntPtr(rights.ToInt64() + i * size), typeof(LsaUnicodeString));
                        if (string.Equals(Marshal.PtrToStringUni(right.Buffer, right.Length / 2), privilege, StringComparison.OrdinalIgnoreCase))
                        {
                            return true;
                        }
                    }

                    return false;
                }
                finally
                {
                    LsaFreeMemory(rights);
                }
            });
        }

        /// <summary>
        /// Grants the right to the account; false when the policy refuses it.
        /// </summary>
        public static bool GrantPrivilege(string userName, string privilege)
        {
            try
            {
                return WithPolicy(userName, PolicyLookupNames | PolicyCreateAccount, (policy, sid) =>
                {
                    var right = new LsaUnicodeString(privilege);
                    try
                    {
                        return LsaAddAccountRights(policy, sid, new[] { right }, 1) == 0;
                    }
                    finally
                    {
                        Marshal.FreeHGlobal(right.Buffer);
                    }
                });
            }
            catch (Exception ex) when (ex is InvalidOperationException || ex is IdentityNotMappedException)
            {
                return false;
            }
        }

        private static bool WithPolicy(string userName, int access, Func<IntPtr, byte[], bool> action)
        {
            var sid = (SecurityIdentifier)new NTAccount(userName).Translate(typeof(SecurityIdentifier));
            var sidBytes = new byte[sid.BinaryLength];
            sid.GetBinaryForm(sidBytes, 0);

            var attributes = new LsaObjectAttributes { Length = Marshal.SizeOf(typeof(LsaObjectAttributes)) };
            Check(LsaOpenPolicy(IntPtr.Zero, ref attributes, access, out var policy));
            try
            {
                return action(policy, sidBytes);
            }
            finally
            {
                LsaClose(policy);
            }
        }

        private static void Check(uint status)
        {
            if (status != 0)
            {
                throw new InvalidOperationException($"Local security policy call failed (Windows error {LsaNtStatusToWinError(status)}).");
            }
        }

        [StructLayout(LayoutKind.Sequential)]
        private struct LsaObjectAttributes
        {
            public int Length;
            public IntPtr RootDirectory;
            public IntPtr ObjectName;
            public int Attributes;
            public IntPtr SecurityDescriptor;
            public IntPtr SecurityQualityOfService;
        }

        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        private struct LsaUnicodeString
        {
            public ushort Length;
            public ushort MaximumLength;
            public IntPtr Buffer;

            public LsaUnicodeString(string value)
            {
                Buffer = Marshal.StringToHGlobalUni(value);
                Length = (ushort)(value.Length * 2);
                MaximumLength = (ushort)(Length + 2);
            }
        }

        [DllImport("advapi32.dll")]
        private static extern uint LsaOpenPolicy(IntPtr systemName, ref LsaObjectAttributes objectAttributes, int desiredAccess, out IntPtr policyHandle);

        [DllImport("advapi32.dll")]
        private static extern uint LsaEnumerateAccountRights(IntPtr policyHandle, byte[] accountSid, out IntPtr userRights, out int countOfRights);

        [DllImport("advapi32.dll")]
        private static extern uint LsaAddAccountRights(IntPtr policyHandle, byte[] accountSid, LsaUnicodeString[] userRights, int countOfRights);

        [DllImport("advapi32.dll")]
        private static extern uint LsaClose(IntPtr policyHandle);

        [DllImport("advapi32.dll")]
        private static extern uint LsaFreeMemory(IntPtr buffer);

        [DllImport("advapi32.dll")]
        private static extern int LsaNtStatusToWinError(uint status);
    }
}
