/*
 * Wraps the server's CatalogPackage and reads its properties through raw native calls.
 * ICatalogPackageMethods reads slots 6 to 12 of the default interface: strings through GetString,
 * runtime objects through GetObject, a list of version ids, a lookup by version id and a flag.
 * ICatalogPackage2Methods calls a second interface, reached through its own id, whose four methods
 * check install status synchronously or as an async operation, with or without check types. Every
 * call reads the native pointer, throws on a failing HRESULT, keeps the reference alive until the
 * call returns, and frees whatever the call handed out.
 */
namespace Microsoft.Management.Deployment
{
    /// <summary>
    /// The default interface of <see cref="CatalogPackage"/>.
    /// </summary>
    [global::WinRT.WindowsRuntimeTypeAttribute("Microsoft.Management.Deployment")]
    [global::System.Runtime.InteropServices.Guid("7ACEAB52-4735-53D5-8FD1-8CF7F64838DC")]
    internal interface ICatalogPackage
    {
    }

    public sealed partial class CatalogPackage
    {
        /// <summary>
        /// The object reference this wrapper's native calls go through; it starts out null.
        /// </summary>
        private global::WinRT.IObjectReference _inner = null;

        private volatile global::System.Collections.Concurrent.ConcurrentDictionary<global::System.RuntimeTypeHandle, global::WinRT.IObjectReference> _queryInterfaceCache;

        private volatile global::System.Collections.Concurrent.ConcurrentDictionary<global::System.RuntimeTypeHandle, object> _additionalTypeData;
    }
}

namespace ABI.Microsoft.Management.Deployment
{
    /// <summary>
    /// Helper type of <see cref="global::Microsoft.Management.Deployment.CatalogPackage"/>.
    /// </summary>
    public struct CatalogPackage
    {
    }

    /// <summary>
    /// Creates the projected class around a native object handed back by the server.
    /// </summary>
    internal sealed class CatalogPackageRcwFactoryAttribute : global::WinRT.WinRTImplementationTypeRcwFactoryAttribute
    {
        /// <summary>
        /// Wraps a native CatalogPackage that the server returns inside another result.
        /// </summary>
        public override object CreateInstance(global::WinRT.IInspectable inspectable) => new global::Microsoft.Management.Deployment.CatalogPackage(inspectable.ObjRef);
    }

    internal static class ICatalogPackageMethods
    {
        /// <summary>
        /// Taken from the Guid attribute on the empty ICatalogPackage.
        /// </summary>
        public static global::System.Guid IID => typeof(global::Microsoft.Management.Deployment.ICatalogPackage).GUID;

        /// <summary>
        /// Slot 6 is the first interface method; Id and Name are adjacent HSTRING getters, so both
        /// share GetString.
        /// </summary>
        public static string get_Id(global::WinRT.IObjectReference _obj) => GetString(_obj, 6);

        public static string get_Name(global::WinRT.IObjectReference _obj) => GetString(_obj, 7);

        /// <summary>
        /// Slot 8 returns the installed version as a PackageVersionInfo; a null pointer gives null.
        /// </summary>
        public static global::Microsoft.Management.Deployment.PackageVersionInfo get_InstalledVersion(global::WinRT.IObjectReference _obj) => GetObject<global::Microsoft.Management.Deployment.PackageVersionInfo>(_obj, 8);

        public static unsafe global::System.Collections.Generic.IReadOnlyList<global::Microsoft.Management.Deployment.PackageVersionId> get_AvailableVersions(global::WinRT.IObjectReference _obj)
        {
            var ThisPtr = _obj.ThisPtr;
            global::System.IntPtr __retval = default;
            try
            {
                // Slot 9 hands back a pointer to a native list of PackageVersionId objects.
                global::WinRT.ExceptionHelpers.ThrowExceptionForHR((*(delegate* unmanaged[Stdcall]<global::System.IntPtr, global::System.IntPtr*, int>**)ThisPtr)[9](ThisPtr, &__retval));
                global::System.GC.KeepAlive(_obj);
                // Marshaled as an interface rather than a runtime class, so WinRT.Runtime uses the
                // list helpers and the PackageVersionId helper type for the element type.
                return global::WinRT.MarshalInterface<global::System.Collections.Generic.IReadOnlyList<global::Microsoft.Management.Deployment.PackageVersionId>>.FromAbi(__retval);
            }
            finally
            {
                // Releases the list pointer the call handed out on every path.
                global::WinRT.MarshalInterface<global::System.Collections.Generic.IReadOnlyList<global::Microsoft.Management.Deployment.PackageVersionId>>.DisposeAbi(__retval);
            }
        }

