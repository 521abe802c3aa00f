/// <summary>
/// Reads and writes values under HKCU below a prefix key; an empty prefix makes reads return
/// defaults and writes do nothing.
/// </summary>
internal class RegistrySettings : ITextSettings
{
    readonly string prefsKey;
    readonly string postKeySeg;

    /// <summary>
    /// Use a prefix for this instance to find registry values.
    /// </summary>
    /// <param name="prefixKey">The key to use to get a value.</param>
    /// <param name="postKeySeg">Use as a segment to always modify keys with</param>
    internal RegistrySettings(string prefixKey, string postKeySeg)
    {
        this.prefsKey = prefixKey;
        this.postKeySeg = postKeySeg;
    }

    #region ITextSettings Members

    /// <summary>
    /// Reads the same suffixed "version" value as GetCaption.
    /// </summary>
    public string GetLabel()
    {
        return GetValue<string>(null, UseSuffix("version"), string.Empty);
    }

    public string GetCaption()
    {
        return GetValue<string>(null, UseSuffix("version"), string.Empty);
    }

    public void SetCaption(string version)
    {
        if (string.IsNullOrEmpty(this.prefsKey))
        {
            return;
        }

        // CreateSubKey creates the key if absent, so writing works on first run.
        using (Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(this.prefsKey))
        {
            if (key != null) key.SetValue(UseSuffix("version"), version);
        }
    }

    /// <summary>
    /// Passes an empty sub key, so it reads "RunOnStartup" directly under the prefix key.
    /// </summary>
    public bool HasValue()
    {
        return GetValue<int>("", "RunOnStartup", 0) != 0;
    }

    #endregion

    /// <summary>
    /// Reads a value from the current user's registry below the prefix key.
    /// </summary>
    /// <param name="key">Sub key appended to the prefix key.</param>
    /// <param name="defaultValue">Default value returned if none is found.</param>
    /// <param name="value">Name of value in registry.</param>
    /// <returns>The value found, or the default value.</returns>
    T GetValue<T>(string key, string value, T defaultValue)
    {
        T returnThat;

        if (string.IsNullOrEmpty(this.prefsKey))
        {
            return defaultValue;
        }

        // Add the sub key to the prefix key.
        string fullKey = prefsKey + key;

        // Go get the data from the registry.
        using (Microsoft.Win32.RegistryKey regKey = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(fullKey, false))
        {
            T t = regKey != null ? (T)regKey.GetValue(value, defaultValue) : defaultValue;
            returnThat = t;
        }

        return returnThat;
    }

    /// <summary>
    /// Appends this instance's segment to a value name, if a segment is set.
    /// </summary>
    /// <param name="keySubKey">value name</param>
    /// <returns>value name with the segment appended</returns>
    string UseSuffix(string keySubKey)
    {
        if (string.IsNullOrEmpty(this.postKeySeg))
        {
            return keySubKey;
        }

        // Example: "version" with segment "_x" becomes "version_x".
        return keySubKey + this.postKeySeg;
    }
}
