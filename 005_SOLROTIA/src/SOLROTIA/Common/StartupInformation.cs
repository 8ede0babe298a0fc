/*
 * Declares native-layout structures and enums for Windows process and token calls: security
 * attributes, impersonation levels, token types, the returned process and thread handles, and
 * startup window settings. Sequential layout keeps the fields in their declared order for
 * marshalling, and STARTUPINFO marshals its strings as ANSI.
 */
using System;
using System.Runtime.InteropServices;

namespace SOLROTIA.Common
{
    [StructLayout(LayoutKind.Sequential)]
    struct SECURITY_ATTRIBUTES
    {
        public uint nLength;
        public IntPtr lpSecurityDescriptor;
        public bool bInheritHandle;
    }

    enum SECURITY_IMPERSONATION_LEVEL
    {
        SecurityAnonymous, SecurityIdentification, SecurityImpersonation, SecurityDelegation
    }

    enum TOKEN_TYPE
    {
        /// <summary>
        /// TokenPrimary starts at 1, so TokenImpersonation is 2. SECURITY_IMPERSONATION_LEVEL
        /// starts at 0.
        /// </summary>
        TokenPrimary = 1,
        TokenImpersonation
    }

    [StructLayout(LayoutKind.Sequential)]
    struct PROCESS_INFORMATION
    {
        public IntPtr hProcess;
        public IntPtr hThread;
        public uint dwProcessId;
        public uint dwThreadId;
    }

    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
    public struct STARTUPINFO
    {
        /// <summary>
        /// cb must hold the marshalled size of this structure before it is passed to native code.
        /// </summary>
        public uint cb;
        public string lpReserved;
        public string lpDesktop;
        public string lpTitle;
        public uint dwX;
        public uint dwY;
        public uint dwXSize;
        public uint dwYSize;
        public uint dwXCountChars;
        public uint dwYCountChars;
        public uint dwFillAttribute;
        public uint dwFlags;
        public Int16 wShowWindow;
        public Int16 cbReserved2;
        public IntPtr lpReserved2;
        public IntPtr hStdInput;
        public IntPtr hStdOutput;
        public IntPtr hStdError;
    }
}