        /// <summary>
        /// Slot 10 has the same shape as slot 8, so it goes through the same generic reader.
        /// </summary>
        public static global::Microsoft.Management.Deployment.PackageVersionInfo get_DefaultInstallVersion(global::WinRT.IObjectReference _obj) => GetObject<global::Microsoft.Management.Deployment.PackageVersionInfo>(_obj, 10);

        public static unsafe global::Microsoft.Management.Deployment.PackageVersionInfo GetPackageVersionInfo(global::WinRT.IObjectReference _obj, global::Microsoft.Management.Deployment.PackageVersionId versionKey)
        {
            var ThisPtr = _obj.ThisPtr;
            global::WinRT.ObjectReferenceValue __versionKey = default;
            global::System.IntPtr __retval = default;
            try
            {
                // Wraps the managed key in a reference to its IPackageVersionId interface, the
                // form the native method expects as input.
                __versionKey = global::WinRT.MarshalInspectable<global::Microsoft.Management.Deployment.PackageVersionId>.CreateMarshaler2(versionKey, typeof(global::Microsoft.Management.Deployment.IPackageVersionId).GUID, true);
                // Slot 11 takes the key pointer as input and writes the PackageVersionInfo pointer
                // into __retval.
                global::WinRT.ExceptionHelpers.ThrowExceptionForHR((*(delegate* unmanaged[Stdcall]<global::System.IntPtr, global::System.IntPtr, global::System.IntPtr*, int>**)ThisPtr)[11](ThisPtr, global::WinRT.MarshalInspectable<global::Microsoft.Management.Deployment.PackageVersionId>.GetAbi(__versionKey), &__retval));
                global::System.GC.KeepAlive(_obj);
                return global::WinRT.MarshalInspectable<global::Microsoft.Management.Deployment.PackageVersionInfo>.FromAbi(__retval);
            }
            finally
            {
                // Both are freed on every path: first the marshaled key, then the returned object,
                // so a throwing call leaks neither.
                global::WinRT.MarshalInspectable<global::Microsoft.Management.Deployment.PackageVersionId>.DisposeMarshaler(__versionKey);
                global::WinRT.MarshalInspectable<object>.DisposeAbi(__retval);
            }
        }

        public static unsafe bool get_IsUpdateAvailable(global::WinRT.IObjectReference _obj)
        {
            var ThisPtr = _obj.ThisPtr;
            byte __retval = default;
            // The WinRT boolean comes back as one byte.
            global::WinRT.ExceptionHelpers.ThrowExceptionForHR((*(delegate* unmanaged[Stdcall]<global::System.IntPtr, byte*, int>**)ThisPtr)[12](ThisPtr, &__retval));
            global::System.GC.KeepAlive(_obj);
            // Any nonzero byte counts as true, not just 1.
            return __retval != 0;
        }

        /// <summary>
        /// Reads an HSTRING getter at the given slot.
        /// </summary>
        private static unsafe string GetString(global::WinRT.IObjectReference _obj, int slot)
        {
            var ThisPtr = _obj.ThisPtr;
            global::System.IntPtr __retval = default;
            try
            {
                // The slot is chosen by the caller; every slot passed here must have the signature
                // of a getter that returns an HSTRING.
                global::WinRT.ExceptionHelpers.ThrowExceptionForHR((*(delegate* unmanaged[Stdcall]<global::System.IntPtr, global::System.IntPtr*, int>**)ThisPtr)[slot](ThisPtr, &__retval));
                global::System.GC.KeepAlive(_obj);
                return global::WinRT.MarshalString.FromAbi(__retval);
            }
            finally
            {
                // Frees the HSTRING the call handed out on success and on failure.
                global::WinRT.MarshalString.DisposeAbi(__retval);
            }
        }

        /// <summary>
        /// Reads a runtime class getter at the given slot; a null object gives null.
        /// </summary>
        private static unsafe T GetObject<T>(global::WinRT.IObjectReference _obj, int slot)
        {
            var ThisPtr = _obj.ThisPtr;
            global::System.IntPtr __retval = default;
            try
            {
                // Same call shape as GetString, but the out value is an object pointer; the
                // caller's slot must return a runtime class.
                global::WinRT.ExceptionHelpers.ThrowExceptionForHR((*(delegate* unmanaged[Stdcall]<global::System.IntPtr, global::System.IntPtr*, int>**)ThisPtr)[slot](ThisPtr, &__retval));
                global::System.GC.KeepAlive(_obj);
                // MarshalInspectable picks the wrapper for T, so one method serves every getter
                // that returns a runtime class.
                return global::WinRT.MarshalInspectable<T>.FromAbi(__retval);
            }
            finally
            {
                // Releases the reference the call handed out; it is disposed as object because
                // only the pointer matters for the release.
                global::WinRT.MarshalInspectable<object>.DisposeAbi(__retval);
            }
        }
    }

