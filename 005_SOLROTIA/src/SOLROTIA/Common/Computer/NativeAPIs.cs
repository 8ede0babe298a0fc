/*
 * Defines managed copies of native structures for system information and token privileges, and the
 * privilege attribute flags, so they can be marshalled to native calls. Field order and field
 * sizes must stay as they are, because the native side reads these structures by position.
 */
using Microsoft.Win32.SafeHandles;
using System;
using System.Runtime.InteropServices;
using System.Security.Principal;

namespace SOLROTIA.Common.Computer
{
    public struct SYSTEM_INFO
    {
        internal _PROCESSOR_INFO_UNION uProcessorInfo;
        public uint dwPageSize;
        public System.IntPtr lpMinimumApplicationAddress;
        public System.IntPtr lpMaximumApplicationAddress;
        public System.IntPtr dwActiveProcessorMask;
        public uint dwNumberOfProcessors;
        public uint dwProcessorType;
        public uint dwAllocationGranularity;
        public ushort dwProcessorLevel;
        public ushort dwProcessorRevision;
    }
    /// <summary>
    /// Explicit layout makes this a union: wProcessorArchitecture shares the first two bytes of
    /// dwOemId, and wReserved shares the next two.
    /// </summary>
    [StructLayout(LayoutKind.Explicit)]
    public struct _PROCESSOR_INFO_UNION
    {
        [FieldOffset(0)]
        internal uint dwOemId;
        [FieldOffset(0)]
        internal ushort wProcessorArchitecture;
        [FieldOffset(2)]
        internal ushort wReserved;
    }

    public struct LUID
    {
        internal uint LowPart;
        internal int HighPart;
    }

    public struct LUID_AND_ATTRIBUTES
    {
        public LUID Luid;
        public uint Attributes;
    }

    public struct TOKEN_PRIVILEGES
    {
        public uint PrivilegeCount;
        /// <summary>
        /// Marshalled as an inline array of exactly one entry, so this structure as declared
        /// carries a single privilege.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 1)]
        public LUID_AND_ATTRIBUTES[] Privileges;
    }

    /// <summary>
    /// Each value is a separate bit, so they combine with |. USED_FOR_ACCESS is the top bit, which
    /// is why the enum is based on uint and uses 1u &lt;&lt; 31.
    /// </summary>
    [Flags]
    public enum SE_PRIVILEGE : uint
    {
        ENABLED_BY_DEFAULT = 1,
        ENABLED = 2,
        REMOVED = (1 << 2),
        USED_FOR_ACCESS = (1u << 31)
    }
}
