using System;
using System.Windows.Forms;

/// <summary>
/// The hidden form Application.Run runs: it opens the list once at start, then keeps the message
/// loop, and with it the hot key, alive. It is never shown on screen or in the taskbar.
/// </summary>
internal sealed class HiddenMainForm : Form
{
    private readonly AppController controller;
    private bool started;

    internal HiddenMainForm(AppController controller)
    {
        this.controller = controller;
        ShowInTaskbar = false;
    }

    protected override void SetVisibleCore(bool value)
    {
        // Application.Run asks to show the form; the handle is made instead, and the list is opened
        // once the message loop runs.
        if (!started)
        {
            started = true;
            CreateHandle();
            BeginInvoke(new MethodInvoker(controller.ShowMainWindow));
        }

        base.SetVisibleCore(false);
    }
}
