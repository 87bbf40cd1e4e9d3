/*
 * Wraps the server's AuthenticationInfo object and exposes two read-only values through raw native
 * calls. The empty interface supplies the id, the partial class holds per-object wrapper state,
 * and the factory builds the wrapper around a native object the server returns. One getter returns
 * an enum by value; the other returns a runtime object that is marshaled into its wrapper and then
 * released.
 */
namespace Microsoft.Management.Deployment
{
    /// <summary>
    /// The default interface of <see cref="AuthenticationInfo"/>.
    /// </summary>
    [global::WinRT.WindowsRuntimeTypeAttribute("Microsoft.Management.Deployment")]
    [global::System.Runtime.InteropServices.Guid("986A1A9D-84E6-56DC-B195-3B640DD4470A")]
    internal interface IAuthenticationInfo
    {
    }

    public sealed partial class AuthenticationInfo
    {
        /// <summary>
        /// The object reference this wrapper's native calls go through; it starts out null.
        /// </summary>
        private global::WinRT.IObjectReference _inner = null;

        /// <summary>
        /// Per-object cache of queried interface references, keyed by runtime type.
        /// </summary>
        private volatile global::System.Collections.Concurrent.ConcurrentDictionary<global::System.RuntimeTypeHandle, global::WinRT.IObjectReference> _queryInterfaceCache;

        private volatile global::System.Collections.Concurrent.ConcurrentDictionary<global::System.RuntimeTypeHandle, object> _additionalTypeData;
    }
}

namespace ABI.Microsoft.Management.Deployment
{
    /// <summary>
    /// Helper type of <see cref="global::Microsoft.Management.Deployment.AuthenticationInfo"/>.
    /// </summary>
    public struct AuthenticationInfo
    {
    }

    /// <summary>
    /// Creates the projected class around a native object handed back by the server.
    /// </summary>
    internal sealed class AuthenticationInfoRcwFactoryAttribute : global::WinRT.WinRTImplementationTypeRcwFactoryAttribute
    {
        public override object CreateInstance(global::WinRT.IInspectable inspectable) => new global::Microsoft.Management.Deployment.AuthenticationInfo(inspectable.ObjRef);
    }

    internal static class IAuthenticationInfoMethods
    {
        public static global::System.Guid IID => typeof(global::Microsoft.Management.Deployment.IAuthenticationInfo).GUID;

        public static unsafe global::Microsoft.Management.Deployment.AuthenticationType get_AuthenticationType(global::WinRT.IObjectReference _obj)
        {
            var ThisPtr = _obj.ThisPtr;
            global::Microsoft.Management.Deployment.AuthenticationType __retval = default;
            // Slot 6 holds the first interface method; the type comes back by value in __retval,
            // so nothing needs freeing.
            global::WinRT.ExceptionHelpers.ThrowExceptionForHR((*(delegate* unmanaged[Stdcall]<global::System.IntPtr, global::Microsoft.Management.Deployment.AuthenticationType*, int>**)ThisPtr)[6](ThisPtr, &__retval));
            global::System.GC.KeepAlive(_obj);
            return __retval;
        }

        /// <summary>
        /// Returns the Entra ID details as a runtime class; a null native pointer gives null.
        /// </summary>
        public static unsafe global::Microsoft.Management.Deployment.MicrosoftEntraIdAuthenticationInfo get_MicrosoftEntraIdAuthenticationInfo(global::WinRT.IObjectReference _obj)
        {
            var ThisPtr = _obj.ThisPtr;
            global::System.IntPtr __retval = default;
            try
            {
                global::WinRT.ExceptionHelpers.ThrowExceptionForHR((*(delegate* unmanaged[Stdcall]<global::System.IntPtr, global::System.IntPtr*, int>**)ThisPtr)[7](ThisPtr, &__retval));
                global::System.GC.KeepAlive(_obj);
                // Builds the MicrosoftEntraIdAuthenticationInfo wrapper, using that class's RCW
                // factory for a new native object.
                return global::WinRT.MarshalInspectable<global::Microsoft.Management.Deployment.MicrosoftEntraIdAuthenticationInfo>.FromAbi(__retval);
            }
            finally
            {
                // Releases the reference the call handed out on every path; the wrapper built
                // above does not depend on that reference.
                global::WinRT.MarshalInspectable<object>.DisposeAbi(__retval);
            }
        }
    }
}
