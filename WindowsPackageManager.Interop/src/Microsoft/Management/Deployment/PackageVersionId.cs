/*
 * Projects the server's PackageVersionId as a managed class that only holds the native object. The
 * empty interface supplies the id the constructor queries for, and the factory attribute lets
 * WinRT.Runtime wrap returned objects. The ABI helper struct gives WinRT.Runtime the marshal,
 * get-pointer, wrap and release steps it uses when the class is a generic type argument, as it is
 * for the elements of CatalogPackage's AvailableVersions list. The same id is used when a version
 * id is marshaled as the key of GetPackageVersionInfo.
 */
namespace Microsoft.Management.Deployment
{
    /// <summary>
    /// The default interface of <see cref="PackageVersionId"/>.
    /// </summary>
    [global::WinRT.WindowsRuntimeTypeAttribute("Microsoft.Management.Deployment")]
    [global::System.Runtime.InteropServices.Guid("75A4B385-EE41-5607-A6C3-EB4DCB348093")]
    internal interface IPackageVersionId
    {
    }

    /// <summary>
    /// PackageVersionId, handed out by the server; it only wraps the native object.
    /// </summary>
    [global::WinRT.WindowsRuntimeTypeAttribute("Microsoft.Management.Deployment")]
    [global::WinRT.WindowsRuntimeHelperTypeAttribute(typeof(global::ABI.Microsoft.Management.Deployment.PackageVersionId))]
    [global::ABI.Microsoft.Management.Deployment.PackageVersionIdRcwFactory()]
    [global::WinRT.ProjectedRuntimeClassAttribute(typeof(IPackageVersionId))]
    [global::Windows.Foundation.Metadata.ContractVersionAttribute(typeof(global::Microsoft.Management.Deployment.WindowsPackageManagerContract), 65536u)]
    public sealed class PackageVersionId : global::WinRT.IWinRTObject
    {
        /// <summary>
        /// The only state of the object: a reference to IPackageVersionId, fixed at construction.
        /// </summary>
        private readonly global::WinRT.IObjectReference _inner;

        internal PackageVersionId(global::WinRT.IObjectReference objRef)
        {
            // Queries for the default interface, so every later call starts from the same
            // interface.
            _inner = objRef.As(typeof(IPackageVersionId).GUID);
        }

        bool global::WinRT.IWinRTObject.HasUnwrappableNativeObject => true;

        /// <summary>
        /// The native object that is passed when this id goes back to the server, for example as a
        /// lookup key.
        /// </summary>
        global::WinRT.IObjectReference global::WinRT.IWinRTObject.NativeObject => _inner;

        /// <summary>
        /// A separate cache of queried interfaces for each instance.
        /// </summary>
        global::System.Collections.Concurrent.ConcurrentDictionary<global::System.RuntimeTypeHandle, global::WinRT.IObjectReference> global::WinRT.IWinRTObject.QueryInterfaceCache { get; } = new();

        global::System.Collections.Concurrent.ConcurrentDictionary<global::System.RuntimeTypeHandle, object> global::WinRT.IWinRTObject.AdditionalTypeData { get; } = new();
    }
}

namespace ABI.Microsoft.Management.Deployment
{
    /// <summary>
    /// Helper type of <see cref="global::Microsoft.Management.Deployment.PackageVersionId"/>: WinRT.Runtime marshals
    /// the class through it as the type argument of a generic interface.
    /// </summary>
    public struct PackageVersionId
    {
        /// <summary>
        /// Wraps a managed id as a reference to IPackageVersionId, the interface the server
        /// expects.
        /// </summary>
        public static global::WinRT.IObjectReference CreateMarshaler(global::Microsoft.Management.Deployment.PackageVersionId obj) => global::WinRT.MarshalInspectable<global::Microsoft.Management.Deployment.PackageVersionId>.CreateMarshaler<global::WinRT.Interop.IUnknownVftbl>(obj, typeof(global::Microsoft.Management.Deployment.IPackageVersionId).GUID, true);

        public static global::System.IntPtr GetAbi(global::WinRT.IObjectReference value) => global::WinRT.MarshalInspectable<global::Microsoft.Management.Deployment.PackageVersionId>.GetAbi(value);

        /// <summary>
        /// Used when list elements come back from native code; new native objects go through the
        /// RCW factory.
        /// </summary>
        public static global::Microsoft.Management.Deployment.PackageVersionId FromAbi(global::System.IntPtr thisPtr) => global::WinRT.MarshalInspectable<global::Microsoft.Management.Deployment.PackageVersionId>.FromAbi(thisPtr);

        /// <summary>
        /// Releases a pointer that native code handed out; disposing as object is enough for a
        /// release.
        /// </summary>
        public static void DisposeAbi(global::System.IntPtr abi) => global::WinRT.MarshalInspectable<object>.DisposeAbi(abi);
    }

    internal sealed class PackageVersionIdRcwFactoryAttribute : global::WinRT.WinRTImplementationTypeRcwFactoryAttribute
    {
        /// <summary>
        /// Wraps the inspectable's reference as a PackageVersionId.
        /// </summary>
        public override object CreateInstance(global::WinRT.IInspectable inspectable) => new global::Microsoft.Management.Deployment.PackageVersionId(inspectable.ObjRef);
    }
}
