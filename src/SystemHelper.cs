/*
 * Static helpers for shell and environment tasks. They maintain the per-user Run entry that
 * launches the program at logon, check a rectangle against the connected screens, open URLs, build
 * query strings, test the OS version and shrink the process working set. The registry and URL
 * helpers log any exception at debug level and swallow it, so callers get no sign of failure.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using log4net;
using Microsoft.Win32;

internal static class SystemHelper
{
    internal static void SetRunOnStartup(string valueName, bool runOnStartup)
    {
        try
        {
            // Opened writable under the current user. Enabling overwrites the value named by
            // valueName and disabling deletes it, and a missing value is not treated as an error.
            RegistryKey runKey = Registry.CurrentUser.OpenSubKey(@"Software\Microsoft\Windows\CurrentVersion\Run", true);
            if (runKey != null)
            {
                if (runOnStartup)
                {
                    using (Process process = Process.GetCurrentProcess())
                    {
                        string fileName = process.MainModule.FileName;
                        // The path is quoted so that a path containing spaces still runs as one
                        // command.
                        string command = string.Format(CultureInfo.InvariantCulture, "\"{0}\"", fileName);
                        runKey.SetValue(valueName, command);
                    }
                }
                else
                {
                    runKey.DeleteValue(valueName, false);
                }

                runKey.Close();
            }
        }
        catch (Exception ex)
        {
            LogManager.GetLogger("JumpToWindow.SystemHelper").Debug("Exception", ex);
        }
    }

    internal static bool IsRectangleOnScreen(Point location, Size size)
    {
        Rectangle rectangle = new Rectangle(location, size);
        // IsEmpty is true only when location and size are all zero, such as a placement that was
        // never saved.
        if (rectangle.IsEmpty)
        {
            return false;
        }

        bool onScreen = false;
        foreach (Screen screen in Screen.AllScreens)
        {
            if (screen.Bounds.IntersectsWith(rectangle))
            {
                onScreen = true;
                break;
            }
        }

        return onScreen;
    }

    internal static void OpenUrl(string url)
    {
        try
        {
            Process.Start(url);
        }
        catch (Exception ex)
        {
            LogManager.GetLogger("JumpToWindow.SystemHelper").Debug("Exception", ex);
        }
    }

    internal static string AppendParameter(string url, string name, string value)
    {
        StringBuilder builder = new StringBuilder(url);
        // For example, "a?x=1" with name b and value 2 gives "a?x=1&b=2". Name and value are
        // appended unescaped.
        string separator = url.Contains("?") ? "&" : "?";
        builder.Append(separator);
        builder.Append(name);
        builder.Append('=');
        builder.Append(value);
        return builder.ToString();
    }

    internal static bool IsWindowsXpOrLater()
    {
        // True for version 5.1 and above, false for 5.0 and earlier.
        return Environment.OSVersion.Version.Major > 5
            || (Environment.OSVersion.Version.Major == 5 && Environment.OSVersion.Version.Minor >= 1);
    }

    internal static void TrimMemory()
    {
        GC.Collect();
        GC.WaitForPendingFinalizers();
        GC.Collect();
        NativeMethods.EmptyWorkingSet(Process.GetCurrentProcess().Handle);
    }

    private static class NativeMethods
    {
        [DllImport("psapi.dll", EntryPoint = "EmptyWorkingSet")]
        internal static extern int EmptyWorkingSet(IntPtr processHandle);
    }
}
