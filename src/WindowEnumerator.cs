internal static class WindowEnumerator {
    internal static System.Collections.Generic.List<WindowEntry> EnumerateWindows() {
        WindowEnumerator.EnumerationState state = new WindowEnumerator.EnumerationState();
        state.Log = log4net.LogManager.GetLogger(ResourceStrings.GetString(2015085027));
        state.Matches = new System.Collections.Generic.List<WindowEntry>();
        state.Visited = 0;
        JumpToWindow.NativeMethods.EnumWindowsProc callback = new JumpToWindow.NativeMethods.EnumWindowsProc(state.OnWindowFound);
        System.Diagnostics.Stopwatch stopwatch = System.Diagnostics.Stopwatch.StartNew();
        JumpToWindow.NativeMethods.EnumWindows(callback, System.IntPtr.Zero);
        stopwatch.Stop();
        state.Log.DebugFormat(ResourceStrings.GetString(2015084825), stopwatch.ElapsedMilliseconds, state.Visited);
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
                Visited++;
                entry = new WindowEntry();
                stopwatch = System.Diagnostics.Stopwatch.StartNew();
                accepted = entry.load(handle);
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
