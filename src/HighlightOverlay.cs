using System;
using System.Drawing;

/// <summary>
/// Shows the overlay form over a target window's rectangle, just below the owner so the list
/// keeps both the front place and the focus.
/// </summary>
internal sealed class HighlightOverlay
{
    private const uint SWP_NOSIZE = 0x0001;
    private const uint SWP_NOMOVE = 0x0002;
    private const uint SWP_NOACTIVATE = 0x0010;
    private const uint SWP_SHOWWINDOW = 0x0040;

    private readonly IntPtr owner;
    private readonly IntPtr target;
    private readonly string title;
    private OverlayForm overlay;

    internal HighlightOverlay(IntPtr owner, IntPtr target, string title)
    {
        this.owner = owner;
        this.target = target;
        this.title = title;
    }

    /// <summary>
    /// Shows nothing when the target window's rectangle cannot be read, e.g. it has closed.
    /// </summary>
    internal void showMe()
    {
        JumpToWindow.NativeMethods.RECT rect;
        if (!JumpToWindow.NativeMethods.GetWindowRect(target, out rect))
        {
            return;
        }

        overlay = new OverlayForm();
        overlay.Text = title;
        overlay.Bounds = Rectangle.FromLTRB(rect.Left, rect.Top, rect.Right, rect.Bottom);

        // Shown without activation, placed after the owner in the z-order.
        JumpToWindow.NativeMethods.SetWindowPos(overlay.Handle, owner, 0, 0, 0, 0, SWP_NOSIZE | SWP_NOMOVE | SWP_NOACTIVATE | SWP_SHOWWINDOW);
    }

    internal void removeMe()
    {
        if (overlay != null)
        {
            overlay.Close();
            overlay = null;
        }
    }
}
