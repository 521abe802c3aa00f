using System;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;

/// <summary>
/// Registers global hot keys on a hidden window of its own and raises the pressed handler when one
/// fires; dispose to destroy the window.
/// </summary>
sealed class HotKeyManager : NativeWindow, IDisposable
{
    const int MOD_ALT = 0x0001;
    const int MOD_CONTROL = 0x0002;
    const int MOD_SHIFT = 0x0004;
    const int MOD_WIN = 0x0008;
    const int WM_HOTKEY = 0x0312;

    event EventHandler<HotKeyEventArgs> hotKeyPressed;

    internal HotKeyManager()
    {
        // An empty caption rather than none, which Mono's window creation cannot take.
        CreateParams createParams = new CreateParams();
        createParams.Caption = string.Empty;
        CreateHandle(createParams);
    }

    internal void AddHotKeyPressedHandler(EventHandler<HotKeyEventArgs> handler)
    {
        hotKeyPressed += handler;
    }

    /// <summary>
    /// Registers key (a Keys name, any case) with the given modifiers under id; false when the
    /// name is not a key or the combination is already taken.
    /// </summary>
    internal bool SetPropertiesJW(int id, bool alt, bool ctrl, bool shift, bool win, string key)
    {
        // Only the name of a virtual key is a key: not a number, nor "None", a modifier such as
        // "Control" or a mask.
        if (key == null || !Array.Exists(Enum.GetNames(typeof(Keys)), name => string.Equals(name, key, StringComparison.OrdinalIgnoreCase)))
        {
            return false;
        }
        Keys keyCode = (Keys)Enum.Parse(typeof(Keys), key, true);
        if (keyCode == Keys.None || keyCode > Keys.OemClear)
        {
            return false;
        }

        int modifiers = 0;
        if (alt) modifiers |= MOD_ALT;
        if (ctrl) modifiers |= MOD_CONTROL;
        if (shift) modifiers |= MOD_SHIFT;
        if (win) modifiers |= MOD_WIN;

        return RegisterHotKey(Handle, id, modifiers, (int)keyCode);
    }

    internal void ReleaseHotKey(int id)
    {
        // Nothing registered under id is no error.
        UnregisterHotKey(Handle, id);
    }

    /// <summary>
    /// Names the combination for messages, such as "Ctrl+Alt+J".
    /// </summary>
    internal static string GetModifiersKeysCode(bool alt, bool ctrl, bool shift, bool win, string key)
    {
        StringBuilder builder = new StringBuilder();
        if (ctrl) builder.Append("Ctrl+");
        if (alt) builder.Append("Alt+");
        if (shift) builder.Append("Shift+");
        if (win) builder.Append("Win+");
        builder.Append(key);
        return builder.ToString();
    }

    protected override void WndProc(ref Message m)
    {
        if (m.Msg == WM_HOTKEY)
        {
            EventHandler<HotKeyEventArgs> handler = hotKeyPressed;
            if (handler != null)
            {
                handler(this, new HotKeyEventArgs());
            }
            return;
        }

        base.WndProc(ref m);
    }

    public void Dispose()
    {
        try
        {
            DestroyHandle();
        }
        catch (InvalidCastException)
        {
            // Mono's X11 driver takes every window for a control's and cannot destroy a plain
            // NativeWindow; detach it instead, leaving the hidden window to the process's end.
            ReleaseHandle();
        }
    }

    [DllImport("user32.dll")]
    static extern bool RegisterHotKey(IntPtr hWnd, int id, int fsModifiers, int vk);

    [DllImport("user32.dll")]
    static extern bool UnregisterHotKey(IntPtr hWnd, int id);

    /// <summary>
    /// Raised for a pressed hot key.
    /// </summary>
    internal sealed class HotKeyEventArgs : EventArgs
    {
    }
}
