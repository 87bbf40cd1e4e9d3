/*
 * Tests cover authentication arguments, created either directly or through the elevated factory,
 * and the authentication infos that StubServer hands out. They check that mode and account read
 * back as written and that equality follows identity. They check that a zero pointer yields no
 * wrapper and that a failed activation in the factory surfaces as a COMException carrying the
 * failing HRESULT. The remaining tests check which interface ids the arguments object answers
 * through ICustomQueryInterface, and that the Entra ID info is present only for the Entra ID type.
 */
using System;
using System.Runtime.InteropServices;
using Microsoft.Management.Deployment;
using WindowsPackageManager.Interop;
using Xunit;

public class AuthenticationTests
{
    [Fact]
    public void ActivatedArgumentsKeepTheModeAndAccountTheyAreGiven()
    {
        var arguments = new AuthenticationArguments();
        arguments.AuthenticationMode = AuthenticationMode.SilentPreferred;
        arguments.AuthenticationAccount = "someone@example.com";

        Assert.Equal(AuthenticationMode.SilentPreferred, arguments.AuthenticationMode);
        Assert.Equal("someone@example.com", arguments.AuthenticationAccount);
        // An object equals itself, but two separately created arguments objects are not equal.
        Assert.True(arguments.Equals(arguments));
        Assert.NotEqual(arguments, new AuthenticationArguments());
        // FromAbi maps a zero pointer to null rather than to a wrapper.
        Assert.Null(AuthenticationArguments.FromAbi(IntPtr.Zero));
    }

    [Fact]
    public void ElevatedFactoryCreatesArgumentsThroughManualActivation()
    {
        var arguments = new WindowsPackageManagerElevatedFactory().CreateAuthenticationArguments();
        arguments.AuthenticationMode = AuthenticationMode.Silent;
        arguments.AuthenticationAccount = "admin";

        Assert.Equal(AuthenticationMode.Silent, arguments.AuthenticationMode);
        Assert.Equal("admin", arguments.AuthenticationAccount);
    }

    [Fact]
    public void ElevatedFactoryThrowsWhenActivationFails()
    {
        // UnknownClassFactory asks for a random class id, so activation fails and its HRESULT
        // comes back as the exception's HResult.
        var error = Assert.Throws<COMException>(() => new UnknownClassFactory().Create());
        Assert.Equal(unchecked((int)0x80040154), error.HResult);
    }

    [Fact]
    public void CustomQueryInterfaceForwardsOnlyWhatTheNativeObjectSupports()
    {
        // The cast gives direct access to GetInterface, which the runtime otherwise calls during
        // its own QueryInterface.
        ICustomQueryInterface arguments = new AuthenticationArguments();

        Guid inspectable = new Guid("AF86E2E0-B12D-4C6A-9C5A-D7AA65101E90");
        // NotHandled with a zero pointer leaves this id to the runtime's default handling instead
        // of the native object.
        Assert.Equal(CustomQueryInterfaceResult.NotHandled, arguments.GetInterface(ref inspectable, out IntPtr none));
        Assert.Equal(IntPtr.Zero, none);

        Guid supported = new Guid("E30AB203-7DF5-5B44-9218-2EE866F241A0");
        // Handled comes with a non-zero pointer that holds a reference, which the test releases
        // afterwards.
        Assert.Equal(CustomQueryInterfaceResult.Handled, arguments.GetInterface(ref supported, out IntPtr native));
        Assert.NotEqual(IntPtr.Zero, native);
        Marshal.Release(native);

        // A freshly generated GUID that no object implements falls through as NotHandled with a
        // zero pointer.
        Guid unsupported = Guid.NewGuid();
        Assert.Equal(CustomQueryInterfaceResult.NotHandled, arguments.GetInterface(ref unsupported, out IntPtr missing));
        Assert.Equal(IntPtr.Zero, missing);
    }

    [Fact]
    public void AuthenticationInfoGivesEntraIdInfoOnlyWhenTheServerHasIt()
    {
        // The Entra ID type is expected to give a MicrosoftEntraIdAuthenticationInfo wrapper, and
        // the None type is expected to give null.
        AuthenticationInfo entra = StubServer.CreateAuthenticationInfo(AuthenticationType.MicrosoftEntraId);
        AuthenticationInfo none = StubServer.CreateAuthenticationInfo(AuthenticationType.None);

        Assert.Equal(AuthenticationType.MicrosoftEntraId, entra.AuthenticationType);
        Assert.IsType<MicrosoftEntraIdAuthenticationInfo>(entra.MicrosoftEntraIdAuthenticationInfo);
        Assert.Equal(AuthenticationType.None, none.AuthenticationType);
        Assert.Null(none.MicrosoftEntraIdAuthenticationInfo);
    }

    /// <summary>
    /// Asks the elevated factory for a class id that no server registers.
    /// </summary>
    private sealed class UnknownClassFactory : WindowsPackageManagerElevatedFactory
    {
        /// <summary>
        /// The interface id is the one the arguments object answers as Handled above, so the
        /// failure can only come from the random class id.
        /// </summary>
        public AuthenticationArguments Create() => this.CreateInstance<AuthenticationArguments>(Guid.NewGuid(), new Guid("E30AB203-7DF5-5B44-9218-2EE866F241A0"));
    }
}
