/*
 * Projects the server's PackageVersionInfo as a managed class that only holds the native object.
 * The empty interface supplies the id the constructor queries for, and the factory attribute lets
 * WinRT.Runtime wrap the objects that CatalogPackage's version getters and GetPackageVersionInfo
 * return. It names no ABI helper type, since here it is only returned as a runtime class value.
 */
namespace Microsoft.Management.Deployment
{
    /// <summary>
    /// The default interface of <see cref="PackageVersionInfo"/>.
    /// </summary>
    [global::WinRT.WindowsRuntimeTypeAttribute("Microsoft.Management.Deployment")]
    [global::System.Runtime.InteropServices.Guid("13202AE0-8F11-58DD-A91C-917DF75C6DC0")]
    internal interface IPackageVersionInfo
    {
    }

    /// <summary>
    /// PackageVersionInfo, handed out by the server; it only wraps the native object.
    /// </summary>
    [global::WinRT.WindowsRuntimeTypeAttribute("Microsoft.Management.Deployment")]
    [global::ABI.Microsoft.Management.Deployment.PackageVersionInfoRcwFactory()]
    [global::WinRT.ProjectedRuntimeClassAttribute(typeof(IPackageVersionInfo))]
    [global::Windows.Foundation.Metadata.ContractVersionAttribute(typeof(global::Microsoft.Management.Deployment.WindowsPackageManagerContract), 65536u)]
    public sealed class PackageVersionInfo : global::WinRT.IWinRTObject
    {
        /// <summary>
        /// The only state of the object: a reference to the default interface.
        /// </summary>
        private readonly global::WinRT.IObjectReference _inner;

        internal PackageVersionInfo(global::WinRT.IObjectReference objRef)
        {
            // Queries for IPackageVersionInfo, so _inner holds that interface whatever the
            // incoming reference pointed at.
            _inner = objRef.As(typeof(IPackageVersionInfo).GUID);
        }

        /// <summary>
        /// Lets WinRT.Runtime return the native object itself rather than wrap this class.
        /// </summary>
        bool global::WinRT.IWinRTObject.HasUnwrappableNativeObject => true;

        global::WinRT.IObjectReference global::WinRT.IWinRTObject.NativeObject => _inner;

        /// <summary>
        /// Each instance starts with an empty interface cache of its own.
        /// </summary>
        global::System.Collections.Concurrent.ConcurrentDictionary<global::System.RuntimeTypeHandle, global::WinRT.IObjectReference> global::WinRT.IWinRTObject.QueryInterfaceCache { get; } = new();

        global::System.Collections.Concurrent.ConcurrentDictionary<global::System.RuntimeTypeHandle, object> global::WinRT.IWinRTObject.AdditionalTypeData { get; } = new();
    }
}

namespace ABI.Microsoft.Management.Deployment
{
    internal sealed class PackageVersionInfoRcwFactoryAttribute : global::WinRT.WinRTImplementationTypeRcwFactoryAttribute
    {
        /// <summary>
        /// Builds the wrapper that the version getters' marshaling returns.
        /// </summary>
        public override object CreateInstance(global::WinRT.IInspectable inspectable) => new global::Microsoft.Management.Deployment.PackageVersionInfo(inspectable.ObjRef);
    }
}
