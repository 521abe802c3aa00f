/*
 * Reads typed values under the application's registry key. It looks in the local-machine hive
 * first and falls back to the current-user hive. Each typed getter goes through GetValue, and any
 * cast or conversion failure returns null instead of throwing. The OrDefault variants then turn
 * that null into the caller's default. Both readers are created in the constructor and closed in
 * Dispose, so an instance belongs in a using block.
 */
using System;
using Microsoft.Win32;

internal class RegistryValueReader : IDisposable
{
    readonly RegistryReader localMachineRegistryAccess;
    readonly RegistryReader currentUserRegistryAccess;

    internal RegistryValueReader()
    {
        localMachineRegistryAccess = new RegistryReader(Microsoft.Win32.Registry.LocalMachine, AppInfo.GetRegistryKey());
        currentUserRegistryAccess = new RegistryReader(Microsoft.Win32.Registry.CurrentUser, AppInfo.GetRegistryKey());
    }

    /// <summary>
    /// A value in the machine hive wins even when the user hive also has one; null comes back only
    /// when neither hive has it.
    /// </summary>
    public object GetValue(string key)
    {
        object value = localMachineRegistryAccess.GetValue(key);
        if(value == null)
        {
            value = currentUserRegistryAccess.GetValue(key);
        }

        return value;
    }

    public bool? GetNullableBool(string key)
    {
        object value = null;
        try
        {
            value = GetValue(key);
            if (value == null)
            {
                return null;
            }
            // Only a value stored as an int converts: non-zero gives true and zero gives false. A
            // string value fails the unboxing cast and yields null.
            return Convert.ToBoolean((int)value);
        }
        catch (Exception)
        {
            return null;
        }
    }

    public bool GetBoolOrDefault(string key, bool def)
    {
        bool? value = GetNullableBool(key);
        if (!value.HasValue)
        {
            return def;
        }
        return value.Value;
    }

    public int? GetNullableInt(string key)
    {
        object value = null;
        try
        {
            value = GetValue(key);
            if (value == null)
            {
                return null;
            }
            return (int)value;
        }
        catch (Exception)
        {
            return null;
        }
    }

    public int GetIntOrDefault(string key, int def)
    {
        int? value = GetNullableInt(key);
        if (!value.HasValue)
        {
            return def;
        }
        return value.Value;
    }

    public string GetString(string key)
    {
        object value = null;
        try
        {
            value = GetValue(key);
            if (value == null)
            {
                return null;
            }

            return (string)value;
        }
        catch (Exception)
        {
            return null;
        }
    }

    public string GetStringOrDefault(string key, string def)
    {
        string value = GetString(key);
        if (value == null)
        {
            return def;
        }
        return value;
    }

    /// <summary>
    /// The fallback to the user hive depends on ReadIndexedValues returning null, and def is passed
    /// to both readers.
    /// </summary>
    public string[] GetStringArray(string key, string def)
    {
        string[] value = localMachineRegistryAccess.ReadIndexedValues(key, def);
        if (value != null)
        {
            return value;
        }

        value = currentUserRegistryAccess.ReadIndexedValues(key, def);
        return value;
    }

    public void Dispose()
    {
        DisposeResources(true);
        GC.SuppressFinalize(this);
    }

    protected virtual void DisposeResources(bool disposing)
    {
        if (localMachineRegistryAccess != null)
        {
            localMachineRegistryAccess.Close();
        }

        if (currentUserRegistryAccess != null)
        {
            currentUserRegistryAccess.Close();
        }
    }
}
