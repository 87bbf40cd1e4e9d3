/*
 * Declares the enums the package manager's calls pass by value, plus the contract enum whose
 * versions the other types' attributes name. AuthenticationMode and AuthenticationType are plain
 * values, while InstalledStatusType is a set of flags. Its combined members are the unions of the
 * single checks, so a caller can ask for one group or for all checks with a single value.
 */
namespace Microsoft.Management.Deployment
{
    /// <summary>
    /// The API contract whose versions the projected types name.
    /// </summary>
    [global::Windows.Foundation.Metadata.ContractVersionAttribute(655360u)]
    public enum WindowsPackageManagerContract
    {
    }

    /// <summary>
    /// AuthenticationMode.
    /// </summary>
    [global::WinRT.WindowsRuntimeTypeAttribute("Microsoft.Management.Deployment")]
    [global::Windows.Foundation.Metadata.ContractVersionAttribute(typeof(global::Microsoft.Management.Deployment.WindowsPackageManagerContract), 655360u)]
    public enum AuthenticationMode : int
    {
        /// <summary>
        /// Plain values, not flags, so a mode is exactly one of these three.
        /// </summary>
        Interactive = 0,
        SilentPreferred = 0x1,
        Silent = 0x2,
    }

    /// <summary>
    /// AuthenticationType.
    /// </summary>
    [global::WinRT.WindowsRuntimeTypeAttribute("Microsoft.Management.Deployment")]
    [global::Windows.Foundation.Metadata.ContractVersionAttribute(typeof(global::Microsoft.Management.Deployment.WindowsPackageManagerContract), 655360u)]
    public enum AuthenticationType : int
    {
        /// <summary>
        /// Plain values; Unknown is 0, so a default-initialized field reads as Unknown.
        /// </summary>
        Unknown = 0,
        None = 0x1,
        MicrosoftEntraId = 0x2,
        MicrosoftEntraIdForAzureBlobStorage = 0x3,
    }

    /// <summary>
    /// InstalledStatusType.
    /// </summary>
    [global::System.FlagsAttribute]
    [global::WinRT.WindowsRuntimeTypeAttribute("Microsoft.Management.Deployment")]
    [global::Windows.Foundation.Metadata.ContractVersionAttribute(typeof(global::Microsoft.Management.Deployment.WindowsPackageManagerContract), 327680u)]
    public enum InstalledStatusType : uint
    {
        /// <summary>
        /// No checks; as flags, the five single checks each take one bit, from 0x1 to 0x10.
        /// </summary>
        None = 0,
        AppsAndFeaturesEntry = 0x1,
        AppsAndFeaturesEntryInstallLocation = 0x2,
        AppsAndFeaturesEntryInstallLocationFile = 0x4,
        DefaultInstallLocation = 0x8,
        DefaultInstallLocationFile = 0x10,
        /// <summary>
        /// 0x1 | 0x2 | 0x4 = 0x7, the three checks on the Apps and Features entry.
        /// </summary>
        AllAppsAndFeaturesEntryChecks = 0x7,
        /// <summary>
        /// 0x8 | 0x10 = 0x18, the two checks on the default install location.
        /// </summary>
        AllDefaultInstallLocationChecks = 0x18,
        /// <summary>
        /// 0x7 | 0x18 = 0x1f, every single check.
        /// </summary>
        AllChecks = 0x1f,
    }
}
