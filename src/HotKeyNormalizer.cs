/// <summary>
/// Passes the stored hot key through the values an administrator (machine) or the user set under
/// the program's registry key; a value there wins over the stored one.
/// </summary>
sealed class HotKeyNormalizer : RegistryValueReader
{
    internal bool NormalizeAlt(bool value)
    {
        return GetBoolOrDefault("HotKeyJWModAlt", value);
    }

    internal bool NormalizeCtrl(bool value)
    {
        return GetBoolOrDefault("HotKeyJWModCtrl", value);
    }

    internal bool NormalizeShift(bool value)
    {
        return GetBoolOrDefault("HotKeyJWModShift", value);
    }

    internal bool NormalizeWin(bool value)
    {
        return GetBoolOrDefault("HotKeyJWModWin", value);
    }

    internal string NormalizeKey(string key)
    {
        return GetStringOrDefault("HotKeyJWKey", key);
    }
}
