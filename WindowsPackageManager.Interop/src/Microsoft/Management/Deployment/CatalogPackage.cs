/*
 * Wraps a native Windows Runtime package object and exposes its data as read-only properties (id,
 * name, available versions, default and installed versions, update flag), plus methods that look
 * up version info and check installed status. There is no public constructor: instances come from
 * FromAbi or the internal constructor, and both wrap an existing native reference. Version lookups
 * and properties go through the ICatalogPackage interface held in _inner. The four
 * CheckInstalledStatus overloads go through a second interface, ICatalogPackage2, which is queried
 * lazily on first use and then cached per instance. Equality and hashing compare the native
 * pointer, so wrappers over the same native object are equal.
 */
namespace Microsoft.Management.Deployment
{
    /// <summary>
    /// CatalogPackage.
    /// </summary>
    [global::WinRT.WindowsRuntimeTypeAttribute("Microsoft.Management.Deployment")]
    [global::WinRT.WindowsRuntimeHelperTypeAttribute(typeof(global::ABI.Microsoft.Management.Deployment.CatalogPackage))]
    [global::ABI.Microsoft.Management.Deployment.CatalogPackageRcwFactory()]
    [global::WinRT.ProjectedRuntimeClassAttribute(typeof(ICatalogPackage))]
    [global::Windows.Foundation.Metadata.ContractVersionAttribute(typeof(global::Microsoft.Management.Deployment.WindowsPackageManagerContract), 65536u)]
    public sealed partial class CatalogPackage : global::System.Runtime.InteropServices.ICustomQueryInterface, global::WinRT.IWinRTObject, global::System.Runtime.InteropServices.IDynamicInterfaceCastable, global::System.Runtime.InteropServices.Marshalling.IUnmanagedVirtualMethodTableProvider
    {
        /// <summary>
        /// Native interface pointer that the equality operators and GetHashCode compare.
        /// </summary>
        private global::System.IntPtr ThisPtr => ((object)_inner) != null ? _inner.ThisPtr : ((global::WinRT.IWinRTObject)this).NativeObject.ThisPtr;

        /// <summary>
        /// Reference used for every ICatalogPackage call; it is the interface stored by the
        /// internal constructor.
        /// </summary>
        private global::WinRT.IObjectReference _objRef_global__Microsoft_Management_Deployment_ICatalogPackage => _inner;

        /// <summary>
        /// Backing field for the ICatalogPackage2 reference; it stays null until a
        /// CheckInstalledStatus overload first needs it.
        /// </summary>
        private global::WinRT.IObjectReference ___objRef_global__Microsoft_Management_Deployment_ICatalogPackage2;
        /// <summary>
        /// Queries the wrapped native object for ICatalogPackage2 and publishes the result into the
        /// backing field.
        /// </summary>
        private global::WinRT.IObjectReference Make___objRef_global__Microsoft_Management_Deployment_ICatalogPackage2()
        {
            // CompareExchange stores the queried reference only if the field is still null; when
            // two threads race, both perform the query, but only the first result is kept and both
            // return it.
            global::System.Threading.Interlocked.CompareExchange(ref ___objRef_global__Microsoft_Management_Deployment_ICatalogPackage2, ((global::WinRT.IWinRTObject)this).NativeObject.As<global::WinRT.Interop.IUnknownVftbl>(global::ABI.Microsoft.Management.Deployment.ICatalogPackage2Methods.IID), null);
            return ___objRef_global__Microsoft_Management_Deployment_ICatalogPackage2;
        }

        /// <summary>
        /// Reads the cached reference when present and queries only on first access, so a wrapper
        /// that never calls CheckInstalledStatus never asks for the second interface.
        /// </summary>
        private global::WinRT.IObjectReference _objRef_global__Microsoft_Management_Deployment_ICatalogPackage2 => ___objRef_global__Microsoft_Management_Deployment_ICatalogPackage2 ?? Make___objRef_global__Microsoft_Management_Deployment_ICatalogPackage2();

