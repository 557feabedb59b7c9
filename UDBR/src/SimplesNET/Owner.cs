/*
 * Managed mirrors of Windows access-token types for interop: token elevation and token kinds
 * numbered from 1, and a sequential-layout TOKEN_USER struct.
 */
namespace SimplesNET
{
    using System;
    using System.Runtime.InteropServices;
    using System.Security;

    [Flags]
    public enum TOKEN_ELEVATION_TYPE
    {
        TokenElevationTypeDefault = 1,
        TokenElevationTypeFull,
        TokenElevationTypeLimited
    }
    public enum TOKEN_TYPE
    {
        TokenPrimary = 1,
        TokenImpersonation
    }
    [StructLayout(LayoutKind.Sequential)]
    public struct TOKEN_USER
    {
        public SID_AND_ATTRIBUTES User;
    }
}
