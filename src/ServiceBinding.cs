internal sealed partial class ServiceBinding
{
    /// <summary>
    /// Bypass skips licence verification; nothing in the program chooses it.
    /// </summary>
    internal enum ConfigurationSource
    {
        Default,
        Bypass
    }

    internal enum HandlerBase
    {
        Default
    }
}
