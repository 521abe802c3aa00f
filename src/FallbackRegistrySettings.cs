/// <summary>
/// Reads the label from the machine or user registry settings first, then from the prefixed key.
/// </summary>
sealed class FallbackRegistrySettings : RegistrySettings, ITextSettings
{
    internal FallbackRegistrySettings(string prefixKey, string postKeySeg)
        : base(prefixKey, postKeySeg)
    {
    }

    /// <summary>
    /// Hides rather than overrides the base method, so calls through the base type skip the machine
    /// and user lookup.
    /// </summary>
    public new string GetLabel()
    {
        using(RegistryValueReader registryDummy = new RegistryValueReader())
        {
            string value = registryDummy.GetStringOrDefault("version", string.Empty);
            // An empty registry value counts as missing and falls back to the prefixed key.
            if(string.IsNullOrEmpty(value))
            {
                value = base.GetLabel();
            }

            return value;
        }
    }
}
