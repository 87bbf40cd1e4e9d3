namespace WindowsPackageManager.Interop
{
    using System;
    using System.Runtime.InteropServices;
    using Windows.Management.Deployment;
    using WinRT;

    /// <summary>
    /// A WindowsPackageManagerFactory that supports elevated contexts.
    /// </summary>
    public class WindowsPackageManagerElevatedFactory : WindowsPackageManagerFactory
    {
        /// <summary>
        /// Initializes a new instance of the WindowsPackageManagerElevatedFactory class.
        /// </summary>
        public WindowsPackageManagerElevatedFactory()
            : base(ClsidContext.Prod, false)
        {
        }

        /// <summary>
        /// Creates an instance of the given interface for a given class id for elevated scenarios.
        ///
        /// Note that this differs from the base class implementation Because the elevated process is
        /// not the COM server that implements out of proc COM object.  The callers process directly
        /// instantiates the class.
        /// </summary>
        /// <typeparam name="T">The type of the object to be returned.</typeparam>
        /// <param name="clsid">The class id of the object to create an instance of.</param>
        /// <param name="iid">The interface ID of the object to create.</param>
        /// <returns>The interface object instance to be returned.</returns>
        protected override T CreateInstance<T>(Guid clsid, Guid iid)
        {
            // Raw pointers are needed because the activation export hands back an untyped
            // interface pointer through an out parameter.
            unsafe
            {
                // Starts as null so the finally block can tell whether activation produced a
                // reference that must be released.
                void* instancePointer = null;
                try
                {
                    // A failing HRESULT becomes a managed exception here, and the finally block
                    // still releases any pointer that was set.
                    Marshal.ThrowExceptionForHR(WinGetServerManualActivation_CreateInstance(in clsid, in iid, 0, out instancePointer));
                    // FromAbi takes its own reference to the native object, so the one returned by
                    // activation is still ours to release.
                    return MarshalInterface<T>.FromAbi((IntPtr)instancePointer);
                }
                finally
                {
                    // On failure the out pointer may stay null, and releasing null would fault.
                    if (instancePointer != null)
                    {
                        // Drops the activation reference in every case; without it each created
                        // object would leak one native reference.
                        Marshal.Release((IntPtr)instancePointer);
                    }
                }
            }
        }

        /// <summary>
        /// The activation export is resolved from this native library at first call; if it cannot
        /// be loaded, the first CreateInstance throws.
        /// </summary>
        [DllImport("winrtact.dll", ExactSpelling = false, PreserveSig = true)]
        private static extern unsafe int WinGetServerManualActivation_CreateInstance(in Guid clsid, in Guid iid, uint flags, out void* instance);
    }
}
