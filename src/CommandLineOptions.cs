using System;

internal sealed class CommandLineOptions
{
    private bool verbose;
    private bool silent;
    private bool dump;

    internal CommandLineOptions(string[] args)
    {
        SetVerbose(false);
        SetSilent(false);
        SetDump(false);
        // Matching is exact and case-insensitive. Unknown arguments are ignored, and repeating a
        // switch has no further effect.
        foreach (string arg in args)
        {
            if (arg.Equals(ResourceStrings.GetString(2015089009), StringComparison.OrdinalIgnoreCase))
            {
                SetVerbose(true);
                continue;
            }
            if (arg.Equals(ResourceStrings.GetString(2015088792), StringComparison.OrdinalIgnoreCase))
            {
                SetSilent(true);
                continue;
            }
            if (arg.Equals(ResourceStrings.GetString(2015088772), StringComparison.OrdinalIgnoreCase))
            {
                SetDump(true);
                continue;
            }
        }
    }

    internal bool IsVerbose()
    {
        return verbose;
    }

    internal void SetVerbose(bool value)
    {
        verbose = value;
    }

    internal bool IsSilent()
    {
        return silent;
    }

    internal void SetSilent(bool value)
    {
        silent = value;
    }

    internal bool IsDump()
    {
        return dump;
    }

    internal void SetDump(bool value)
    {
        dump = value;
    }
}