        /// <summary>
        /// Creates a <see cref="CatalogPackage"/> instance from a given pointer.
        /// </summary>
        /// <remarks>
        /// This method creates a new <see cref="CatalogPackage"/> object from a given pointer to a COM object.
        /// </remarks>
        /// <param name="thisPtr">A pointer to an ABI object.</param>
        /// <returns>A <see cref="CatalogPackage"/> instance representing the input pointer value.</returns>
        public static Microsoft.Management.Deployment.CatalogPackage FromAbi(global::System.IntPtr thisPtr)
        {
            // A zero pointer maps to null instead of a wrapper.
            if (thisPtr == global::System.IntPtr.Zero)
            {
                return null;
            }
            // Non-zero pointers go to the interop marshaller, which supplies the wrapper for that
            // native object.
            return global::WinRT.MarshalInspectable<Microsoft.Management.Deployment.CatalogPackage>.FromAbi(thisPtr);
        }

        internal CatalogPackage(global::WinRT.IObjectReference objRef)
        {
            // Queries the supplied reference for ICatalogPackage and keeps that interface as
            // _inner; ICatalogPackage2 is not requested here but later, on demand.
            _inner = objRef.As(global::ABI.Microsoft.Management.Deployment.ICatalogPackageMethods.IID);
        }

        /// <summary>
        /// Gets a value indicating whether two <see cref="CatalogPackage"/> instances are equal.
        /// </summary>
        /// <param name="x">A given <see cref="CatalogPackage"/> instance to compare.</param>
        /// <param name="y">The other <see cref="CatalogPackage"/> instance to compare.</param>
        /// <returns>Whether or not <paramref name="x"/> and <paramref name="y"/> are equal.</returns>
        public static bool operator ==(Microsoft.Management.Deployment.CatalogPackage x, Microsoft.Management.Deployment.CatalogPackage y) => (x is null ? global::System.IntPtr.Zero : x.ThisPtr) == (y is null ? global::System.IntPtr.Zero : y.ThisPtr);

        /// <summary>
        /// Gets a value indicating whether two <see cref="CatalogPackage"/> instances are not equal.
        /// </summary>
        /// <param name="x">A given <see cref="CatalogPackage"/> instance to compare.</param>
        /// <param name="y">The other <see cref="CatalogPackage"/> instance to compare.</param>
        /// <returns>Whether or not <paramref name="x"/> and <paramref name="y"/> are not equal.</returns>
        public static bool operator !=(Microsoft.Management.Deployment.CatalogPackage x, Microsoft.Management.Deployment.CatalogPackage y) => !(x == y);

        /// <inheritdoc/>
        public bool Equals(global::Microsoft.Management.Deployment.CatalogPackage other) => this == other;

        /// <inheritdoc/>
        public override bool Equals(object obj) => obj is Microsoft.Management.Deployment.CatalogPackage other && this == other;

        /// <inheritdoc/>
        public override int GetHashCode() => ThisPtr.GetHashCode();

        /// <summary>
        /// Returns true for every instance, reporting that a native object stands behind the
        /// wrapper.
        /// </summary>
        bool global::WinRT.IWinRTObject.HasUnwrappableNativeObject => true;

        /// <summary>
        /// The same _inner used by the properties; GetInterface and the lazy ICatalogPackage2 query
        /// both go through it.
        /// </summary>
        WinRT.IObjectReference global::WinRT.IWinRTObject.NativeObject => _inner;

