using log4net;

/// <summary>
/// The licence state of this run: the LicenseManager for the binding, validated once when created.
/// </summary>
internal sealed class AppState
{
    readonly ServiceBinding binding;
    readonly LicenseManager licenseManager;

    internal AppState(ServiceBinding serviceBinding)
    {
        binding = serviceBinding;
        licenseManager = new LicenseManager(serviceBinding);
        licenseManager.TryActivate();
    }

    internal ServiceBinding GetBinding()
    {
        return binding;
    }

    internal LicenseManager GetLicenseManager()
    {
        return licenseManager;
    }

    /// <summary>
    /// Writes the licence state and the licence log to the program's log.
    /// </summary>
    internal void Dump()
    {
        ILog logger = LogManager.GetLogger("JumpToWindow.AppState");
        logger.Info(licenseManager.GetLicenseInfo());
        logger.Info(licenseManager.GetLog());
    }
}
