internal sealed class TimingReport {
    private readonly object syncRoot = new object();
    private System.Diagnostics.Stopwatch startupWatch = new System.Diagnostics.Stopwatch();
    private System.Diagnostics.Stopwatch totalWatch = new System.Diagnostics.Stopwatch();
    private System.Collections.Generic.List<TimingReport.TimingEntry> entries = new System.Collections.Generic.List<TimingReport.TimingEntry>();

    internal TimingReport() {
        StartTimers();
    }

    internal string BuildReport() {
        System.Text.StringBuilder builder = new System.Text.StringBuilder();
        object lockObject = syncRoot;
        System.Threading.Monitor.Enter(lockObject);
        try {
            foreach (TimingReport.TimingEntry entry in entries) {
                AppendEntry(entry, ref builder);
            }
        }
        finally {
            System.Threading.Monitor.Exit(lockObject);
        }
        TimingReport.TimingEntry total = new TimingReport.TimingEntry();
        total.SetName(ResourceStrings.GetString(2015090164));
        total.SetElapsed(totalWatch.ElapsedMilliseconds);
        AppendEntry(total, ref builder);
        return builder.ToString();
    }

    /// <summary>
    /// Records the name with the milliseconds since the previous mark, or since the report began.
    /// </summary>
    internal void Mark(string name) {
        TimingReport.TimingEntry entry = new TimingReport.TimingEntry();
        entry.SetName(name);
        lock (syncRoot) {
            entry.SetElapsed(startupWatch.ElapsedMilliseconds);
            startupWatch.Restart();
            entries.Add(entry);
        }
    }

    private void StartTimers() {
        {
            startupWatch.Start();
        }
        {
            totalWatch.Start();
        }
    }

    private static void AppendEntry(TimingReport.TimingEntry entry, ref System.Text.StringBuilder builder) {
        builder.Append(entry.GetName());
        builder.Append(ResourceStrings.GetString(2015090157));
        builder.Append(entry.GetElapsed().ToString());
        builder.Append(ResourceStrings.GetString(2015090146));
    }

    private sealed class TimingEntry {
        private string name;
        private long elapsed;

        internal string GetName() {
            {
                return name;
            }
        }

        internal void SetName(string value) {
            name = value;
        }

        internal long GetElapsed() {
            {
                return elapsed;
            }
        }

        internal void SetElapsed(long value) {
            elapsed = value;
        }
    }
}