        private global::System.Collections.Concurrent.ConcurrentDictionary<global::System.RuntimeTypeHandle, global::WinRT.IObjectReference> MakeQueryInterfaceCache()
        {
            // Publishes a new dictionary only while the field is null, so concurrent first callers
            // all end up with the same instance.
            global::System.Threading.Interlocked.CompareExchange(ref _queryInterfaceCache, new global::System.Collections.Concurrent.ConcurrentDictionary<global::System.RuntimeTypeHandle, global::WinRT.IObjectReference>(), null);
            return _queryInterfaceCache;
        }
        /// <summary>
        /// Created on first access, then returned directly with no locking.
        /// </summary>
        global::System.Collections.Concurrent.ConcurrentDictionary<global::System.RuntimeTypeHandle, global::WinRT.IObjectReference> global::WinRT.IWinRTObject.QueryInterfaceCache => _queryInterfaceCache ?? MakeQueryInterfaceCache();
        private global::System.Collections.Concurrent.ConcurrentDictionary<global::System.RuntimeTypeHandle, object> MakeAdditionalTypeData()
        {
            // Same race-safe lazy creation, here for the runtime's per-type data.
            global::System.Threading.Interlocked.CompareExchange(ref _additionalTypeData, new global::System.Collections.Concurrent.ConcurrentDictionary<global::System.RuntimeTypeHandle, object>(), null);
            return _additionalTypeData;
        }
        global::System.Collections.Concurrent.ConcurrentDictionary<global::System.RuntimeTypeHandle, object> global::WinRT.IWinRTObject.AdditionalTypeData => _additionalTypeData ?? MakeAdditionalTypeData();

