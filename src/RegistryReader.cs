using System;
using System.Collections.Generic;
using System.Globalization;
using Microsoft.Win32;

internal sealed class RegistryReader
{
    private readonly string keyPath;
    private readonly RegistryKey key;

    internal RegistryReader(RegistryKey parent, string keyPath)
    {
        this.keyPath = keyPath;
        // OpenSubKey returns null for a missing key. Every method then returns null instead of
        // throwing.
        this.key = parent.OpenSubKey(keyPath);
    }

    public object GetValue(string name)
    {
        object o = null;
        if (key != null)
        {
            o = key.GetValue(name);
        }

        return o;
    }

    /// <summary>
    /// Reads values named from the format string plus an index, starting at 1. It stops at the
    /// first missing or non-string value, or after 1000. Returns null rather than an empty array
    /// when nothing is found or the key is missing.
    /// </summary>
    public string[] ReadIndexedValues(string subKeyName, string name)
    {
        RegistryKey k;
        int i;
        List<string> list;
        string s;
        string[] str = null;

        bool openedSubKey = false;

        if (key != null)
        {
            if (!string.IsNullOrEmpty(subKeyName))
            {
                k = key.OpenSubKey(subKeyName);
                openedSubKey = true;
            }
            else
            {
                k = key;
            }
        }
        else
        {
            k = key;
        }

        if (k != null)
        {
            list = new List<string>();
            for (i = 1; i <= 1000; ++i)
            {
                s = null;
                string b = string.Format(CultureInfo.InvariantCulture, ResourceStrings.GetString(2015090115),
                    name, i);

                try
                {
                    // A value of another registry type makes the cast throw. That is caught and
                    // treated like a missing value, which ends the list.
                    s = (string)k.GetValue(b);
                }
                catch (Exception)
                {
                }

                if (s == null)
                    break;

                list.Add(s);
            }
            // Only a subkey opened here is closed. The shared key stays open until Close.
            if (openedSubKey)
            {
                k.Close();
            }

            if (list.Count > 0)
            {
                str = list.ToArray();
            }
        }
        return str;
    }

    public void Close()
    {
        if (key != null)
        {
            key.Close();
        }
    }
}
