/*
 * Projects the server's CheckInstalledStatusResult as a managed class that only holds the native
 * object. The empty interface supplies the id the constructor queries for, and the factory
 * attribute lets WinRT.Runtime build the class around a returned object. The ABI helper struct
 * gives WinRT.Runtime the marshal, get-pointer, wrap and release steps it uses when the class
 * appears as a generic type argument, as in IAsyncOperation of this result.
 */
namespace Microsoft.Management.Deployment
{
    /// <summary>
    /// The default interface of <see cref="CheckInstalledStatusResult"/>.
    /// </summary>
    [global::WinRT.WindowsRuntimeTypeAttribute("Microsoft.Management.Deployment")]
    [global::System.Runtime.InteropServices.Guid("0D7F2E40-647A-5996-AC36-A0786751DD4F")]
    internal interface ICheckInstalledStatusResult
    {
    }

    /// <summary>
    /// CheckInstalledStatusResult, handed out by the server; it only wraps the native object.
    /// </summary>
    [global::WinRT.WindowsRuntimeTypeAttribute("Microsoft.Management.Deployment")]
    [global::WinRT.WindowsRuntimeHelperTypeAttribute(typeof(global::ABI.Microsoft.Management.Deployment.CheckInstalledStatusResult))]
    [global::ABI.Microsoft.Management.Deployment.CheckInstalledStatusResultRcwFactory()]
    [global::WinRT.ProjectedRuntimeClassAttribute(typeof(ICheckInstalledStatusResult))]
    [global::Windows.Foundation.Metadata.ContractVersionAttribute(typeof(global::Microsoft.Management.Deployment.WindowsPackageManagerContract), 327680u)]
    public sealed class CheckInstalledStatusResult : global::WinRT.IWinRTObject
    {
        /// <summary>
        /// The only state the class has: a reference to the default interface, fixed at
        /// construction.
        /// </summary>
        private readonly global::WinRT.IObjectReference _inner;

        internal CheckInstalledStatusResult(global::WinRT.IObjectReference objRef)
        {
            // Queries the incoming reference for the default interface, so _inner points at
            // ICheckInstalledStatusResult whatever interface the caller passed.
            _inner = objRef.As(typeof(ICheckInstalledStatusResult).GUID);
        }

        /// <summary>
        /// True, so WinRT.Runtime may hand the native object back out instead of wrapping this
        /// class again.
        /// </summary>
        bool global::WinRT.IWinRTObject.HasUnwrappableNativeObject => true;

        /// <summary>
        /// The native object WinRT.Runtime uses when it passes this class back to native code.
        /// </summary>
        global::WinRT.IObjectReference global::WinRT.IWinRTObject.NativeObject => _inner;

        /// <summary>
        /// Created with the object, so each instance starts with its own empty cache of queried
        /// interfaces.
        /// </summary>
        global::System.Collections.Concurrent.ConcurrentDictionary<global::System.RuntimeTypeHandle, global::WinRT.IObjectReference> global::WinRT.IWinRTObject.QueryInterfaceCache { get; } = new();

        global::System.Collections.Concurrent.ConcurrentDictionary<global::System.RuntimeTypeHandle, object> global::WinRT.IWinRTObject.AdditionalTypeData { get; } = new();
    }
}

namespace ABI.Microsoft.Management.Deployment
{
    /// <summary>
    /// Helper type of <see cref="global::Microsoft.Management.Deployment.CheckInstalledStatusResult"/>: WinRT.Runtime marshals
    /// the class through it as the type argument of a generic interface.
    /// </summary>
    public struct CheckInstalledStatusResult
    {
        /// <summary>
        /// Wraps a managed result as a reference to its default interface, for passing to native
        /// code.
        /// </summary>
        public static global::WinRT.IObjectReference CreateMarshaler(global::Microsoft.Management.Deployment.CheckInstalledStatusResult obj) => global::WinRT.MarshalInspectable<global::Microsoft.Management.Deployment.CheckInstalledStatusResult>.CreateMarshaler<global::WinRT.Interop.IUnknownVftbl>(obj, typeof(global::Microsoft.Management.Deployment.ICheckInstalledStatusResult).GUID, true);

        public static global::System.IntPtr GetAbi(global::WinRT.IObjectReference value) => global::WinRT.MarshalInspectable<global::Microsoft.Management.Deployment.CheckInstalledStatusResult>.GetAbi(value);

        /// <summary>
        /// Turns a native pointer into the projected class, going through the RCW factory for a new
        /// object.
        /// </summary>
        public static global::Microsoft.Management.Deployment.CheckInstalledStatusResult FromAbi(global::System.IntPtr thisPtr) => global::WinRT.MarshalInspectable<global::Microsoft.Management.Deployment.CheckInstalledStatusResult>.FromAbi(thisPtr);

        /// <summary>
        /// Releases a pointer that native code handed out; only the pointer matters, so it is
        /// disposed as object.
        /// </summary>
        public static void DisposeAbi(global::System.IntPtr abi) => global::WinRT.MarshalInspectable<object>.DisposeAbi(abi);
    }

    internal sealed class CheckInstalledStatusResultRcwFactoryAttribute : global::WinRT.WinRTImplementationTypeRcwFactoryAttribute
    {
        /// <summary>
        /// Runs when WinRT.Runtime needs a new wrapper for a native result.
        /// </summary>
        public override object CreateInstance(global::WinRT.IInspectable inspectable) => new global::Microsoft.Management.Deployment.CheckInstalledStatusResult(inspectable.ObjRef);
    }
}
