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
        lock (syncRoot) {
            foreach (TimingReport.TimingEntry entry in entries) {
                AppendEntry(entry, ref builder);
            }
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
        startupWatch.Start();
        totalWatch.Start();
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
            return name;
        }

        internal void SetName(string value) {
            name = value;
        }

        internal long GetElapsed() {
            return elapsed;
        }

        internal void SetElapsed(long value) {
            elapsed = value;
        }
    }
}