        /// <summary>
        /// Gets the PackageVersionInfo.
        /// </summary>
        /// <param name="versionKey">VersionKey.</param>
        /// <returns>PackageVersionInfo.</returns>
        public Microsoft.Management.Deployment.PackageVersionInfo GetPackageVersionInfo(Microsoft.Management.Deployment.PackageVersionId versionKey)
        {
            // Passes the version key to the native ICatalogPackage method and returns its result
            // unchanged; nothing is cached, so repeated calls with the same key query the native
            // object again.
            return global::ABI.Microsoft.Management.Deployment.ICatalogPackageMethods.GetPackageVersionInfo(_objRef_global__Microsoft_Management_Deployment_ICatalogPackage, versionKey);
        }
        /// <summary>
        /// Gets the CheckInstalledStatus.
        /// </summary>
        /// <param name="checkTypes">CheckTypes.</param>
        /// <returns><see cref="global::Windows.Foundation.IAsyncOperation{CheckInstalledStatusResult}"/>.</returns>
        public global::Windows.Foundation.IAsyncOperation<Microsoft.Management.Deployment.CheckInstalledStatusResult> CheckInstalledStatusAsync(Microsoft.Management.Deployment.InstalledStatusType checkTypes)
        {
            // The first call to any CheckInstalledStatus overload triggers the ICatalogPackage2
            // query; this overload hands back the native async operation without waiting on it.
            return global::ABI.Microsoft.Management.Deployment.ICatalogPackage2Methods.CheckInstalledStatusAsync(_objRef_global__Microsoft_Management_Deployment_ICatalogPackage2, checkTypes);
        }
        /// <summary>
        /// Gets the CheckInstalledStatus.
        /// </summary>
        /// <param name="checkTypes">CheckTypes.</param>
        /// <returns>CheckInstalledStatusResult.</returns>
        public Microsoft.Management.Deployment.CheckInstalledStatusResult CheckInstalledStatus(Microsoft.Management.Deployment.InstalledStatusType checkTypes)
        {
            // Synchronous counterpart of the overload above: it uses the same interface and the
            // same checkTypes argument but returns the result directly instead of an async
            // operation.
            return global::ABI.Microsoft.Management.Deployment.ICatalogPackage2Methods.CheckInstalledStatus(_objRef_global__Microsoft_Management_Deployment_ICatalogPackage2, checkTypes);
        }
        /// <summary>
        /// Gets the CheckInstalledStatus.
        /// </summary>
        /// <returns><see cref="global::Windows.Foundation.IAsyncOperation{CheckInstalledStatusResult}"/>.</returns>
        public global::Windows.Foundation.IAsyncOperation<Microsoft.Management.Deployment.CheckInstalledStatusResult> CheckInstalledStatusAsync()
        {
            // Parameterless async form; because no InstalledStatusType is passed, which checks run
            // is left to the native method.
            return global::ABI.Microsoft.Management.Deployment.ICatalogPackage2Methods.CheckInstalledStatusAsync(_objRef_global__Microsoft_Management_Deployment_ICatalogPackage2);
        }
        /// <summary>
        /// Gets the CheckInstalledStatus.
        /// </summary>
        /// <returns>CheckInstalledStatusResult.</returns>
        public Microsoft.Management.Deployment.CheckInstalledStatusResult CheckInstalledStatus()
        {
            // Parameterless synchronous form, also routed through the lazily fetched
            // ICatalogPackage2 reference.
            return global::ABI.Microsoft.Management.Deployment.ICatalogPackage2Methods.CheckInstalledStatus(_objRef_global__Microsoft_Management_Deployment_ICatalogPackage2);
        }
        /// <summary>
        /// Gets the AvailableVersions.
        /// </summary>
        public global::System.Collections.Generic.IReadOnlyList<Microsoft.Management.Deployment.PackageVersionId> AvailableVersions => global::ABI.Microsoft.Management.Deployment.ICatalogPackageMethods.get_AvailableVersions(_objRef_global__Microsoft_Management_Deployment_ICatalogPackage);
        /// <summary>
        /// Gets the DefaultInstallVersion.
        /// </summary>
        public Microsoft.Management.Deployment.PackageVersionInfo DefaultInstallVersion => global::ABI.Microsoft.Management.Deployment.ICatalogPackageMethods.get_DefaultInstallVersion(_objRef_global__Microsoft_Management_Deployment_ICatalogPackage);
        /// <summary>
        /// Gets the Id.
        /// </summary>
        public string Id => global::ABI.Microsoft.Management.Deployment.ICatalogPackageMethods.get_Id(_objRef_global__Microsoft_Management_Deployment_ICatalogPackage);
        /// <summary>
        /// Gets the InstalledVersion.
        /// </summary>
        public Microsoft.Management.Deployment.PackageVersionInfo InstalledVersion => global::ABI.Microsoft.Management.Deployment.ICatalogPackageMethods.get_InstalledVersion(_objRef_global__Microsoft_Management_Deployment_ICatalogPackage);
        /// <summary>
        /// Gets a value indicating whether has an update or not.
        /// </summary>
        public bool IsUpdateAvailable => global::ABI.Microsoft.Management.Deployment.ICatalogPackageMethods.get_IsUpdateAvailable(_objRef_global__Microsoft_Management_Deployment_ICatalogPackage);
        /// <summary>
        /// Gets the Name.
        /// </summary>
        public string Name => global::ABI.Microsoft.Management.Deployment.ICatalogPackageMethods.get_Name(_objRef_global__Microsoft_Management_Deployment_ICatalogPackage);
        /// <summary>
        /// Returns false for every IID, so only the IInspectable test in GetInterface can turn a
        /// request away early.
        /// </summary>
        private bool IsOverridableInterface(global::System.Guid iid)
        {
            return false;
        }

        global::System.Runtime.InteropServices.CustomQueryInterfaceResult global::System.Runtime.InteropServices.ICustomQueryInterface.GetInterface(ref global::System.Guid iid, out nint ppv)
        {
            ppv = default(global::System.IntPtr);
            // IInspectable requests are left to the default runtime handling, with ppv already set
            // to zero.
            if (IsOverridableInterface(iid) || global::WinRT.Interop.IID.IID_IInspectable == iid)
            {
                return global::System.Runtime.InteropServices.CustomQueryInterfaceResult.NotHandled;
            }
            // Any other IID is queried on the native object; a non-negative HRESULT means success,
            // and ppv then holds the interface pointer.
            if (((global::WinRT.IWinRTObject)this).NativeObject.TryAs(iid, out ppv) >= 0)
            {
                return global::System.Runtime.InteropServices.CustomQueryInterfaceResult.Handled;
            }
            // A failed query leaves the request to the runtime's usual lookup.
            return global::System.Runtime.InteropServices.CustomQueryInterfaceResult.NotHandled;
        }
    }
}
