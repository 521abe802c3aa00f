/*
 * Owns the program's global hot key and the lifetime of its main window. Start checks that the
 * user configuration loads, syncs the logon Run entry, normalizes and registers the saved key
 * combination, and then subscribes to settings saves, so each later Save re-registers the hot key
 * and rewrites the Run entry. A hot key press shows the main window. An open one is refreshed and
 * brought forward; otherwise a new one runs modally, seeded from settings, and its placement, font
 * size and opacity are saved back when it closes. StopHotKey, which Dispose also calls, undoes
 * both the registration and the subscription.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Windows.Forms;
using Microsoft.Win32;
using System.Configuration;
using System.Drawing;
using log4net;
using JumpToWindow.Properties;

sealed class AppController : IDisposable
{
    const int HotKeyId = 1;

    readonly ILog logger = LogManager.GetLogger("JumpToWindow.AppController");

    HotKeyManager hotKeysHandler;

    DateTime ipcEventTimeStamp;

    /// <summary>
    /// Static, so the working set is trimmed once per process, after the first main dialog closes,
    /// however many controllers exist.
    /// </summary>
    static bool memoryTrimmed;

    /// <summary>
    /// Returns when the main window was last requested, or the default DateTime if it never has
    /// been.
    /// </summary>
    internal DateTime GetLastActivatedTime()
    {
        return this.ipcEventTimeStamp;
    }

    internal void SetLastActivatedTime(DateTime value)
    {
        this.ipcEventTimeStamp = value;
    }

    /// <summary>
    /// Returns true when the user configuration cannot be loaded. The offending file is deleted,
    /// when its name is known from the exception or its inner ConfigurationErrorsException, so a
    /// later load does not read it again; Start then gives up for this run.
    /// </summary>
    bool SettingsException()
    {
        try
        {
            // Reading any setting forces the configuration to load, and that load is what throws
            // on a corrupt file.
            bool RunOnStartup = Settings.Default.RunOnStartup;
            RunOnStartup.ToString();
        }
        catch (ConfigurationException exception)
        {
            string filePath = exception.Filename;

            if (string.IsNullOrEmpty(filePath))
            {
                ConfigurationErrorsException iEx = exception.InnerException as ConfigurationErrorsException;
                if (iEx != null)
                {
                    filePath = iEx.Filename;
                }
            }

            logger.ErrorFormat("RunOne Exiting {0}.  Configuration error.  Delete file {1}", AppInfo.GetProductName(), filePath);

            if (!string.IsNullOrEmpty(filePath)) File.Delete(filePath);

            return true;
        }

        return false;
    }

    internal bool Start(CommandLineOptions commandLineOptions)
    {
        if (SettingsException()) return false;

        Settings properties = Settings.Default;

        // The Run entry is synced before the silent check, so it matches the setting even when a
        // silent launch returns early.
        SystemHelper.SetRunOnStartup(AppInfo.GetProductName(), properties.RunOnStartup);

        // A silent launch continues only when run-on-startup is enabled; otherwise Start returns
        // false with no hot key registered.
        if (commandLineOptions.IsSilent())
        {
            if (!properties.RunOnStartup) return false;
        }

        hotKeysHandler = new HotKeyManager();
        hotKeysHandler.AddHotKeyPressedHandler(new EventHandler<HotKeyManager.HotKeyEventArgs>(OnHotKeyPressed));

        // The normalized values are assigned to the settings object but not saved here; they
        // persist with the next Save.
        using (HotKeyNormalizer hotKeys = new HotKeyNormalizer())
        {
            properties.HotKeyJWModAlt = hotKeys.NormalizeAlt(properties.HotKeyJWModAlt);
            properties.HotKeyJWModCtrl = hotKeys.NormalizeCtrl(properties.HotKeyJWModCtrl);
            properties.HotKeyJWModShift = hotKeys.NormalizeShift(properties.HotKeyJWModShift);
            properties.HotKeyJWModWin = hotKeys.NormalizeWin(properties.HotKeyJWModWin);

            properties.HotKeyJWKey = hotKeys.NormalizeKey(properties.HotKeyJWKey);

            // Always save them uppercase.
            properties.HotKeyJWKey = properties.HotKeyJWKey.ToUpperInvariant();
        }

        register_hotkeys();

        // Subscribed only after the first registration. From here on, every Settings.Save,
        // including the one in SetJumpToRuntimeData, calls register_hotkeys and rewrites the Run
        // entry.
        properties.SettingsSaving += Settings_SettingsSaving;

        return true;
    }

    internal void StopHotKey()
    {
        // The null check lets this run more than once, so Dispose after StopHotKey does nothing
        // more.
        if (hotKeysHandler != null)
        {
            hotKeysHandler.ReleaseHotKey(HotKeyId);
            hotKeysHandler.Dispose();
            hotKeysHandler = null;
            // A later save has no hot key left to re-register.
            Settings.Default.SettingsSaving -= Settings_SettingsSaving;
        }
    }

    public void Dispose()
    {
        StopHotKey();
    }

    internal void OnHotKeyPressed(object sender, HotKeyManager.HotKeyEventArgs e)
    {
        logger.DebugFormat("hotKeysHandler_MessageReceived");
        ShowMainWindow();
    }

    void register_hotkeys()
    {
        // The id's current registration is released first, so the saved combination takes its
        // place on every re-registration.
        hotKeysHandler.ReleaseHotKey(HotKeyId);

        Settings properties = Settings.Default;

        bool success = hotKeysHandler.SetPropertiesJW(HotKeyId, properties.HotKeyJWModAlt, properties.HotKeyJWModCtrl,
                properties.HotKeyJWModShift, properties.HotKeyJWModWin, properties.HotKeyJWKey);
        // Failure is only shown to the user and is not returned, so Start still returns true.
        if (!success)
        {
            string modifiers = HotKeyManager.GetModifiersKeysCode(
                properties.HotKeyJWModAlt, properties.HotKeyJWModCtrl, properties.HotKeyJWModShift, properties.HotKeyJWModWin, properties.HotKeyJWKey);

            MessageBox.Show(string.Format(CultureInfo.CurrentCulture,
                "Unable to set hot key {0} for {1}.\r\n\r\nThe hot key is already registered for use by another application.\r\n\r\nMulti user or remote session terminal services can cause problems.", modifiers, AppInfo.GetProductName()
            ), AppInfo.GetProductName(), MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
    }

    void Settings_SettingsSaving(object sender, CancelEventArgs e)
    {
        register_hotkeys();

        Settings properties = Settings.Default;

        SystemHelper.SetRunOnStartup(AppInfo.GetProductName(), properties.RunOnStartup);
    }

    internal void ShowMainWindow()
    {
        // Stamped on every request, including when an existing window is reused.
        ipcEventTimeStamp = DateTime.Now;

        // Looked up by form name. A press while the modal window is already open takes this branch
        // instead of opening a second one.
        MainForm existingForm = Application.OpenForms["MainWindow"] as MainForm;
        if (existingForm != null)
        {
            existingForm.RefreshWindows(true);
            if (existingForm.WindowState == FormWindowState.Minimized) existingForm.WindowState = FormWindowState.Normal;
            existingForm.Activate();
            // Returns without saving; only the call that opened the dialog saves the snapshot,
            // once the dialog closes.
            return;
        }

        // Not using existing one. Remember the propertise from last run.
        using (MainForm jumpTo = new MainForm(GetJumpToRuntimeData()))
        {
            jumpTo.ShowDialog();

            // A null snapshot means nothing changed, and SetJumpToRuntimeData then skips the save.
            this.SetJumpToRuntimeData(jumpTo.GetChangedSnapshot());
        }

        if (!memoryTrimmed)
        {
            memoryTrimmed = true;
            SystemHelper.TrimMemory();
        }
    }

    internal static void ShowPrefsDialog(IWin32Window win32Window)
    {
        // Same single-instance rule as the main window: an open preferences form is only
        // activated.
        Form existingForm = Application.OpenForms["PrefsForm"];
        if (existingForm != null)
        {
            existingForm.Activate();
            return;
        }
        using (PrefsForm prefsForm = new PrefsForm())
        {
            prefsForm.ShowDialog(win32Window);
        }
    }

    internal static void OpenHomePage()
    {
        SystemHelper.OpenUrl(AppInfo.GetBaseURL());
    }

    internal static void OpenProjectPage()
    {
        SystemHelper.OpenUrl(GetProjectUrl());
    }

    internal static string GetProjectUrl()
    {
        return AppInfo.GetBaseURL() + @"version/" + AppInfo.GetVersion();
    }

    internal static void ShowAboutBox(IWin32Window win32Window)
    {
        // The 64 by 64 icon is disposed in finally even if the about box throws.
        Icon icon = new Icon(ImageResources.GetIcon(), 64, 64);
        try
        {
            AboutDialog2.ShowAbout(win32Window, AppContext.GetCurrent().GetVersionText(), GetProjectUrl(), icon);
        }
        finally
        {
            icon.Dispose();
        }
    }

    JumpToRuntimeData GetJumpToRuntimeData()
    {
        Settings properties = Settings.Default;

        JumpToRuntimeData runtimeData = new JumpToRuntimeData();
        runtimeData.SetPlacement(properties.FindPlc);
        runtimeData.SetFontSize(properties.LVFontSize);
        // Decimal.ToInt32 truncates toward zero, so a stored opacity of 85.7 becomes 85.
        runtimeData.SetOpacity(Decimal.ToInt32(properties.JumpToWindowFormOpacity));
        runtimeData.SetAutoPreviewDelay(properties.AutoPreviewDelay);
        runtimeData.SetEnableAutoPreview(properties.EnableAutoPreview);
        runtimeData.SetEnableAutoPreviewRdp(properties.EnableAutoPreviewRDP);
        runtimeData.SetCenterOnActiveMonitor(properties.CenterOnActiveMonitor);
        return runtimeData;
    }

    /// <summary>
    /// Only placement, font size and opacity are written back; the preview and centering settings
    /// are read but never saved here. Null means nothing changed and skips the save.
    /// </summary>
    void SetJumpToRuntimeData(JumpToRuntimeData runtimeData)
    {
        if (runtimeData == null)
        {
            return;
        }

        Settings properties = Settings.Default;

        properties.FindPlc = runtimeData.GetPlacement();
        properties.LVFontSize = runtimeData.GetFontSize();
        properties.JumpToWindowFormOpacity = runtimeData.GetOpacity();

        // Save them.
        properties.Save();
    }
}
