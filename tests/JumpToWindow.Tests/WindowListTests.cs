using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace JumpToWindow.Tests
{
    /// <summary>
    /// The window list's parts that run without hidden strings: which windows are listed, how the
    /// filter picks them, and the list form's placement text.
    /// </summary>
    public sealed class WindowListTests : IDisposable
    {
        private readonly int pid = Process.GetCurrentProcess().Id;
        private readonly string processName = Process.GetCurrentProcess().ProcessName;
        /// <summary>
        /// Kept so that Dispose can restore it for whatever runs afterwards in this process.
        /// </summary>
        private readonly string previousDesktop = Environment.GetEnvironmentVariable("USER32_DESKTOP");
        private string desktopFile;

        public void Dispose()
        {
            Environment.SetEnvironmentVariable("USER32_DESKTOP", previousDesktop);
            if (desktopFile != null)
            {
                File.Delete(desktopFile);
            }
        }

        /// <summary>
        /// Lays out the stand-in's desktop, one "visible exstyle owner title" line per window, all
        /// owned by this process; window n gets handle 0x10000 + n.
        /// </summary>
        private void UseDesktop(params string[] windows)
        {
            desktopFile = Path.GetTempFileName();
            // Each line is prefixed with this process's id, so the listed process name is this
            // process's name.
            File.WriteAllLines(desktopFile, windows.Select(w => pid + " " + w));
            Environment.SetEnvironmentVariable("USER32_DESKTOP", desktopFile);
        }

        private static IntPtr Window(int n)
        {
            // For example, window 3 gets handle 0x10003.
            return new IntPtr(0x10000 + n);
        }

        [Fact]
        public void OnlyVisibleTitledUnownedNonToolWindowsAreListedUntilClosed()
        {
            // Only the first window qualifies. The others are hidden, untitled, a tool window and
            // an owned window, in that order.
            UseDesktop("1 0 0 Editor - notes.txt", "0 0 0 Hidden", "1 0 0 ", "1 0x80 0 Tool palette", "1 0 1 Find");

            WindowEntry entry = new WindowEntry();
            // The first entry is kept so that its fields can be checked below.
            Assert.Equal(new[] { true, false, false, false, false }, Enumerable.Range(1, 5).Select(n => (n == 1 ? entry : new WindowEntry()).load(Window(n))));
            Assert.Equal(Window(1), entry.getHandle());
            Assert.Equal("Editor - notes.txt", entry.getTitle());
            Assert.Equal(processName, entry.getProcessName());
            Assert.Equal(IntPtr.Zero, entry.getIcon());

            entry.requestClose();
            // A closed window can no longer be loaded.
            Assert.False(new WindowEntry().load(Window(1)));
        }

        [Fact]
        public void FilterKeepsWindowsHoldingEveryWordInTitleOrProcessNameInOrder()
        {
            UseDesktop("1 0 0 Report.docx - Word", "1 0 0 Inbox - Mail", "1 0 0 report notes");
            List<WindowEntry> windows = Enumerable.Range(1, 3).Select(n => { WindowEntry e = new WindowEntry(); e.load(Window(n)); return e; }).ToList();

            Func<string, string[]> titlesFor = filter =>
            {
                List<WindowEntry> matches = new List<WindowEntry>();
                WindowFilter.Apply(filter, windows, ref matches);
                return matches.Select(m => m.getTitle()).ToArray();
            };

            // An empty filter keeps every window, in the order given.
            Assert.Equal(new[] { "Report.docx - Word", "Inbox - Mail", "report notes" }, titlesFor(string.Empty));
            Assert.Equal(new[] { "Report.docx - Word", "report notes" }, titlesFor("REPORT"));
            Assert.Equal(new[] { "Report.docx - Word" }, titlesFor("word report"));
            // Spaces and tabs separate words, and matching ignores case.
            Assert.Equal(new[] { "Inbox - Mail" }, titlesFor("  mail \t inBOX "));
            // Every window belongs to this process, so the process-name word matches all of them,
            // and "Report" alone decides.
            Assert.Equal(new[] { "Report.docx - Word", "report notes" }, titlesFor("Report " + processName.ToUpperInvariant()));
            // All words must match the same window. One word matching each of two windows is not
            // enough.
            Assert.Empty(titlesFor("report mail"));
        }

        [Fact]
        public void PlacementRoundTripsFromOneFormToAnother()
        {
            using (Form saved = new Form())
            using (Form restored = new Form())
            {
                saved.StartPosition = FormStartPosition.Manual;
                saved.Bounds = new Rectangle(30, 40, 300, 200);

                string placement = WindowApi.GetPlacement(saved.Handle);

                Assert.True(WindowApi.RestorePlacement(restored.Handle, placement));
                Assert.Equal(new Rectangle(30, 40, 300, 200), restored.Bounds);
            }
        }

        [Fact]
        public void RestoreRefusesEmptyUnreadableAndOffScreenPlacements()
        {
            using (Form form = new Form())
            {
                form.StartPosition = FormStartPosition.Manual;
                form.Bounds = new Rectangle(30, 40, 300, 200);

                // The refused inputs are empty text, three fields, non-numeric fields and a
                // rectangle on no screen.
                foreach (string placement in new[] { null, string.Empty, "30,40,300", "a,b,c,d", "-5000,-5000,300,200" })
                {
                    Assert.False(WindowApi.RestorePlacement(form.Handle, placement));
                }

                // A refused restore leaves the bounds as they were.
                Assert.Equal(new Rectangle(30, 40, 300, 200), form.Bounds);
            }
        }
    }
}
