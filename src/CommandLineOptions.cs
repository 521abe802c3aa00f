using System;

/// <summary>
/// These are the three switches read from the command line; each stays off unless its argument
/// appears.
/// </summary>
internal sealed class CommandLineOptions
{
    private bool registerRunOnStartup;
    private bool silent;
    private bool dump;

    internal CommandLineOptions(string[] args)
    {
        // All three start off, so empty or switch-free arguments leave them false; a null array
        // throws in the loop.
        SetRegisterRunOnStartup(false);
        SetSilent(false);
        SetDump(false);
        // Matching is exact and case-insensitive. Unknown arguments are ignored, and repeating a
        // switch has no further effect.
        foreach (string arg in args)
        {
            // A null element throws here, because Equals is called on it.
            if (arg.Equals(ResourceStrings.GetString(2015089009), StringComparison.OrdinalIgnoreCase))
            {
                SetRegisterRunOnStartup(true);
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

    internal bool IsRegisterRunOnStartup()
    {
        return registerRunOnStartup;
    }

    internal void SetRegisterRunOnStartup(bool value)
    {
        registerRunOnStartup = value;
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
