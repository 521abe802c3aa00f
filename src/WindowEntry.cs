using System;
using System.Diagnostics;
using System.Text;

/// <summary>
/// One top-level window as the list shows it: handle, title, owning process's name and small icon.
/// </summary>
internal sealed class WindowEntry
{
    private const int GWL_EXSTYLE = -20;
    private const int WS_EX_TOOLWINDOW = 0x80;
    private const uint GW_OWNER = 4;
    private const int WM_CLOSE = 0x0010;
    private const int WM_GETICON = 0x007F;
    private const int ICON_SMALL = 0;
    private const int ICON_SMALL2 = 2;
    private const int SW_RESTORE = 9;

    private IntPtr handle;
    private string title;
    private string processName;
    private IntPtr icon;

    /// <summary>
    /// Fills the entry from the handle. Returns true only for windows a user switches to: visible,
    /// titled, not a tool window and not owned by another window.
    /// </summary>
    internal bool load(IntPtr windowHandle)
    {
        handle = windowHandle;

        if (!JumpToWindow.NativeMethods.IsWindowVisible(handle))
        {
            return false;
        }

        title = ReadTitle(handle);
        if (title.Length == 0)
        {
            return false;
        }

        if ((JumpToWindow.NativeMethods.GetWindowLong(handle, GWL_EXSTYLE) & WS_EX_TOOLWINDOW) != 0)
        {
            return false;
        }

        if (JumpToWindow.NativeMethods.GetWindow(handle, GW_OWNER) != IntPtr.Zero)
        {
            return false;
        }

        processName = ReadProcessName(handle);
        icon = ReadIcon(handle);
        return true;
    }

    internal IntPtr getHandle()
    {
        return handle;
    }

    internal string getTitle()
    {
        return title;
    }

    internal string getProcessName()
    {
        return processName;
    }

    /// <summary>
    /// The window's own small icon handle, not to be destroyed; zero when it has none.
    /// </summary>
    internal IntPtr getIcon()
    {
        return icon;
    }

    /// <summary>
    /// Restores a minimised window, then brings it to the foreground.
    /// </summary>
    internal void activate()
    {
        if (JumpToWindow.NativeMethods.IsIconic(handle))
        {
            JumpToWindow.NativeMethods.ShowWindow(handle, SW_RESTORE);
        }

        JumpToWindow.NativeMethods.SetForegroundWindow(handle);
    }

    /// <summary>
    /// Posts WM_CLOSE; the window may still refuse to close.
    /// </summary>
    internal void requestClose()
    {
        JumpToWindow.NativeMethods.PostMessage(handle, WM_CLOSE, IntPtr.Zero, IntPtr.Zero);
    }

    private static string ReadTitle(IntPtr windowHandle)
    {
        int length = JumpToWindow.NativeMethods.GetWindowTextLength(windowHandle);
        if (length <= 0)
        {
            return string.Empty;
        }

        StringBuilder text = new StringBuilder(length + 1);
        JumpToWindow.NativeMethods.GetWindowText(windowHandle, text, text.Capacity);
        return text.ToString();
    }

    /// <summary>
    /// Empty when the process has gone or cannot be read.
    /// </summary>
    private static string ReadProcessName(IntPtr windowHandle)
    {
        uint processId;
        JumpToWindow.NativeMethods.GetWindowThreadProcessId(windowHandle, out processId);

        try
        {
            using (Process process = Process.GetProcessById((int)processId))
            {
                return process.ProcessName;
            }
        }
        catch (ArgumentException)
        {
            return string.Empty;
        }
        catch (InvalidOperationException)
        {
            return string.Empty;
        }
    }

    private static IntPtr ReadIcon(IntPtr windowHandle)
    {
        // ICON_SMALL2 also gives the small icon the system derives from the large one.
        IntPtr smallIcon = JumpToWindow.NativeMethods.SendMessage(windowHandle, WM_GETICON, (IntPtr)ICON_SMALL2, UIntPtr.Zero);
        if (smallIcon == IntPtr.Zero)
        {
            smallIcon = JumpToWindow.NativeMethods.SendMessage(windowHandle, WM_GETICON, (IntPtr)ICON_SMALL, UIntPtr.Zero);
        }

        return smallIcon;
    }
}
