/*
 * Wraps a native Windows Runtime object that holds two settings, an account string and an
 * AuthenticationMode, and exposes them as managed properties whose getters and setters call
 * straight through to the native interface. A new instance activates the native object through a
 * per-class activation factory. FromAbi and the internal constructor instead wrap a native
 * reference that already exists. Identity rests on the wrapped native pointer: equality,
 * inequality and hashing all compare it, so two wrappers over the same native object count as
 * equal. The interop runtime uses the two lazily built dictionaries and the custom interface query
 * to cast and marshal the wrapper.
 */
namespace Microsoft.Management.Deployment
{
    /// <summary>
    /// AuthenticationArguments.
    /// </summary>
    [global::WinRT.WindowsRuntimeTypeAttribute("Microsoft.Management.Deployment")]
    [global::WinRT.WindowsRuntimeHelperTypeAttribute(typeof(global::ABI.Microsoft.Management.Deployment.AuthenticationArguments))]
    [global::ABI.Microsoft.Management.Deployment.AuthenticationArgumentsRcwFactory()]
    [global::WinRT.ProjectedRuntimeClassAttribute(typeof(IAuthenticationArguments))]
    [global::Windows.Foundation.Metadata.ContractVersionAttribute(typeof(global::Microsoft.Management.Deployment.WindowsPackageManagerContract), 655360u)]
    public sealed partial class AuthenticationArguments : global::System.Runtime.InteropServices.ICustomQueryInterface, global::WinRT.IWinRTObject, global::System.Runtime.InteropServices.IDynamicInterfaceCastable, global::System.Runtime.InteropServices.Marshalling.IUnmanagedVirtualMethodTableProvider
    {
        /// <summary>
        /// Native interface pointer that serves as this object's identity for the equality
        /// operators and GetHashCode.
        /// </summary>
        private global::System.IntPtr ThisPtr => ((object)_inner) != null ? _inner.ThisPtr : ((global::WinRT.IWinRTObject)this).NativeObject.ThisPtr;

        /// <summary>
        /// Every property call goes through this reference, which is the interface the constructors
        /// store in _inner.
        /// </summary>
        private global::WinRT.IObjectReference _objRef_global__Microsoft_Management_Deployment_IAuthenticationArguments => _inner;

        /// <summary>
        /// Activation factory for the runtime class, cached in a static field shared by all
        /// instances.
        /// </summary>
        private static global::WinRT.IObjectReference _objRef_global__Microsoft_Management_Deployment_AuthenticationArguments
        {
            get
            {
                global::WinRT.IObjectReference objRef = ___objRef_global__Microsoft_Management_Deployment_AuthenticationArguments;
                // A cached factory is reused only when it belongs to the calling context; one
                // obtained in another context is not returned here.
                if (objRef != null && objRef.IsInCurrentContext)
                {
                    return objRef;
                }
                // Otherwise the factory is looked up by runtime class name and replaces the cached
                // value, so the cache holds whichever context fetched it last.
                return ___objRef_global__Microsoft_Management_Deployment_AuthenticationArguments = global::WinRT.ActivationFactory.Get("Microsoft.Management.Deployment.AuthenticationArguments");
            }
        }

        /// <summary>
        /// Creates a new instance of the <see cref="AuthenticationArguments"/> class.
        /// </summary>
        public AuthenticationArguments()
        {
            // Creates the native object and asks for the IAuthenticationArguments interface, which
            // becomes the wrapped reference that all properties use.
            _inner = global::ABI.WinRT.Interop.IActivationFactoryMethods.ActivateInstanceUnsafe(_objRef_global__Microsoft_Management_Deployment_AuthenticationArguments, global::ABI.Microsoft.Management.Deployment.IAuthenticationArgumentsMethods.IID);
            // Must follow the assignment above, because ThisPtr reads _inner; this ties the
            // managed wrapper to its native pointer so the interop layer can map that pointer back
            // to this object.
            global::WinRT.ComWrappersSupport.RegisterObjectForInterface((object)this, ThisPtr);
            global::WinRT.ComWrappersHelper.Init(_inner, false);
        }

        /// <summary>
        /// Creates a <see cref="AuthenticationArguments"/> instance from a given pointer.
        /// </summary>
        /// <remarks>
        /// This method creates a new <see cref="AuthenticationArguments"/> object from a given pointer to a COM object.
        /// </remarks>
        /// <param name="thisPtr">A pointer to an ABI object.</param>
        /// <returns>A <see cref="AuthenticationArguments"/> instance representing the input pointer value.</returns>
        public static Microsoft.Management.Deployment.AuthenticationArguments FromAbi(global::System.IntPtr thisPtr)
        {
            // A zero pointer yields null rather than a wrapper.
            if (thisPtr == global::System.IntPtr.Zero)
            {
                return null;
            }
            // Non-zero pointers are handed to the interop marshaller, which supplies the wrapper
            // for that native object.
            return global::WinRT.MarshalInspectable<Microsoft.Management.Deployment.AuthenticationArguments>.FromAbi(thisPtr);
        }

        internal AuthenticationArguments(global::WinRT.IObjectReference objRef)
        {
            // Used when a native reference already exists: it is queried for
            // IAuthenticationArguments, and that interface reference is kept rather than objRef
            // itself.
            _inner = objRef.As(global::ABI.Microsoft.Management.Deployment.IAuthenticationArgumentsMethods.IID);
        }

