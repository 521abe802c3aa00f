/// <summary>
/// What the licence library is set up with: product, key, licence file and trial length.
/// </summary>
internal sealed class LicenseSettings
{
    internal enum LicenseOption
    {
        Default
    }

    internal LicenseSettings(string productName, string productVersion, string publicKey, string licenseFilePath, int demoDays, LicenseOption matchAlgorithm)
    {
        ProductName = productName;
        ProductVersion = productVersion;
        PublicKey = publicKey;
        LicenseFilePath = licenseFilePath;
        DemoDays = demoDays;
        MatchAlgorithm = matchAlgorithm;
    }

    internal string ProductName { get; private set; }

    internal string ProductVersion { get; private set; }

    internal string PublicKey { get; private set; }

    internal string LicenseFilePath { get; private set; }

    internal int DemoDays { get; private set; }

    internal LicenseOption MatchAlgorithm { get; private set; }
}
