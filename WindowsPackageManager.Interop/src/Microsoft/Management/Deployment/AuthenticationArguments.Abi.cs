/*
 * Wraps the server's AuthenticationArguments object and reads and writes its two settings through
 * raw native calls. The empty interface carries only the interface id, and the partial class adds
 * per-object state to the projected wrapper. The factory attribute builds that wrapper around a
 * native object the server returns. Each accessor in IAuthenticationArgumentsMethods reads the
 * object's native pointer, calls the function at a fixed slot of its function table, turns a
 * failing HRESULT into an exception, and keeps the reference alive until the call returns.
 */
namespace Microsoft.Management.Deployment
{
    /// <summary>
    /// The default interface of <see cref="AuthenticationArguments"/>.
    /// </summary>
    [global::WinRT.WindowsRuntimeTypeAttribute("Microsoft.Management.Deployment")]
    [global::System.Runtime.InteropServices.Guid("E30AB203-7DF5-5B44-9218-2EE866F241A0")]
    internal interface IAuthenticationArguments
    {
    }

    public sealed partial class AuthenticationArguments
    {
        /// <summary>
        /// The object reference the wrapper's native calls go through; it starts out null.
        /// </summary>
        private global::WinRT.IObjectReference _inner = null;

        /// <summary>
        /// Interface references already queried for this object, keyed by runtime type; volatile,
        /// so a dictionary one thread stores is seen by reads on other threads.
        /// </summary>
        private volatile global::System.Collections.Concurrent.ConcurrentDictionary<global::System.RuntimeTypeHandle, global::WinRT.IObjectReference> _queryInterfaceCache;

        private volatile global::System.Collections.Concurrent.ConcurrentDictionary<global::System.RuntimeTypeHandle, object> _additionalTypeData;

        /// <summary>
        /// Static, so one object reference is shared by every AuthenticationArguments rather than
        /// held per instance.
        /// </summary>
        private static volatile global::WinRT.IObjectReference ___objRef_global__Microsoft_Management_Deployment_AuthenticationArguments;
    }
}

namespace ABI.Microsoft.Management.Deployment
{
    /// <summary>
    /// Helper type of <see cref="global::Microsoft.Management.Deployment.AuthenticationArguments"/>.
    /// </summary>
    public struct AuthenticationArguments
    {
    }

    /// <summary>
    /// Creates the projected class around a native object handed back by the server.
    /// </summary>
    internal sealed class AuthenticationArgumentsRcwFactoryAttribute : global::WinRT.WinRTImplementationTypeRcwFactoryAttribute
    {
        /// <summary>
        /// Only the inspectable's object reference is kept, so the wrapper and the inspectable
        /// share the same native object.
        /// </summary>
        public override object CreateInstance(global::WinRT.IInspectable inspectable) => new global::Microsoft.Management.Deployment.AuthenticationArguments(inspectable.ObjRef);
    }

    internal static class IAuthenticationArgumentsMethods
    {
        /// <summary>
        /// Read from the Guid attribute on the empty interface, so the id is written in only one
        /// place.
        /// </summary>
        public static global::System.Guid IID => typeof(global::Microsoft.Management.Deployment.IAuthenticationArguments).GUID;

        /// <summary>
        /// Slot 6 is the first method of the interface, after IUnknown's three and IInspectable's
        /// three; the getters and setters then follow in pairs, mode at 6 and 7, account at 8 and
        /// 9.
        /// </summary>
        public static unsafe global::Microsoft.Management.Deployment.AuthenticationMode get_AuthenticationMode(global::WinRT.IObjectReference _obj)
        {
            var ThisPtr = _obj.ThisPtr;
            global::Microsoft.Management.Deployment.AuthenticationMode __retval = default;
            // The native function writes the mode into __retval and returns an HRESULT; a failure
            // code throws here, before the default value could be returned.
            global::WinRT.ExceptionHelpers.ThrowExceptionForHR((*(delegate* unmanaged[Stdcall]<global::System.IntPtr, global::Microsoft.Management.Deployment.AuthenticationMode*, int>**)ThisPtr)[6](ThisPtr, &__retval));
            // Without this, the GC could collect _obj during the call and release the native
            // object while ThisPtr is still in use.
            global::System.GC.KeepAlive(_obj);
            return __retval;
        }

        public static unsafe void set_AuthenticationMode(global::WinRT.IObjectReference _obj, global::Microsoft.Management.Deployment.AuthenticationMode value)
        {
            var ThisPtr = _obj.ThisPtr;
            // The enum is passed by value as its int, so no marshaling or cleanup is needed.
            global::WinRT.ExceptionHelpers.ThrowExceptionForHR((*(delegate* unmanaged[Stdcall]<global::System.IntPtr, global::Microsoft.Management.Deployment.AuthenticationMode, int>**)ThisPtr)[7](ThisPtr, value));
            global::System.GC.KeepAlive(_obj);
        }

        public static unsafe string get_AuthenticationAccount(global::WinRT.IObjectReference _obj)
        {
            var ThisPtr = _obj.ThisPtr;
            global::System.IntPtr __retval = default;
            try
            {
                global::WinRT.ExceptionHelpers.ThrowExceptionForHR((*(delegate* unmanaged[Stdcall]<global::System.IntPtr, global::System.IntPtr*, int>**)ThisPtr)[8](ThisPtr, &__retval));
                global::System.GC.KeepAlive(_obj);
                // The returned HSTRING is converted to a managed string before the finally block
                // frees it.
                return global::WinRT.MarshalString.FromAbi(__retval);
            }
            finally
            {
                // Runs on success and on failure, so the HSTRING the call handed out is freed
                // either way.
                global::WinRT.MarshalString.DisposeAbi(__retval);
            }
        }

        public static unsafe void set_AuthenticationAccount(global::WinRT.IObjectReference _obj, string value)
        {
            var ThisPtr = _obj.ThisPtr;
            global::WinRT.MarshalString __value = default;
            try
            {
                // Created inside the try, so if the native call throws, the finally block still
                // disposes it; if creation itself throws, __value is still default.
                __value = global::WinRT.MarshalString.CreateMarshaler(value);
                global::WinRT.ExceptionHelpers.ThrowExceptionForHR((*(delegate* unmanaged[Stdcall]<global::System.IntPtr, global::System.IntPtr, int>**)ThisPtr)[9](ThisPtr, global::WinRT.MarshalString.GetAbi(__value)));
                global::System.GC.KeepAlive(_obj);
            }
            finally
            {
                global::WinRT.MarshalString.DisposeMarshaler(__value);
            }
        }
    }
}
