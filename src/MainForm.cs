/*
 * Lists open top-level windows and lets the user filter them by typing, pick one and switch to it,
 * close one or all matches, or preview the selection with a highlight overlay. Settings arrive
 * through the constructor and are applied on Load; a snapshot taken on Load and another on
 * FormClosing are compared by GetChangedSnapshot. RefreshWindows fills the `windows` cache, and
 * updateFilter turns it into `filteredWindows` and list rows that share one index order. When auto
 * preview is on, scanTimer ticks call checkOverlay, which shows the overlay once a selection has
 * held still longer than scanTimeoutMs.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using System.Diagnostics;
using log4net;

internal sealed partial class MainForm : Form
{
    private const int WM_KEYDOWN = 0x100;

    /// <summary>
    /// Options passed to the constructor; the auto-preview and centring flags are always read from
    /// here, never from the snapshots.
    /// </summary>
    private JumpToRuntimeData settings;
    /// <summary>
    /// Set in the Load handler after ApplySettings, so it reflects the restored placement, font and
    /// opacity.
    /// </summary>
    private JumpToRuntimeData homeSettings; // Settings when the user first opens the UI
    /// <summary>
    /// Assigned only in the FormClosing handler, so it is null until the form closes.
    /// </summary>
    private JumpToRuntimeData lastUsedSettings; // Settings last time the user used the UI
    private List<WindowEntry> windows = new List<WindowEntry>();
    /// <summary>
    /// Parallel to windowsListView.Items: row i is filteredWindows[i], which is what
    /// ActivateWindow, closeSelectedWindow and the overlay methods depend on.
    /// </summary>
    private List<WindowEntry> filteredWindows;
    private MessageBlockingWindow messageBlocker;
    /// <summary>
    /// Row index updateFilter tries to select; clamped there to the list's range.
    /// </summary>
    private int moveSelected;
    private HighlightOverlay highlightForm;
    private bool multilineInput;
    /// <summary>
    /// True when `windows` has changed and the icon list must be rebuilt on the next filter pass.
    /// </summary>
    private bool filterListImages = true;
    private readonly ILog log = LogManager.GetLogger(ResourceStrings.GetString(2015084858));
    /// <summary>
    /// Restarted on each list selection change; checkOverlay compares its elapsed time with
    /// scanTimeoutMs.
    /// </summary>
    private Stopwatch selectedScanTimer = new Stopwatch();
    private bool highlightEnabled = true;
    private int scanTimeoutMs = 500;
    /// <summary>
    /// Window handle the current overlay belongs to, or zero when none is shown.
    /// </summary>
    private IntPtr lastScanHwnd = IntPtr.Zero;

    #region Construction

    internal MainForm(JumpToRuntimeData options)
    {
        log.DebugFormat("Create MainWindow");

        this.settings = options;

        InitializeComponent();

        // Gives filterImages an existing list to dispose on its first run.
        windowsListView.SmallImageList = new ImageList();

        messageBlocker = new MessageBlockingWindow();
        multilineInput = new FeatureProbe(this).Detect();

        if (multilineInput)
        {
            // AcceptsReturn false keeps Enter going to the AcceptButton (goToWindowButton) instead
            // of inserting a line break; height and top are matched to that button.
            textInput.Multiline = true;
            textInput.AcceptsReturn = false;
            textInput.Height = goToWindowButton.Height;
            textInput.Top = goToWindowButton.Top;
        }
    }

    /// <summary>
    /// Returns null when nothing changed since Load, else the closing snapshot. Call only after the
    /// form has closed, because lastUsedSettings is null before then.
    /// </summary>
    internal JumpToRuntimeData GetChangedSnapshot()
    {
        if (lastUsedSettings.Equals(homeSettings))
        {
            return null;
        }

        return lastUsedSettings;
    }

    private void ApplySettings(JumpToRuntimeData options)
    {
        // Centring on the active monitor, or a placement that cannot be restored, centres the form.
        if (options.GetCenterOnActiveMonitor() || !WindowApi.RestorePlacement(this.Handle, options.GetPlacement()))
        {
            CenterToScreen();
        }

        SetFontSize(options.GetFontSize());
        SetCurrentTransparency(options.GetOpacity());

        // Delay is clamped to 0..10000 ms; for example 25000 becomes 10000 and -5 becomes 0.
        scanTimeoutMs = Math.Min(10000, Math.Max(0, settings.GetAutoPreviewDelay()));
        // Remote sessions use their own auto-preview switch, so preview can be on locally and off
        // over RDP.
        highlightEnabled = System.Windows.Forms.SystemInformation.TerminalServerSession ? this.settings.GetEnableAutoPreviewRdp() : this.settings.GetEnableAutoPreview();
    }

    /// <summary>
    /// Builds a snapshot of the live placement, font size and opacity, and copies the remaining
    /// flags unchanged from `settings`.
    /// </summary>
    private JumpToRuntimeData GetCurrentOptions()
    {
        JumpToRuntimeData options = new JumpToRuntimeData();
        options.SetPlacement(WindowApi.GetPlacement(this.Handle));
        options.SetFontSize(windowsListView.Font.Size);
        options.SetOpacity(GetCurrentTransparency());
        options.SetAutoPreviewDelay(this.settings.GetAutoPreviewDelay());
        options.SetEnableAutoPreview(this.settings.GetEnableAutoPreview());
        options.SetEnableAutoPreviewRdp(this.settings.GetEnableAutoPreviewRdp());
        options.SetCenterOnActiveMonitor(this.settings.GetCenterOnActiveMonitor());
        return options;
    }

    /// <summary>
    /// Returns true when the form should stay open. Licensed contexts only hide the tablet button;
    /// otherwise the startup dialog decides, and a false result closes the form.
    /// </summary>
    private bool Initialize()
    {
        AppContext context = AppContext.GetCurrent();

        if (context.IsLicensed())
        {
            touchModeExitButton.Hide();
            return true;
        }

        AboutDialog dialog = new AboutDialog(context, AppHost.GetInstance().GetStartCount());
        Icon icon = new Icon(ImageResources.GetIcon(), 64, 64);

        try
        {
            if (!dialog.ShowOnStartup(this, icon))
            {
                Close();
                return false;
            }
        }
        finally
        {
            // Disposed in finally so the 64x64 icon is freed even if the dialog throws.
            icon.Dispose();
        }

        this.Text = this.Text + " " + context.GetStatusText();
        return true;
    }
    #endregion Construction

    internal void RefreshWindows(bool refilter)
    {
        TimingReport timer = new TimingReport();

        // Only the cache is replaced; the visible list stays stale when refilter is false until
        // the next filter update.
        windows = WindowEnumerator.EnumerateWindows();
        filterListImages = true;

        timer.Mark(ResourceStrings.GetString(2015084883));

        if (refilter)
        {
            updateFilter();
        }

        timer.Mark(ResourceStrings.GetString(2015084899));
        log.DebugFormat(ResourceStrings.GetString(2015084696), refilter, timer.BuildReport());
    }

    #region Filter
    /// <summary>
    /// Rebuilds the small image list from the current `windows`, keying each icon by the window
    /// handle as text so list rows can find it through ImageKey.
    /// </summary>
    private void filterImages()
    {
        ImageList imageListSmall;
        TimingReport timer = new TimingReport();

        imageListSmall = new ImageList();
        imageListSmall.ImageSize = new Size(16, 16);
        imageListSmall.ColorDepth = ColorDepth.Depth32Bit;

        timer.Mark("imagelist setup");

        foreach (WindowEntry window in this.windows)
        {
            if (window.getIcon() != IntPtr.Zero)
            {
                Stopwatch convertTimer = Stopwatch.StartNew();
                Icon windowIcon = Icon.FromHandle(window.getIcon());
                try
                {
                    convertTimer.Stop();
                    Stopwatch addTimer = Stopwatch.StartNew();
                    imageListSmall.Images.Add(window.getHandle().ToString(), windowIcon);
                    addTimer.Stop();

                    // Only conversions or adds slower than 1 ms are logged, which keeps the debug
                    // log short.
                    if (convertTimer.ElapsedMilliseconds > 1 || addTimer.ElapsedMilliseconds > 1)
                    {
                        log.DebugFormat(ResourceStrings.GetString(2015084672), window.getHandle(), convertTimer.ElapsedMilliseconds, addTimer.ElapsedMilliseconds);
                    }
                }
                catch (Exception e)
                {
                    // A failing icon is logged and skipped; its row then shows no image and the
                    // loop continues.
                    log.Debug("icon error", e);
                }
                finally
                {
                    if (windowIcon != null)
                    {
                        windowIcon.Dispose();
                    }
                }
            }
        }
        timer.Mark("foreach done");

        // The old list is disposed before the new one is assigned; the constructor's empty list
        // makes this valid on the first call.
        windowsListView.SmallImageList.Dispose();

        timer.Mark("disposed, next");

        try
        {
            windowsListView.SmallImageList = imageListSmall;
        }
        catch (Exception e)
        {
            log.Debug("imagelist error", e);
        }

        timer.Mark("done");
        log.DebugFormat("Image update took {0} ms", timer.BuildReport());
    }

    private void filterUpdateHandler(object sender, EventArgs e)
    {
        moveSelected = 0;

        updateFilter();
    }

    /// <summary>
    /// Rebuilds the visible rows from the current text filter, keeping filteredWindows and the list
    /// in the same order.
    /// </summary>
    private void updateFilter()
    {
        List<WindowEntry> matchingWindows = new List<WindowEntry>();
        WindowFilter.Apply(GetFilter(), windows, ref matchingWindows);

        // Rows are built before BeginUpdate so the list is cleared and refilled in one repaint.
        ListViewItem[] items = new ListViewItem[matchingWindows.Count];
        var itemsIndex = 0;
        foreach (WindowEntry window in matchingWindows)
        {
            ListViewItem listViewItem = new ListViewItem(window.getTitle());
            listViewItem.ImageKey = window.getHandle().ToString();
            items[itemsIndex++] = listViewItem;
        }

        this.filteredWindows = matchingWindows;

        windowsListView.BeginUpdate();
        windowsListView.Items.Clear();

        if (filterListImages)
        {
            // Images are rebuilt inside the update block, before the rows are added, so every
            // ImageKey resolves against the new list.
            filterImages();
            filterListImages = false;
        }

        windowsListView.Items.AddRange(items);

        // With no rows, Min(moveSelected, -1) is -1 and Max gives 0, so the next check fails and
        // any overlay is removed; with 3 rows and moveSelected 7, row 2 is selected.
        int selectedIndex = Math.Max(0, Math.Min(moveSelected, windowsListView.Items.Count - 1));
        if (selectedIndex < windowsListView.Items.Count)
        {
            OverlaySelectIndex(windowsListView, selectedIndex, true);
        }
        else
        {
            cleanupOverlay();
        }

        windowsListView.EndUpdate();

        goToWindowButton.Enabled = windowsListView.Items.Count > 0;

        // A single match shows no count, so the status bar stays blank for 0 or 1 rows.
        if (windowsListView.Items.Count >= 2)
        {
            statusBar.Text = String.Format(CultureInfo.CurrentCulture, "Match {0}", windowsListView.Items.Count);
        }
        else
        {
            statusBar.Text = string.Empty;
        }
    }

    /// <summary>
    /// Out-of-range indexes are ignored. Only selecting scrolls the row into view; deselecting
    /// leaves the scroll position alone.
    /// </summary>
    private static void OverlaySelectIndex(ListView listView, int index, bool select)
    {
        if (index < 0 || index >= listView.Items.Count)
        {
            return;
        }

        listView.Items[index].Selected = select;
        listView.Items[index].Focused = select;

        if (select)
        {
            listView.Items[index].EnsureVisible();
        }
    }

    private string GetFilter()
    {
        return textInput.Text;
    }
    #endregion Filter

    private void windowsListView_ItemActivate(object sender, EventArgs e)
    {
        ActivateWindow();
    }

    private void ActivateWindow()
    {
        if (windowsListView.SelectedItems.Count <= 0)
        {
            return;
        }

        int selectedIndex = windowsListView.SelectedItems[0].Index;
        // Relies on filteredWindows matching the row order set by updateFilter.
        filteredWindows[selectedIndex].activate();

        // The form closes before the host is told a window was activated.
        Close();
        AppHost.GetInstance().OnWindowActivated();
    }

    #region Keyboard handling
    protected override bool ProcessDialogKey(Keys keyData)
    {
        // Only a bare Escape closes the form; Escape with any modifier goes on to the base
        // handling.
        if (Control.ModifierKeys == Keys.None && keyData == Keys.Escape)
        {
            Close();
            return true;
        }

        return base.ProcessDialogKey(keyData);
    }

    /// <summary>
    /// Form-level KeyDown, seen before the child controls because KeyPreview is set.
    /// </summary>
    private void mainWindow_KeyboardDialogHook(object sender, KeyEventArgs e)
    {
        if (e.KeyCode == Keys.OemPeriod && e.Control)
        {
            showMenu();

            e.Handled = true;
            e.SuppressKeyPress = true;
        }
        else if (e.Alt)
        {
            // Any key event with Alt held removes the overlay.
            cleanupOverlay(); // Make overlay disappear e.g. on alt-tab (which greys it out)
        }
    }

    private void mainWindow_KeyDownDialogHook(object sender, KeyEventArgs e)
    {
        // The list view's own handler catches Ctrl+J and Ctrl+K first and marks them handled
        // without suppressing the key press; every other key falls through to the shared hook.
        if (e.Control && e.KeyCode == Keys.J)
        {
            // Allow movement using Ctrl + J,K to mirror Vim navigation
            TrackSelection(windowsListView, 1);
            e.Handled = true;
            return;
        }
        else if (e.Control && e.KeyCode == Keys.K)
        {
            TrackSelection(windowsListView, -1);
            e.Handled = true;
            return;
        }

        mainWindow_KeyDownHook(sender, e);
    }

    /// <summary>
    /// Shared by the text box and list view. Branch order matters: Ctrl+Shift+W must be tested
    /// before Ctrl+W, which would also match with Shift held.
    /// </summary>
    private void mainWindow_KeyDownHook(object sender, KeyEventArgs e)
    {
        bool hooked = true;

        if (e.Control && e.Shift && e.KeyCode == Keys.W)
        {
            requestCloseSelectedWindows();
        }
        else if (e.Control && e.KeyCode == Keys.W)
        {
            closeSelectedWindow();
        }
        else if (e.Control && e.KeyCode == Keys.P)
        {
            CycleHighlightOverlay();
        }
        else if (e.KeyCode == Keys.Down || (e.Control && e.KeyCode == Keys.J))
        {
            TrackSelection(windowsListView, 1);
        }
        else if (e.KeyCode == Keys.Up || (e.Control && e.KeyCode == Keys.K))
        {
            TrackSelection(windowsListView, -1);
        }
        else if (e.Control && (e.KeyCode == Keys.Oemplus || e.KeyCode == Keys.Add))
        {
            changeFontSize(1);
        }
        else if (e.Control && (e.KeyCode == Keys.OemMinus || e.KeyCode == Keys.Subtract))
        {
            changeFontSize(-1);
        }
        else if (e.Control && e.KeyCode >= Keys.D1 && e.KeyCode <= Keys.D9)
        {
            // D1 through D9 are consecutive key codes, so Ctrl+1 gives index 0 and Ctrl+9 gives
            // index 8; indexes past the last row do nothing.
            int index = (int)e.KeyCode - (int)Keys.D0 - 1; // Ctrl+1 = first result, etc.

            if (index < windowsListView.Items.Count)
            {
                OverlaySelectIndex(windowsListView, index, true);
                ActivateWindow();
            }
        }
        else
        {
            hooked = false;
        }

        // Only recognised shortcuts are consumed; other keys reach the control, so typing still
        // edits the filter.
        if (hooked)
        {
            e.Handled = true;
            e.SuppressKeyPress = true;
        }
    }

    /// <summary>
    /// Moves one row at a time with no wrap-around: from row 0 a step of -1 gives -1 and is
    /// ignored, and the same holds past the last row. Nothing happens when no row is selected.
    /// </summary>
    private static void TrackSelection(ListView listView, int step)
    {
        if (listView.SelectedIndices.Count > 0)
        {
            int newSelection = listView.SelectedIndices[0] + step;

            if (newSelection < listView.Items.Count)
            {
                if (newSelection >= 0)
                {
                    OverlaySelectIndex(listView, newSelection, true);
                }
            }
        }
    }

    private void closeSelectedWindow()
    {
        if (windowsListView.SelectedItems.Count <= 0)
        {
            return;
        }

        // Stores the row position so the refilter reselects the same position, clamped if the list
        // got shorter.
        moveSelected = windowsListView.SelectedItems[0].Index;

        filteredWindows[moveSelected].requestClose();

        updateFilter();
    }

    private void requestCloseSelectedWindows()
    {
        if (filteredWindows.Count == 0)
        {
            return;
        }

        // Only Yes proceeds; No, Cancel and closing the box all leave every window alone.
        DialogResult result = MessageBox.Show(this, string.Format(CultureInfo.CurrentCulture, "Really attempt to close the {0} windows listed?", filteredWindows.Count), AppInfo.GetProductName(), MessageBoxButtons.YesNoCancel, MessageBoxIcon.Exclamation);

        if (result == DialogResult.Yes)
        {
            // Potentially lethal
            foreach (var window in filteredWindows)
            {
                window.requestClose();
            }

            updateFilter();
        }
    }
    #endregion Keyboard handling

    #region Font size and transparency
    private void changeFontSize(int step)
    {
        SetFontSize(windowsListView.Font.Size + step);
    }

    /// <summary>
    /// A size of 0 returns 0 and keeps the current font. Other sizes are clamped, so 3 becomes 4
    /// and 72 becomes 50, and a new font is built in the list's family.
    /// </summary>
    private float SetFontSize(float size)
    {
        if (size == 0f)
        {
            return 0f;
        }

        float fontSize = clampFontSize(size);
        Font font = new Font(windowsListView.Font.FontFamily, fontSize);
        windowsListView.Font = font;
        return fontSize;
    }

    private float clampFontSize(float size)
    {
        return Math.Min(Math.Max(size, 4f), 50f);
    }

    /// <summary>
    /// Allowed outside remote sessions, or inside one when the RDP auto-preview option is on.
    /// </summary>
    private bool isTransparencyAllowed()
    {
        if (this.settings.GetEnableAutoPreviewRdp())
        {
            return true;
        }

        return !SystemInformation.TerminalServerSession;
    }

    private int SetCurrentTransparency(int transparency)
    {
        // Zero or a disallowed session hides the opacity spinner and returns 0 without changing
        // Opacity.
        if (transparency == 0 || !isTransparencyAllowed())
        {
            sizeUpDown.Hide();
            return 0;
        }

        // Clamped to 60..100, the spinner's range: 45 gives 60, so Opacity becomes 0.6. Setting
        // the spinner's Value to its current value raises no ValueChanged, so calls made from that
        // handler do not loop.
        int value = clampTransparency(transparency);
        Opacity = value / 100d;
        sizeUpDown.Value = value;
        return value;
    }

    private int GetCurrentTransparency()
    {
        // Rounds back to a percentage; for example, an Opacity of 0.85 gives 85.
        return (int)Math.Round(Opacity * 100d);
    }

    private int clampTransparency(int transparency)
    {
        return Math.Min(Math.Max(60, transparency), 100);
    }
    #endregion Font size and transparency

    #region Overlay
    /// <summary>
    /// Always removes any existing overlay first, so at most one is shown.
    /// </summary>
    private void showOverlay()
    {
        cleanupOverlay();

        if (windowsListView.SelectedItems.Count <= 0)
        {
            return;
        }

        int selectedIndex = windowsListView.SelectedItems[0].Index;

        TopMost = true; // Otherwise the overlay will cover us

        HighlightOverlay highlightWindow = new HighlightOverlay(this.Handle, filteredWindows[selectedIndex].getHandle(), filteredWindows[selectedIndex].getTitle());
        highlightWindow.showMe();
        highlightForm = highlightWindow;
        // Recording the handle makes later checkOverlay ticks see no change, and resetting the
        // stopwatch stops it until the next selection change.
        lastScanHwnd = filteredWindows[selectedIndex].getHandle();
        selectedScanTimer.Reset();
    }

    /// <summary>
    /// A no-op when no overlay exists; TopMost and lastScanHwnd are reset only when one is removed.
    /// </summary>
    private void cleanupOverlay()
    {
        if (highlightForm != null)
        {
            highlightForm.removeMe();
            highlightForm = null;
            TopMost = false;
            lastScanHwnd = IntPtr.Zero;
        }
    }

    /// <summary>
    /// Ctrl+P toggle; it works even when auto preview is off, because it bypasses checkOverlay.
    /// </summary>
    private void CycleHighlightOverlay()
    {
        if (highlightForm == null)
        {
            showOverlay();
            return;
        }

        cleanupOverlay();
    }

    /// <summary>
    /// The overlay follows the selection only after the selection has held still for longer than
    /// scanTimeoutMs. A changed selection removes the old overlay at once; a new one appears on a
    /// later tick once the stopwatch passes the delay.
    /// </summary>
    private void checkOverlay()
    {
        if (!highlightEnabled)
        {
            return;
        }

        IntPtr scanningHwnd = IntPtr.Zero;

        if (windowsListView.SelectedItems.Count > 0)
        {
            scanningHwnd = filteredWindows[windowsListView.SelectedItems[0].Index].getHandle();
        }

        if (scanningHwnd != lastScanHwnd)
        {
            cleanupOverlay();

            if (scanningHwnd != IntPtr.Zero)
            {
                if (selectedScanTimer.ElapsedMilliseconds > scanTimeoutMs)
                {
                    showOverlay();
                }
            }
        }
    }

    private void scanTimer_Tick(object sender, EventArgs e)
    {
        checkOverlay();
    }
    #endregion

    private void touchModeCloseButton_Click(object sender, EventArgs e)
    {
        MessageBox.Show(this, "Touch-friendly mode. The button to the right of this text box keeps things tidy.", AppInfo.GetProductName(), MessageBoxButtons.OK, MessageBoxIcon.Information);
        this.ActiveControl = textInput;
    }

    private void touchModeExitButton_Click(object sender, EventArgs e)
    {
        // A start count of 0 is passed here, unlike the startup path in Initialize; the form
        // closes once the dialog returns.
        AboutDialog dialog = new AboutDialog(AppContext.GetCurrent(), 0);
        Icon icon = new Icon(ImageResources.GetIcon(), 64, 64);

        try
        {
            dialog.ShowAbout(this, icon);
        }
        finally
        {
            icon.Dispose();
        }

        Close();
    }

    /// <summary>
    /// Losing focus, for example by switching apps, removes the overlay.
    /// </summary>
    private void MainWindow_Deactivate(object sender, EventArgs e)
    {
        cleanupOverlay();
    }

    private void showMenu()
    {
        // Show the menu from the centre of the menu button
        Point btnPoint = showMenuStrip.Location;
        Size btnSize = showMenuStrip.Size;
        // Offsets to the button's centre: an 18x20 button moves the point by 9 and 10.
        btnPoint.Offset(btnSize.Width / 2, btnSize.Height / 2);
        // Get the parent coordinate, convert to the screen coordinate so we can draw the Context Menu at the right position
        btnPoint = showMenuStrip.Parent.PointToScreen(btnPoint);

        // Show the context menu
        optionsMenu.Show(btnPoint);

        // Set back the focus on the text input box
        this.ActiveControl = textInput;
    }

    private void showMenuStrip_Click(object sender, EventArgs e)
    {
        showMenu();
    }

    private void showOptions_Click(object sender, EventArgs e)
    {
        AppController.ShowPrefsDialog(this);
    }

    private void helpToolStripButton2_Click(object sender, EventArgs e)
    {
        // Opens the page and then closes the switcher.
        AppController.OpenProjectPage();
        Close();
    }
}
