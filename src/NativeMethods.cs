/// <summary>
/// Stub feature: the override with the long generated name always reports false and GetFlags always
/// reports no bits set.
/// </summary>
internal sealed class NullFeature : ActivationBase {
    public override bool __neba2ae702a3c061f31128eae() {
        return false;
    }

    public override uint GetFlags() {
        return 0u;
    }
}

internal sealed partial class ServiceBinding {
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
}
