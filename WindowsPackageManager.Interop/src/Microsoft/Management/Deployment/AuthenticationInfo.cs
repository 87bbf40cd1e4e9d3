namespace Microsoft.Management.Deployment
{
    /// <summary>
    /// AuthenticationInfo.
    /// </summary>
    [global::WinRT.WindowsRuntimeTypeAttribute("Microsoft.Management.Deployment")]
    [global::WinRT.WindowsRuntimeHelperTypeAttribute(typeof(global::ABI.Microsoft.Management.Deployment.AuthenticationInfo))]
    [global::ABI.Microsoft.Management.Deployment.AuthenticationInfoRcwFactory()]
    [global::WinRT.ProjectedRuntimeClassAttribute(typeof(IAuthenticationInfo))]
    [global::Windows.Foundation.Metadata.ContractVersionAttribute(typeof(global::Microsoft.Management.Deployment.WindowsPackageManagerContract), 655360u)]
    public sealed partial class AuthenticationInfo : global::System.Runtime.InteropServices.ICustomQueryInterface, global::WinRT.IWinRTObject, global::System.Runtime.InteropServices.IDynamicInterfaceCastable, global::System.Runtime.InteropServices.Marshalling.IUnmanagedVirtualMethodTableProvider
    {
        /// <summary>
        /// Falls back to the native object when _inner is unset, so equality and hashing always
        /// work on a native pointer.
        /// </summary>
        private global::System.IntPtr ThisPtr => ((object)_inner) != null ? _inner.ThisPtr : ((global::WinRT.IWinRTObject)this).NativeObject.ThisPtr;

        private global::WinRT.IObjectReference _objRef_global__Microsoft_Management_Deployment_IAuthenticationInfo => _inner;

        /// <summary>
        /// Creates a <see cref="AuthenticationInfo"/> instance from a given pointer.
        /// </summary>
        /// <remarks>
        /// This method creates a new <see cref="AuthenticationInfo"/> object from a given pointer to a COM object.
        /// </remarks>
        /// <param name="thisPtr">A pointer to an ABI object.</param>
        /// <returns>A <see cref="AuthenticationInfo"/> instance representing the input pointer value.</returns>
        public static Microsoft.Management.Deployment.AuthenticationInfo FromAbi(global::System.IntPtr thisPtr)
        {
            // A null native pointer maps to a null managed object rather than an empty wrapper.
            if (thisPtr == global::System.IntPtr.Zero)
            {
                return null;
            }
            return global::WinRT.MarshalInspectable<Microsoft.Management.Deployment.AuthenticationInfo>.FromAbi(thisPtr);
        }

        /// <summary>
        /// This type has no public constructor; instances only come from wrapping native objects
        /// returned by the manager.
        /// </summary>
        internal AuthenticationInfo(global::WinRT.IObjectReference objRef)
        {
            // Throws if the wrapped native object does not expose the expected interface.
            _inner = objRef.As(global::ABI.Microsoft.Management.Deployment.IAuthenticationInfoMethods.IID);
        }

        /// <summary>
        /// Gets a value indicating whether two <see cref="AuthenticationInfo"/> instances are equal.
        /// </summary>
        /// <param name="x">A given <see cref="AuthenticationInfo"/> instance to compare.</param>
        /// <param name="y">The other <see cref="AuthenticationInfo"/> instance to compare.</param>
        /// <returns>Whether or not <paramref name="x"/> and <paramref name="y"/> are equal.</returns>
        public static bool operator ==(Microsoft.Management.Deployment.AuthenticationInfo x, Microsoft.Management.Deployment.AuthenticationInfo y) => (x is null ? global::System.IntPtr.Zero : x.ThisPtr) == (y is null ? global::System.IntPtr.Zero : y.ThisPtr);

        /// <summary>
        /// Gets a value indicating whether two <see cref="AuthenticationInfo"/> instances are not equal.
        /// </summary>
        /// <param name="x">A given <see cref="AuthenticationInfo"/> instance to compare.</param>
        /// <param name="y">The other <see cref="AuthenticationInfo"/> instance to compare.</param>
        /// <returns>Whether or not <paramref name="x"/> and <paramref name="y"/> are not equal.</returns>
        public static bool operator !=(Microsoft.Management.Deployment.AuthenticationInfo x, Microsoft.Management.Deployment.AuthenticationInfo y) => !(x == y);

        /// <inheritdoc/>
        public bool Equals(global::Microsoft.Management.Deployment.AuthenticationInfo other) => this == other;

        /// <inheritdoc/>
        public override bool Equals(object obj) => obj is Microsoft.Management.Deployment.AuthenticationInfo other && this == other;

        /// <inheritdoc/>
        public override int GetHashCode() => ThisPtr.GetHashCode();

        /// <summary>
        /// Tells the runtime this wrapper can always be unwrapped to its native object.
        /// </summary>
        bool global::WinRT.IWinRTObject.HasUnwrappableNativeObject => true;

        WinRT.IObjectReference global::WinRT.IWinRTObject.NativeObject => _inner;

        /// <summary>
        /// Lazily creates the cache; CompareExchange keeps the first dictionary stored, so racing
        /// threads share one instance.
        /// </summary>
        private global::System.Collections.Concurrent.ConcurrentDictionary<global::System.RuntimeTypeHandle, global::WinRT.IObjectReference> MakeQueryInterfaceCache()
        {
            global::System.Threading.Interlocked.CompareExchange(ref _queryInterfaceCache, new global::System.Collections.Concurrent.ConcurrentDictionary<global::System.RuntimeTypeHandle, global::WinRT.IObjectReference>(), null);
            return _queryInterfaceCache;
        }
        global::System.Collections.Concurrent.ConcurrentDictionary<global::System.RuntimeTypeHandle, global::WinRT.IObjectReference> global::WinRT.IWinRTObject.QueryInterfaceCache => _queryInterfaceCache ?? MakeQueryInterfaceCache();
        /// <summary>
        /// Same lazy, race-tolerant creation as the query interface cache.
        /// </summary>
        private global::System.Collections.Concurrent.ConcurrentDictionary<global::System.RuntimeTypeHandle, object> MakeAdditionalTypeData()
        {
            global::System.Threading.Interlocked.CompareExchange(ref _additionalTypeData, new global::System.Collections.Concurrent.ConcurrentDictionary<global::System.RuntimeTypeHandle, object>(), null);
            return _additionalTypeData;
        }
        global::System.Collections.Concurrent.ConcurrentDictionary<global::System.RuntimeTypeHandle, object> global::WinRT.IWinRTObject.AdditionalTypeData => _additionalTypeData ?? MakeAdditionalTypeData();

        /// <summary>
        /// Gets the AuthenticationType.
        /// </summary>
        public Microsoft.Management.Deployment.AuthenticationType AuthenticationType => global::ABI.Microsoft.Management.Deployment.IAuthenticationInfoMethods.get_AuthenticationType(_objRef_global__Microsoft_Management_Deployment_IAuthenticationInfo);
        /// <summary>
        /// Gets the MicrosoftEntraIdAuthenticationInfo.
        /// </summary>
        public Microsoft.Management.Deployment.MicrosoftEntraIdAuthenticationInfo MicrosoftEntraIdAuthenticationInfo => global::ABI.Microsoft.Management.Deployment.IAuthenticationInfoMethods.get_MicrosoftEntraIdAuthenticationInfo(_objRef_global__Microsoft_Management_Deployment_IAuthenticationInfo);
        /// <summary>
        /// No interface is overridable here, so every query goes to the native object except
        /// IInspectable.
        /// </summary>
        private bool IsOverridableInterface(global::System.Guid iid)
        {
            return false;
        }

        global::System.Runtime.InteropServices.CustomQueryInterfaceResult global::System.Runtime.InteropServices.ICustomQueryInterface.GetInterface(ref global::System.Guid iid, out nint ppv)
        {
            ppv = default(global::System.IntPtr);
            // IInspectable is left to the default runtime handling.
            if (IsOverridableInterface(iid) || global::WinRT.Interop.IID.IID_IInspectable == iid)
            {
                return global::System.Runtime.InteropServices.CustomQueryInterfaceResult.NotHandled;
            }
            // A non-negative HRESULT from TryAs means the interface exists, and ppv holds it.
            if (((global::WinRT.IWinRTObject)this).NativeObject.TryAs(iid, out ppv) >= 0)
            {
                return global::System.Runtime.InteropServices.CustomQueryInterfaceResult.Handled;
            }
            return global::System.Runtime.InteropServices.CustomQueryInterfaceResult.NotHandled;
        }
    }
}
