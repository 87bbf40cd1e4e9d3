namespace WindowsPackageManager.Interop
{
    using System;
    using System.Collections.Generic;
    using Microsoft.Management.Deployment;

    /// <summary>
    /// Which registration of the package manager's server the class ids belong to.
    /// </summary>
    public enum ClsidContext
    {
        /// <summary>
        /// The production out-of-process server.
        /// </summary>
        Prod,
    }

    /// <summary>
    /// Creates the package manager's objects; derived factories decide how an instance of a class
    /// id is made.
    /// </summary>
    public abstract class WindowsPackageManagerFactory
    {
        private static readonly Dictionary<ClsidContext, Guid> AuthenticationArgumentsClsids = new()
        {
            [ClsidContext.Prod] = new Guid("BA580786-BDE3-4F6C-B8F3-44698AC8711A"),
        };

        private readonly ClsidContext clsidContext;

        /// <summary>
        /// Initializes a new instance of the WindowsPackageManagerFactory class.
        /// </summary>
        /// <param name="clsidContext">The server registration whose class ids are used.</param>
        /// <param name="allowLowerTrustRegistration">Whether a registration of lower trust may serve the classes.</param>
        protected WindowsPackageManagerFactory(ClsidContext clsidContext, bool allowLowerTrustRegistration)
        {
            this.clsidContext = clsidContext;
        }

        /// <summary>
        /// Creates an AuthenticationArguments object on the server.
        /// </summary>
        /// <returns>The new AuthenticationArguments.</returns>
        public AuthenticationArguments CreateAuthenticationArguments()
        {
            return this.CreateInstance<AuthenticationArguments>(AuthenticationArgumentsClsids[this.clsidContext], typeof(IAuthenticationArguments).GUID);
        }

        /// <summary>
        /// Creates an instance of the given interface for a given class id.
        /// </summary>
        /// <typeparam name="T">The type of the object to be returned.</typeparam>
        /// <param name="clsid">The class id of the object to create an instance of.</param>
        /// <param name="iid">The interface ID of the object to create.</param>
        /// <returns>The interface object instance to be returned.</returns>
        protected abstract T CreateInstance<T>(Guid clsid, Guid iid);
    }
}
