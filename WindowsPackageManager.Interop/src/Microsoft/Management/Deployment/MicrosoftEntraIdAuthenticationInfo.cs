/*
 * Projects the server's MicrosoftEntraIdAuthenticationInfo as a managed class that only holds the
 * native object. The empty interface supplies the id the constructor queries for, and the factory
 * attribute lets WinRT.Runtime build the class when the AuthenticationInfo getter returns one.
 * Unlike the result and version-id classes, it names no ABI helper type.
 */
namespace Microsoft.Management.Deployment
{
    /// <summary>
    /// The default interface of <see cref="MicrosoftEntraIdAuthenticationInfo"/>.
    /// </summary>
    [global::WinRT.WindowsRuntimeTypeAttribute("Microsoft.Management.Deployment")]
    [global::System.Runtime.InteropServices.Guid("516F86E9-BDAE-5F81-8584-17CADC7B13CF")]
    internal interface IMicrosoftEntraIdAuthenticationInfo
    {
    }

    /// <summary>
    /// MicrosoftEntraIdAuthenticationInfo, handed out by the server; it only wraps the native object.
    /// </summary>
    [global::WinRT.WindowsRuntimeTypeAttribute("Microsoft.Management.Deployment")]
    [global::ABI.Microsoft.Management.Deployment.MicrosoftEntraIdAuthenticationInfoRcwFactory()]
    [global::WinRT.ProjectedRuntimeClassAttribute(typeof(IMicrosoftEntraIdAuthenticationInfo))]
    [global::Windows.Foundation.Metadata.ContractVersionAttribute(typeof(global::Microsoft.Management.Deployment.WindowsPackageManagerContract), 655360u)]
    public sealed class MicrosoftEntraIdAuthenticationInfo : global::WinRT.IWinRTObject
    {
        /// <summary>
        /// The object's only state: a reference to its default interface, set once.
        /// </summary>
        private readonly global::WinRT.IObjectReference _inner;

        internal MicrosoftEntraIdAuthenticationInfo(global::WinRT.IObjectReference objRef)
        {
            // Queries for the default interface, so _inner does not depend on which interface the
            // incoming reference points at.
            _inner = objRef.As(typeof(IMicrosoftEntraIdAuthenticationInfo).GUID);
        }

        /// <summary>
        /// Lets WinRT.Runtime pass the native object back out instead of wrapping this class again.
        /// </summary>
        bool global::WinRT.IWinRTObject.HasUnwrappableNativeObject => true;

        global::WinRT.IObjectReference global::WinRT.IWinRTObject.NativeObject => _inner;

        /// <summary>
        /// A separate interface cache for each instance, created with it.
        /// </summary>
        global::System.Collections.Concurrent.ConcurrentDictionary<global::System.RuntimeTypeHandle, global::WinRT.IObjectReference> global::WinRT.IWinRTObject.QueryInterfaceCache { get; } = new();

        global::System.Collections.Concurrent.ConcurrentDictionary<global::System.RuntimeTypeHandle, object> global::WinRT.IWinRTObject.AdditionalTypeData { get; } = new();
    }
}

namespace ABI.Microsoft.Management.Deployment
{
    internal sealed class MicrosoftEntraIdAuthenticationInfoRcwFactoryAttribute : global::WinRT.WinRTImplementationTypeRcwFactoryAttribute
    {
        /// <summary>
        /// Wraps the inspectable's reference when marshaling returns a new native object of this
        /// class.
        /// </summary>
        public override object CreateInstance(global::WinRT.IInspectable inspectable) => new global::Microsoft.Management.Deployment.MicrosoftEntraIdAuthenticationInfo(inspectable.ObjRef);
    }
}
