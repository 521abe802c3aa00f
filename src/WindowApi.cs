using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

/// <summary>
/// A form's placement as text, "left,top,width,height", for the settings.
/// </summary>
internal static class WindowApi
{
    /// <summary>
    /// The form's normal bounds, also while it is minimised or maximised.
    /// </summary>
    internal static string GetPlacement(IntPtr handle)
    {
        Point location = Point.Empty;
        Size size = Size.Empty;
        Form form = Control.FromHandle(handle) as Form;

        if (form != null)
        {
            new WindowPlacementTracker().GetRestoredPlacement(form, ref location, ref size);
        }

        return string.Format(CultureInfo.InvariantCulture, "{0},{1},{2},{3}", location.X, location.Y, size.Width, size.Height);
    }

    /// <summary>
    /// Returns false, leaving the form alone, for empty or unreadable text and for bounds on no
    /// screen.
    /// </summary>
    internal static bool RestorePlacement(IntPtr handle, string placement)
    {
        Form form = Control.FromHandle(handle) as Form;
        if (form == null || string.IsNullOrEmpty(placement))
        {
            return false;
        }

        string[] parts = placement.Split(',');
        int[] values = new int[4];
        if (parts.Length != values.Length)
        {
            return false;
        }

        for (int i = 0; i < values.Length; i++)
        {
            if (!int.TryParse(parts[i], NumberStyles.Integer, CultureInfo.InvariantCulture, out values[i]))
            {
                return false;
            }
        }

        return new WindowPlacementTracker().RestoreIfVisible(form, new Point(values[0], values[1]), new Size(values[2], values[3]));
    }
}
