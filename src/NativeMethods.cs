/*
 * Declares the user32.dll functions, callback delegate and RECT struct used to list top-level
 * windows, read their titles, styles and owning process, and restore, activate or move them. The
 * text functions bind to the W entry points with CharSet.Unicode, so StringBuilder buffers are
 * marshalled as UTF-16.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;

namespace JumpToWindow
{
    /// <summary>
    /// The Win32 calls the window list uses.
    /// </summary>
    internal static class NativeMethods
    {
        /// <summary>
        /// EnumWindows callback; returning false stops the enumeration.
        /// </summary>
        internal delegate bool EnumWindowsProc(IntPtr hWnd, IntPtr lParam);

        /// <summary>
        /// Sequential layout keeps the four ints in Win32 RECT order. Right and Bottom are
        /// exclusive edges, so Left 100 and Right 900 give a width of 800.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        internal struct RECT
        {
            public int Left;
            public int Top;
            public int Right;
            public int Bottom;
        }

        /// <summary>
        /// Calls the callback once for every top-level window.
        /// </summary>
        [DllImport("user32.dll")]
        internal static extern bool EnumWindows(EnumWindowsProc lpEnumFunc, IntPtr lParam);

        /// <summary>
        /// Blocks until the target window has processed the message and returns the handler's
        /// result.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "SendMessageW", CharSet = CharSet.Unicode)]
        internal static extern IntPtr SendMessage(IntPtr hWnd, int msg, IntPtr wParam, UIntPtr lParam);

        /// <summary>
        /// Queues the message and returns at once, without waiting for the target window to handle
        /// it.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "PostMessageW", CharSet = CharSet.Unicode)]
        internal static extern bool PostMessage(IntPtr hWnd, int msg, IntPtr wParam, IntPtr lParam);

        /// <summary>
        /// Copies at most maxCount minus one characters plus a terminator, so the builder needs the
        /// title length plus one.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "GetWindowTextW", CharSet = CharSet.Unicode)]
        internal static extern int GetWindowText(IntPtr hWnd, StringBuilder text, int maxCount);

        /// <summary>
        /// Returns 0 for an untitled window, and can report more characters than GetWindowText
        /// later copies.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "GetWindowTextLengthW", CharSet = CharSet.Unicode)]
        internal static extern int GetWindowTextLength(IntPtr hWnd);

        [DllImport("user32.dll", EntryPoint = "GetWindowLongW", CharSet = CharSet.Unicode)]
        internal static extern int GetWindowLong(IntPtr hWnd, int index);

        [DllImport("user32.dll")]
        internal static extern bool IsWindowVisible(IntPtr hWnd);

        [DllImport("user32.dll")]
        internal static extern IntPtr GetWindow(IntPtr hWnd, uint command);

        /// <summary>
        /// Returns the thread id and writes the owning process id to the out parameter.
        /// </summary>
        [DllImport("user32.dll")]
        internal static extern uint GetWindowThreadProcessId(IntPtr hWnd, out uint processId);

        /// <summary>
        /// True while the window is minimized.
        /// </summary>
        [DllImport("user32.dll")]
        internal static extern bool IsIconic(IntPtr hWnd);

        [DllImport("user32.dll")]
        internal static extern bool ShowWindow(IntPtr hWnd, int command);

        [DllImport("user32.dll")]
        internal static extern bool SetForegroundWindow(IntPtr hWnd);

        [DllImport("user32.dll")]
        internal static extern bool BringWindowToTop(IntPtr hWnd);

        [DllImport("user32.dll")]
        internal static extern bool GetWindowRect(IntPtr hWnd, out RECT rect);

        [DllImport("user32.dll")]
        internal static extern bool SetWindowPos(IntPtr hWnd, IntPtr insertAfter, int x, int y, int width, int height, uint flags);
    }
}
