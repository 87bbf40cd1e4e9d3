// The library's example: authentication arguments activated through the runtime and through the
// elevated factory, authentication infos and catalog packages as the server hands them out.
using System;
using System.Linq;
using Microsoft.Management.Deployment;
using WindowsPackageManager.Interop;

// The object initializer sets mode and account right after construction, so the next line prints
// the values just written.
var arguments = new AuthenticationArguments { AuthenticationMode = AuthenticationMode.Silent, AuthenticationAccount = "someone@example.com" };
Console.WriteLine($"activated: {arguments.AuthenticationMode}, {arguments.AuthenticationAccount}");

// The elevated factory returns an arguments object, which is then filled in by plain property sets
// in the same way as the one above.
var elevated = new WindowsPackageManagerElevatedFactory().CreateAuthenticationArguments();
elevated.AuthenticationMode = AuthenticationMode.SilentPreferred;
elevated.AuthenticationAccount = "admin@example.com";
Console.WriteLine($"elevated factory: {elevated.AuthenticationMode}, {elevated.AuthenticationAccount}");

// The tests expect the Entra ID type to carry Entra ID details and None to carry none, which the
// printed flag shows for each type.
foreach (AuthenticationType type in new[] { AuthenticationType.MicrosoftEntraId, AuthenticationType.None })
{
    AuthenticationInfo info = StubServer.CreateAuthenticationInfo(type);
    Console.WriteLine($"authentication info: {info.AuthenticationType}, Entra ID info: {info.MicrosoftEntraIdAuthenticationInfo != null}");
}

// Each row holds an id, a name, an installed version (null for not installed) and then the
// available versions.
string[][] packages = { new[] { "Vendor.Editor", "Editor", "2.1", "2.1", "2.10", "2.9" }, new[] { "Vendor.Viewer", "Viewer", null, "1.0" } };
foreach (string[] data in packages)
{
    // The slice data[3..] passes everything after index 2 as the versions array: three strings for
    // Editor and one for Viewer, so the counts printed are 3 and 1.
    CatalogPackage package = StubServer.CreatePackage(data[0], data[1], data[2], data[3..]);
    Console.WriteLine($"{package.Id} ({package.Name}): {package.AvailableVersions.Count} versions available");
    Console.WriteLine($"  installed version: {(package.InstalledVersion != null ? "present" : "none")}, default version: {(package.DefaultInstallVersion != null ? "present" : "none")}, update available: {package.IsUpdateAvailable}");
    // Top-level statements allow the asynchronous check to be awaited inside the interpolated
    // string.
    Console.WriteLine($"  installed status: sync {package.CheckInstalledStatus() != null}, async {await package.CheckInstalledStatusAsync(InstalledStatusType.AllChecks) != null}");
}
