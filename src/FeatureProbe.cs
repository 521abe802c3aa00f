using System.Windows.Forms;

/// <summary>
/// Checks how this system sizes the list form's filter box.
/// </summary>
internal sealed class FeatureProbe
{
    private readonly Form form;

    internal FeatureProbe(Form form)
    {
        this.form = form;
    }

    /// <summary>
    /// True when the single-line filter box is not as high as the Go to button (the form's accept
    /// button), so the box must be multi-line to take the button's height.
    /// </summary>
    internal bool Detect()
    {
        Control button = form.AcceptButton as Control;
        if (button == null)
        {
            return false;
        }

        foreach (Control control in form.Controls)
        {
            TextBox textBox = control as TextBox;
            if (textBox != null)
            {
                return textBox.Height != button.Height;
            }
        }

        return false;
    }
}