        /// <summary>
        /// Gets a value indicating whether two <see cref="AuthenticationArguments"/> instances are equal.
        /// </summary>
        /// <param name="x">A given <see cref="AuthenticationArguments"/> instance to compare.</param>
        /// <param name="y">The other <see cref="AuthenticationArguments"/> instance to compare.</param>
        /// <returns>Whether or not <paramref name="x"/> and <paramref name="y"/> are equal.</returns>
        public static bool operator ==(Microsoft.Management.Deployment.AuthenticationArguments x, Microsoft.Management.Deployment.AuthenticationArguments y) => (x is null ? global::System.IntPtr.Zero : x.ThisPtr) == (y is null ? global::System.IntPtr.Zero : y.ThisPtr);

        /// <summary>
        /// Gets a value indicating whether two <see cref="AuthenticationArguments"/> instances are not equal.
        /// </summary>
        /// <param name="x">A given <see cref="AuthenticationArguments"/> instance to compare.</param>
        /// <param name="y">The other <see cref="AuthenticationArguments"/> instance to compare.</param>
        /// <returns>Whether or not <paramref name="x"/> and <paramref name="y"/> are not equal.</returns>
        public static bool operator !=(Microsoft.Management.Deployment.AuthenticationArguments x, Microsoft.Management.Deployment.AuthenticationArguments y) => !(x == y);

        /// <inheritdoc/>
        public bool Equals(global::Microsoft.Management.Deployment.AuthenticationArguments other) => this == other;

        /// <inheritdoc/>
        public override bool Equals(object obj) => obj is Microsoft.Management.Deployment.AuthenticationArguments other && this == other;

        /// <inheritdoc/>
        public override int GetHashCode() => ThisPtr.GetHashCode();

        /// <summary>
        /// Returns true for every instance, reporting that a native object stands behind the
        /// wrapper.
        /// </summary>
        bool global::WinRT.IWinRTObject.HasUnwrappableNativeObject => true;

        /// <summary>
        /// The same _inner reference the properties use; GetInterface below queries through it.
        /// </summary>
        WinRT.IObjectReference global::WinRT.IWinRTObject.NativeObject => _inner;

        private global::System.Collections.Concurrent.ConcurrentDictionary<global::System.RuntimeTypeHandle, global::WinRT.IObjectReference> MakeQueryInterfaceCache()
        {
            // CompareExchange stores the new dictionary only while the field is still null, so if
            // two threads race, one dictionary wins, the other is discarded, and both callers
            // return the winner.
            global::System.Threading.Interlocked.CompareExchange(ref _queryInterfaceCache, new global::System.Collections.Concurrent.ConcurrentDictionary<global::System.RuntimeTypeHandle, global::WinRT.IObjectReference>(), null);
            return _queryInterfaceCache;
        }
        /// <summary>
        /// Built on first access; afterwards the existing dictionary is returned without any
        /// locking.
        /// </summary>
        global::System.Collections.Concurrent.ConcurrentDictionary<global::System.RuntimeTypeHandle, global::WinRT.IObjectReference> global::WinRT.IWinRTObject.QueryInterfaceCache => _queryInterfaceCache ?? MakeQueryInterfaceCache();
        private global::System.Collections.Concurrent.ConcurrentDictionary<global::System.RuntimeTypeHandle, object> MakeAdditionalTypeData()
        {
            // Same race-safe lazy creation as the query-interface cache, here for the runtime's
            // per-type data.
            global::System.Threading.Interlocked.CompareExchange(ref _additionalTypeData, new global::System.Collections.Concurrent.ConcurrentDictionary<global::System.RuntimeTypeHandle, object>(), null);
            return _additionalTypeData;
        }
        global::System.Collections.Concurrent.ConcurrentDictionary<global::System.RuntimeTypeHandle, object> global::WinRT.IWinRTObject.AdditionalTypeData => _additionalTypeData ?? MakeAdditionalTypeData();

        /// <summary>
        /// Gets or sets the authentication account.
        /// </summary>
        public string AuthenticationAccount
        {
            // No managed copy is kept: each read fetches the account string from the native
            // object, so it reflects any change made there.
            get => global::ABI.Microsoft.Management.Deployment.IAuthenticationArgumentsMethods.get_AuthenticationAccount(_objRef_global__Microsoft_Management_Deployment_IAuthenticationArguments);
            set => global::ABI.Microsoft.Management.Deployment.IAuthenticationArgumentsMethods.set_AuthenticationAccount(_objRef_global__Microsoft_Management_Deployment_IAuthenticationArguments, value);
        }

        /// <summary>
        /// Gets or sets the authentication mode.
        /// </summary>
        public Microsoft.Management.Deployment.AuthenticationMode AuthenticationMode
        {
            // Like the account, the mode is read from and written to the native object on every
            // access.
            get => global::ABI.Microsoft.Management.Deployment.IAuthenticationArgumentsMethods.get_AuthenticationMode(_objRef_global__Microsoft_Management_Deployment_IAuthenticationArguments);
            set => global::ABI.Microsoft.Management.Deployment.IAuthenticationArgumentsMethods.set_AuthenticationMode(_objRef_global__Microsoft_Management_Deployment_IAuthenticationArguments, value);
        }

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
            // Requests for IInspectable are left to the default runtime handling, and ppv has
            // already been set to zero for that path.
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
            // A failed query reports NotHandled, leaving the runtime to continue its usual lookup.
            return global::System.Runtime.InteropServices.CustomQueryInterfaceResult.NotHandled;
        }
    }
}
