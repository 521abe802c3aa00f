using System.ComponentModel;
using System.Windows.Forms;

/// <summary>
/// A borderless, 80 percent opaque form with no taskbar entry. HighlightOverlay sets its bounds
/// before showing it, so the designer size never appears.
/// </summary>
public sealed class OverlayForm
    : Form
{
    private IContainer components;

    public OverlayForm()
    {
        InitializeComponent();
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }

        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        this.SuspendLayout();

        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;

        ClientSize = new System.Drawing.Size(284, 262);
        ControlBox = false;
        FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
        MaximizeBox = false;
        MinimizeBox = false;
        this.Name = ResourceStrings.GetString(2015090077);
        Opacity = 0.8d;

        ShowIcon = false;
        ShowInTaskbar = false;
        SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
        this.Text = ResourceStrings.GetString(2015090077);
        this.ResumeLayout(false);
    }
}
