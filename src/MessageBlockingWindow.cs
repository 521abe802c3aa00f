using System.Windows.Forms;

internal sealed class MessageBlockingWindow : NativeWindow
{
    protected override void WndProc(ref Message m)
    {
        // 0x0008 is WM_KILLFOCUS. It is swallowed, so default processing never sees the window
        // losing focus. All other messages pass through.
        if (m.Msg != 0x0008)
        {
            base.WndProc(ref m);
        }
    }
}
