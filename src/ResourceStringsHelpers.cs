using System;

/// <summary>
/// Who first used ResourceStrings.
/// </summary>
[Flags]
internal enum ProtectionFlags
{
    None = 0,
    TrustedCaller = 1,
    UnknownCaller = 2,
    InvokedViaReflection = 4
}

internal static class IntegrityChecker
{
    /// <summary>
    /// No integrity data is kept in this source, so the key is 0.
    /// </summary>
    internal static long GetIntegrityKey()
    {
        return 0L;
    }
}
