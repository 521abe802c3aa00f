using System;
using System.Collections.Generic;

/// <summary>
/// Picks the windows whose title or process name holds every word of the filter.
/// </summary>
internal static class WindowFilter
{
    /// <summary>
    /// Adds to matches, in their order, the windows in which every white-space separated word of the
    /// filter occurs, ignoring case, in the title or in the process name; an empty filter matches all.
    /// </summary>
    internal static void Apply(string filter, List<WindowEntry> windows, ref List<WindowEntry> matches)
    {
        string[] words = filter.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);

        foreach (WindowEntry window in windows)
        {
            if (MatchesAll(words, window))
            {
                matches.Add(window);
            }
        }
    }

    private static bool MatchesAll(string[] words, WindowEntry window)
    {
        foreach (string word in words)
        {
            if (!Contains(window.getTitle(), word) && !Contains(window.getProcessName(), word))
            {
                return false;
            }
        }

        return true;
    }

    private static bool Contains(string text, string word)
    {
        return text.IndexOf(word, StringComparison.OrdinalIgnoreCase) >= 0;
    }
}