[System.CodeDom.Compiler.GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
[System.Diagnostics.DebuggerNonUserCode]
internal sealed class ImageResources {
    private static System.Resources.ResourceManager resourceManager;
    private static System.Globalization.CultureInfo resourceCulture;

    internal static System.Resources.ResourceManager GetResourceManager() {
        if (resourceManager == null) {
            resourceManager = new System.Resources.ResourceManager(ResourceStrings.GetString(2015088826), typeof(ImageResources).Assembly);
        }
        return resourceManager;
    }

    internal static System.Globalization.CultureInfo GetCulture() {
        return resourceCulture;
    }

    internal static void SetCulture(System.Globalization.CultureInfo value) {
        resourceCulture = value;
    }

    internal static System.Drawing.Bitmap GetBitmapOne() {
        return (System.Drawing.Bitmap)GetResourceManager().GetObject(ResourceStrings.GetString(2015088817), resourceCulture);
    }

    internal static System.Drawing.Bitmap GetBitmapTwo() {
        return (System.Drawing.Bitmap)GetResourceManager().GetObject(ResourceStrings.GetString(2015088803), resourceCulture);
    }

    internal static System.Drawing.Bitmap GetBitmapThree() {
        return (System.Drawing.Bitmap)GetResourceManager().GetObject(ResourceStrings.GetString(2015088857), resourceCulture);
    }

    internal static System.Drawing.Bitmap GetBitmapFour() {
        return (System.Drawing.Bitmap)GetResourceManager().GetObject(ResourceStrings.GetString(2015088844), resourceCulture);
    }

    internal static System.Drawing.Icon GetIcon() {
        return (System.Drawing.Icon)GetResourceManager().GetObject(ResourceStrings.GetString(2015088895), resourceCulture);
    }
}

internal sealed class MeasurementRecord {
    private string title;
    private float weight;
    private int count;
    private int index;
    private bool enabled;
    private bool visible;
    private bool locked;

    internal string GetTitle() {
        {
            return title;
        }
    }

    internal void SetTitle(string value) {
        title = value;
    }

    internal float GetWeight() {
        {
            return weight;
        }
    }

    internal void SetWeight(float value) {
        weight = value;
    }

    internal int GetCount() {
        {
            return count;
        }
    }

    internal void SetCount(int value) {
        count = value;
    }

    internal int GetIndex() {
        {
            return index;
        }
    }

    internal void SetIndex(int value) {
        index = value;
    }

    internal bool GetEnabled() {
        {
            return enabled;
        }
    }

    internal void SetEnabled(bool value) {
        enabled = value;
    }

    internal bool GetVisible() {
        {
            return visible;
        }
    }

    internal void SetVisible(bool value) {
        visible = value;
    }

    internal bool GetLocked() {
        {
            return locked;
        }
    }

    internal void SetLocked(bool value) {
        locked = value;
    }

    public override bool Equals(object obj) {
        MeasurementRecord other = obj as MeasurementRecord;
        if (other != null) {
            if (GetTitle() == other.GetTitle()) {
                if (GetWeight() == other.GetWeight()) {
                    if (GetCount() == other.GetCount()) {
                        if (GetIndex() == other.GetIndex()) {
                            if (GetEnabled() == other.GetEnabled()) {
                                if (GetVisible() == other.GetVisible()) {
                                    return GetLocked() == other.GetLocked();
                                }
                            }
                        }
                    }
                }
            }
        }
        return false;
    }

    public override int GetHashCode() {
        int hash = (2045332559 + System.Collections.Generic.EqualityComparer<string>.Default.GetHashCode(GetTitle())) * -1521134295;
        hash = (hash + GetWeight().GetHashCode()) * -1521134295;
        hash = (hash + GetCount().GetHashCode()) * -1521134295;
        hash = (hash + GetIndex().GetHashCode()) * -1521134295;
        hash = (hash + GetEnabled().GetHashCode()) * -1521134295;
        hash = (hash + GetVisible().GetHashCode()) * -1521134295;
        return hash + GetLocked().GetHashCode();
    }
}

internal static class WindowEnumerator {
    internal static System.Collections.Generic.List<WindowEntry> EnumerateWindows() {
        WindowEnumerator.EnumerationState state = new WindowEnumerator.EnumerationState();
        state.Log = log4net.LogManager.GetLogger(ResourceStrings.GetString(2015085027));
        state.Matches = new System.Collections.Generic.List<WindowEntry>();
        state.Visited = 0;
        JumpToWindow.NativeMethods.co callback = new JumpToWindow.NativeMethods.co(state.OnWindowFound);
        System.Diagnostics.Stopwatch stopwatch = System.Diagnostics.Stopwatch.StartNew();
        JumpToWindow.NativeMethods.aae(callback, System.IntPtr.Zero);
        stopwatch.Stop();
        state.Log.DebugFormat(ResourceStrings.GetString(2015084825), (object)stopwatch.ElapsedMilliseconds, (object)state.Visited);
        return state.Matches;
    }

    private sealed class EnumerationState {
        public int Visited;
        public log4net.ILog Log;
        public System.Collections.Generic.List<WindowEntry> Matches;

        internal bool OnWindowFound(System.IntPtr handle, System.IntPtr parameter) {
            if (handle != System.IntPtr.Zero) {
                WindowEntry entry;
                System.Diagnostics.Stopwatch stopwatch;
                bool accepted;
                int visited = Visited;
                Visited = visited + 1;
                entry = new WindowEntry();
                stopwatch = System.Diagnostics.Stopwatch.StartNew();
                accepted = entry.ph(handle);
                stopwatch.Stop();
                if (stopwatch.ElapsedMilliseconds > 1L) {
                    Log.DebugFormat(ResourceStrings.GetString(2015085007), new object[]{entry.getTitle(), entry.getProcessName(), entry.getHandle(), stopwatch.ElapsedMilliseconds});
                }
                if (accepted) {
                    Matches.Add(entry);
                }
            }
            return true;
        }
    }
}
