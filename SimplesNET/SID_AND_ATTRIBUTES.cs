using System;
using System.Runtime.InteropServices;

namespace SimplesNET
{
    /// <summary>
    /// The native SID_AND_ATTRIBUTES structure (a SID pointer and its attribute flags).
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct SID_AND_ATTRIBUTES
    {
        public IntPtr Sid;
        public uint Attributes;
    }
}
