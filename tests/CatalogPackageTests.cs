/*
 * Tests cover catalog packages built by StubServer: id and name, the available-versions list
 * reached by index and by enumeration, and which version info counts as installed or default. They
 * also check update availability, the synchronous and asynchronous installed-status checks with
 * and without a status type, and a failing server call that surfaces as ArgumentException.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Microsoft.Management.Deployment;
using Xunit;

public class CatalogPackageTests
{
    [Fact]
    public void PackageAnswersItsIdNameAndVersions()
    {
        // "Vendor.Tool" is installed at "1.2" and offers three versions; "Vendor.Other" is not
        // installed and offers only "3.0".
        CatalogPackage installed = StubServer.CreatePackage("Vendor.Tool", "Tool", "1.2", "1.2", "1.10", "1.9.5");
        CatalogPackage absent = StubServer.CreatePackage("Vendor.Other", "Other", null, "3.0");

        Assert.Equal("Vendor.Tool", installed.Id);
        Assert.Equal("Tool", installed.Name);
        IReadOnlyList<PackageVersionId> versions = installed.AvailableVersions;
        Assert.Equal(3, versions.Count);
        var seen = new List<PackageVersionId>();
        foreach (PackageVersionId version in versions)
        {
            seen.Add(version);
        }
        // Enumeration must give the same items, in the same order, as indexing.
        Assert.Equal(new[] { versions[0], versions[1], versions[2] }, seen);
        // Assert.Same requires the very same version-info object, not just an equal one: installed
        // is expected to match the first listed version, and the default version the second.
        Assert.Same(installed.InstalledVersion, installed.GetPackageVersionInfo(versions[0]));
        Assert.Same(installed.DefaultInstallVersion, installed.GetPackageVersionInfo(versions[1]));
        Assert.True(installed.IsUpdateAvailable);

        // With nothing installed there is no update, yet the package's single version still serves
        // as its default.
        Assert.Null(absent.InstalledVersion);
        Assert.NotNull(absent.DefaultInstallVersion);
        Assert.False(absent.IsUpdateAvailable);
    }

    [Fact]
    public async Task InstalledStatusChecksGiveAResult()
    {
        CatalogPackage package = StubServer.CreatePackage("Vendor.Tool", "Tool", "1.0", "1.0");

        Assert.NotNull(package.CheckInstalledStatus());
        Assert.NotNull(package.CheckInstalledStatus(InstalledStatusType.AppsAndFeaturesEntry));
        Assert.NotNull(await package.CheckInstalledStatusAsync());
        Assert.NotNull(await package.CheckInstalledStatusAsync(InstalledStatusType.AllDefaultInstallLocationChecks));
    }

    [Fact]
    public void FailingCallOnTheServerThrows()
    {
        CatalogPackage package = StubServer.CreatePackage("Vendor.Tool", "Tool", null, "1.0");
        // This version id belongs to another package, so asking this package for its info is
        // expected to fail.
        PackageVersionId foreign = StubServer.CreatePackage("Vendor.Other", "Other", null, "1.0").AvailableVersions[0];

        Assert.Throws<ArgumentException>(() => package.GetPackageVersionInfo(foreign));
    }
}
