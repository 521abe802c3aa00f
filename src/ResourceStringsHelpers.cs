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

internal interface IState
{
    bool IsReady();

    void Reset2();

    object GetValue();
}

internal interface IResettable
{
    void Clear();
}

internal interface IValueSource<T> : IState, IResettable
{
    new T GetValue();
}

internal interface IProvider
{
    IState CreateState();
}

internal interface ITypedProvider<T> : IProvider
{
    new IValueSource<T> CreateState();
}
