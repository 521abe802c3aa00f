internal sealed class ServiceBinding {
    internal readonly ITextSettings Host;
    internal readonly ServiceBinding.ConfigurationSource Configuration;
    internal readonly ServiceBinding.HandlerBase Handler;
    internal readonly LicenseSettings Logger;

    /// <summary>
    /// Holds the four collaborators as given; no argument is checked for null.
    /// </summary>
    public ServiceBinding(ITextSettings host, ServiceBinding.ConfigurationSource configuration, ServiceBinding.HandlerBase handler, LicenseSettings logger) {
        Host = host;
        Configuration = configuration;
        Handler = handler;
        Logger = logger;
    }

    /// <summary>
    /// Bypass skips licence verification; nothing in the program chooses it.
    /// </summary>
    internal enum ConfigurationSource {
        Default,
        Bypass
    }

    internal enum HandlerBase {
        Default
    }
}