    /// <summary>
    /// A second interface of the same object, queried by this literal id; slots 6 and 7 take check
    /// types, while slots 8 and 9 are the same operations without them.
    /// </summary>
    internal static class ICatalogPackage2Methods
    {
        public static global::System.Guid IID { get; } = new global::System.Guid("814E6641-24FD-5AE0-A2E1-E0C2DC407E1C");

        public static global::Windows.Foundation.IAsyncOperation<global::Microsoft.Management.Deployment.CheckInstalledStatusResult> CheckInstalledStatusAsync(global::WinRT.IObjectReference _obj, global::Microsoft.Management.Deployment.InstalledStatusType checkTypes) => GetInterface<global::Windows.Foundation.IAsyncOperation<global::Microsoft.Management.Deployment.CheckInstalledStatusResult>>(_obj, 6, checkTypes);

        /// <summary>
        /// Worked example: CheckInstalledStatus(obj, AllChecks) passes slot 7 and 0x1f to
        /// GetInterface, and Call then uses the signature that passes 0x1f as the second argument.
        /// </summary>
        public static global::Microsoft.Management.Deployment.CheckInstalledStatusResult CheckInstalledStatus(global::WinRT.IObjectReference _obj, global::Microsoft.Management.Deployment.InstalledStatusType checkTypes) => GetInterface<global::Microsoft.Management.Deployment.CheckInstalledStatusResult>(_obj, 7, checkTypes);

        public static global::Windows.Foundation.IAsyncOperation<global::Microsoft.Management.Deployment.CheckInstalledStatusResult> CheckInstalledStatusAsync(global::WinRT.IObjectReference _obj) => GetInterface<global::Windows.Foundation.IAsyncOperation<global::Microsoft.Management.Deployment.CheckInstalledStatusResult>>(_obj, 8, null);

        /// <summary>
        /// Passing null for the check types makes Call use the two-argument signature that slots 8
        /// and 9 need.
        /// </summary>
        public static global::Microsoft.Management.Deployment.CheckInstalledStatusResult CheckInstalledStatus(global::WinRT.IObjectReference _obj) => GetInterface<global::Microsoft.Management.Deployment.CheckInstalledStatusResult>(_obj, 9, null);

        /// <summary>
        /// Calls the slot and marshals the object it gave: the operation or the result.
        /// </summary>
        private static T GetInterface<T>(global::WinRT.IObjectReference _obj, int slot, global::Microsoft.Management.Deployment.InstalledStatusType? checkTypes)
        {
            // Call returns a pointer that carries a reference, so the try and finally below must
            // release it once it has been marshaled.
            global::System.IntPtr __retval = Call(_obj, slot, checkTypes);
            try
            {
                // T is either the IAsyncOperation interface or the CheckInstalledStatusResult
                // class; marshaling as an interface covers both, the class through its helper
                // type.
                return global::WinRT.MarshalInterface<T>.FromAbi(__retval);
            }
            finally
            {
                global::WinRT.MarshalInterface<T>.DisposeAbi(__retval);
            }
        }

        /// <summary>
        /// Calls the slot with the check types when they are given, else the overload without them,
        /// and returns the object pointer it gave (+1).
        /// </summary>
        private static unsafe global::System.IntPtr Call(global::WinRT.IObjectReference _obj, int slot, global::Microsoft.Management.Deployment.InstalledStatusType? checkTypes)
        {
            var ThisPtr = _obj.ThisPtr;
            global::System.IntPtr __retval = default;
            // Reads the function table once, so the slot can be cast to the signature that matches
            // the branch below.
            void** vftbl = *(void***)ThisPtr;
            // The branch must match the slot: check types given for slot 8 or 9, or missing for
            // slot 6 or 7, would call the native method with the wrong arguments.
            global::WinRT.ExceptionHelpers.ThrowExceptionForHR(checkTypes.HasValue
                ? ((delegate* unmanaged[Stdcall]<global::System.IntPtr, global::Microsoft.Management.Deployment.InstalledStatusType, global::System.IntPtr*, int>)vftbl[slot])(ThisPtr, checkTypes.Value, &__retval)
                : ((delegate* unmanaged[Stdcall]<global::System.IntPtr, global::System.IntPtr*, int>)vftbl[slot])(ThisPtr, &__retval));
            // Keeps _obj alive past the native call, so its object is not released while ThisPtr
            // is in use.
            global::System.GC.KeepAlive(_obj);
            return __retval;
        }
    }
}
