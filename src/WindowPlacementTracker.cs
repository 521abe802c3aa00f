/*
 * Restores a form's saved placement only if it would intersect some screen. It reports the current
 * placement only when that differs from the one last captured. CapturePlacement sets that
 * baseline, and until it is called the baseline is the all-zero point and size.
 */
using System.Drawing;
using System.Windows.Forms;

internal sealed class WindowPlacementTracker
{
    Point lastLocation = new Point(0, 0);
    Size lastSize = new Size(0, 0);

    internal bool RestoreIfVisible(Form form, Point location, Size size)
    {
        if (!SystemHelper.IsRectangleOnScreen(location, size))
        {
            return false;
        }

        form.Location = location;
        form.Size = size;
        return true;
    }

    internal bool GetRestoredPlacement(Form form, ref Point location, ref Size size)
    {
        if (form.WindowState == FormWindowState.Normal)
        {
            return UpdateIfChanged(form.Location, form.Size, ref location, ref size);
        }

        // When the form is minimized or maximized, its normal-state bounds are compared and
        // reported instead of its current ones.
        Rectangle bounds = form.RestoreBounds;
        return UpdateIfChanged(bounds.Location, bounds.Size, ref location, ref size);
    }

    internal void CapturePlacement(Form form)
    {
        lastLocation = form.Location;
        lastSize = form.Size;
    }

    bool UpdateIfChanged(Point currentLocation, Size currentSize, ref Point location, ref Size size)
    {
        if (currentLocation != lastLocation || currentSize != lastSize)
        {
            location = currentLocation;
            size = currentSize;
            return true;
        }

        return false;
    }
}
