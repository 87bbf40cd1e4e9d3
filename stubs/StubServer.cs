// Managed entry to the package manager server stand-in (deployment_server.c): hands out the
// server's objects the way a caller receives them, a package as a search returns it and an
// authentication info as a catalog returns it, wrapped by the projection's own classes.
using System;
using System.Runtime.InteropServices;
using Microsoft.Management.Deployment;

internal static class StubServer
{
    /// <summary>
    /// A package with the given available versions; installed is null when it is not installed.
    /// </summary>
    public static CatalogPackage CreatePackage(string id, string name, string installed, params string[] versions)
    {
        Marshal.ThrowExceptionForHR(StubServer_CreatePackage(id, name, installed, versions, (uint)versions.Length, out IntPtr package));
        return Adopt(package, CatalogPackage.FromAbi);
    }

    public static AuthenticationInfo CreateAuthenticationInfo(AuthenticationType type)
    {
        Marshal.ThrowExceptionForHR(StubServer_CreateAuthenticationInfo((int)type, out IntPtr info));
        return Adopt(info, AuthenticationInfo.FromAbi);
    }

    /// <summary>
    /// Wraps the native object, then drops the reference the server gave: the wrapper holds its own.
    /// </summary>
    private static T Adopt<T>(IntPtr pointer, Func<IntPtr, T> fromAbi)
    {
        try
        {
            return fromAbi(pointer);
        }
        finally
        {
            Marshal.Release(pointer);
        }
    }

    [DllImport("winrtstubs")]
    private static extern int StubServer_CreatePackage(
        [MarshalAs(UnmanagedType.LPWStr)] string id,
        [MarshalAs(UnmanagedType.LPWStr)] string name,
        [MarshalAs(UnmanagedType.LPWStr)] string installed,
        [MarshalAs(UnmanagedType.LPArray, ArraySubType = UnmanagedType.LPWStr)] string[] versions,
        uint count,
        out IntPtr package);

    [DllImport("winrtstubs")]
    private static extern int StubServer_CreateAuthenticationInfo(int type, out IntPtr info);
}
