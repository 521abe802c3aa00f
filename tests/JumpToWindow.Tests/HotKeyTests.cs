using System;
using System.Configuration;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using JumpToWindow.Properties;
using Microsoft.Win32;
using Xunit;

namespace JumpToWindow.Tests
{
    /// <summary>
    /// The hot key and the settings as AppController joins them: registered with the stand-in,
    /// normalized from the registry, re-registered on save and edited in the preferences dialog.
    /// </summary>
    public sealed class HotKeyTests : IDisposable
    {
        const string RunKey = @"Software\Microsoft\Windows\CurrentVersion\Run";

        AppController controller;

        public HotKeyTests()
        {
            TestEnvironment.Init();
            // Windows always has the Run key; Mono's registry only once it is created.
            Registry.CurrentUser.CreateSubKey(RunKey).Close();
            // Every test starts from the default settings, so the default hot key is Ctrl+Alt+J,
            // which the assertions below probe for.
            Settings.Default.Reset();
        }

        public void Dispose()
        {
            if (controller != null)
            {
                controller.Dispose();
            }
            Settings.Default.Reset();
            // The flag set to false means tests that never created the program's key or the Run
            // value do not throw here.
            Registry.CurrentUser.DeleteSubKeyTree(AppInfo.GetRegistryKey(), false);
            using (RegistryKey run = Registry.CurrentUser.OpenSubKey(RunKey, true))
            {
                run.DeleteValue(AppInfo.GetProductName(), false);
            }
        }

        bool Start(bool silent)
        {
            CommandLineOptions options = new CommandLineOptions(new string[0]);
            options.SetSilent(silent);
            controller = new AppController();
            return controller.Start(options);
        }

        /// <summary>
        /// Whether the stand-in holds the combination, probed by registering it once more.
        /// </summary>
        static bool IsTaken(bool alt, bool ctrl, bool shift, string key)
        {
            using (HotKeyManager probe = new HotKeyManager())
            {
                // Registering succeeds only if no one holds the combination. The probe releases it
                // at once, so probing never changes what later probes see.
                bool registered = probe.SetPropertiesJW(9, alt, ctrl, shift, false, key);
                probe.ReleaseHotKey(9);
                return !registered;
            }
        }

        static object RunValue()
        {
            using (RegistryKey run = Registry.CurrentUser.OpenSubKey(RunKey))
            {
                return run.GetValue(AppInfo.GetProductName());
            }
        }

        [Fact]
        public void StartRegistersTheStoredHotKeyWithRegistryOverridesAndSavesTheKeyUpperCase()
        {
            Settings.Default.HotKeyJWModShift = true;
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(AppInfo.GetRegistryKey()))
            {
                // The key is stored lower-case and the Alt flag as a DWord 0. Both override the
                // settings file, and start saves the key back as "M".
                key.SetValue("HotKeyJWKey", "m");
                key.SetValue("HotKeyJWModAlt", 0, RegistryValueKind.DWord);
            }

            Assert.True(Start(false));

            Assert.Equal("M", Settings.Default.HotKeyJWKey);
            Assert.False(Settings.Default.HotKeyJWModAlt);
            // Shift comes from the settings, Ctrl is the default, and Alt is switched off by the
            // registry value.
            Assert.True(IsTaken(false, true, true, "M"));
            // The default Ctrl+Alt+J must not be registered as well.
            Assert.False(IsTaken(true, true, false, "J"));
        }

        [Fact]
        public void SilentStartWithRunOnStartupOffRemovesTheRunEntryAndRegistersNothing()
        {
            using (RegistryKey run = Registry.CurrentUser.OpenSubKey(RunKey, true))
            {
                run.SetValue(AppInfo.GetProductName(), "old");
            }

            // RunOnStartup is at its default, off, so a silent start removes the entry and reports
            // it did not start.
            Assert.False(Start(true));

            Assert.Null(RunValue());
            Assert.False(IsTaken(true, true, false, "J"));
        }

        [Fact]
        public void CorruptUserSettingsFileIsDeletedAndStartStops()
        {
            // Saving first makes user.config exist, so the path is real. The file is then
            // overwritten with broken XML, and Reload makes the provider read it.
            Settings.Default.Save();
            string path = UserConfigPath();
            File.WriteAllText(path, "<<not xml");
            Settings.Default.Reload();

            Assert.False(Start(false));

            Assert.False(File.Exists(path));
            Assert.False(IsTaken(true, true, false, "J"));
        }

        [Fact]
        public void SavingReRegistersTheHotKeyAndSyncsTheRunEntry()
        {
            Assert.True(Start(false));
            Assert.True(IsTaken(true, true, false, "J"));

            Settings.Default.HotKeyJWKey = "K";
            Settings.Default.RunOnStartup = true;
            Settings.Default.Save();

            Assert.False(IsTaken(true, true, false, "J"));
            Assert.True(IsTaken(true, true, false, "K"));
            // The Run entry holds a quoted command, so it begins with a quote.
            Assert.StartsWith("\"", (string)RunValue());

            Settings.Default.RunOnStartup = false;
            Settings.Default.Save();

            Assert.Null(RunValue());
        }

        [Fact]
        public void PreferencesDialogSavesWhatItEdits()
        {
            // ShowPrefsDialog blocks in its modal loop. This timer ticks inside that loop and
            // fills in the dialog once it is visible.
            Timer timer = new Timer();
            timer.Interval = 50;
            timer.Tick += delegate
            {
                Form form = Application.OpenForms["PrefsForm"];
                if (form == null || !form.Visible) return;
                // The timer stops before clicking OK, so a later tick cannot act on another
                // dialog.
                timer.Stop();
                ((CheckBox)form.Controls["shiftCheckBox"]).Checked = true;
                ((ComboBox)form.Controls["keyComboBox"]).SelectedItem = "F5";
                ((CheckBox)form.Controls["autoPreviewCheckBox"]).Checked = false;
                ((NumericUpDown)form.Controls["delayNumericUpDown"]).Value = 800;
                ((CheckBox)form.Controls["centerCheckBox"]).Checked = true;
                ((Button)form.Controls["okButton"]).PerformClick();
            };
            timer.Start();

            AppController.ShowPrefsDialog(null);
            timer.Dispose();

            // Reload makes the assertions read what was saved rather than what is held in memory.
            Settings.Default.Reload();
            Assert.True(Settings.Default.HotKeyJWModShift);
            Assert.Equal("F5", Settings.Default.HotKeyJWKey);
            Assert.False(Settings.Default.EnableAutoPreview);
            Assert.Equal(800, Settings.Default.AutoPreviewDelay);
            Assert.True(Settings.Default.CenterOnActiveMonitor);
            // Ctrl was not touched, so it keeps its default.
            Assert.True(Settings.Default.HotKeyJWModCtrl);
        }

        [Fact]
        public void TakenOrUnknownKeyIsRefusedAndTheCombinationIsNamed()
        {
            using (HotKeyManager first = new HotKeyManager())
            using (HotKeyManager second = new HotKeyManager())
            {
                Assert.True(first.SetPropertiesJW(1, true, true, true, false, "Q"));
                Assert.False(second.SetPropertiesJW(1, true, true, true, false, "Q"));
                Assert.False(second.SetPropertiesJW(1, true, true, false, false, "NoSuchKey"));
                // A key given as digits is refused, just like an unknown name.
                Assert.False(second.SetPropertiesJW(1, true, true, false, false, "81"));
                first.ReleaseHotKey(1);
                // Key names are case-insensitive, and the combination is free again once the first
                // manager releases it.
                Assert.True(second.SetPropertiesJW(1, true, true, true, false, "q"));
                second.ReleaseHotKey(1);
            }

            // The name lists the modifiers as Ctrl, Alt, Shift, whatever the order of the
            // arguments.
            Assert.Equal("Ctrl+Alt+Shift+Q", HotKeyManager.GetModifiersKeysCode(true, true, true, false, "Q"));
        }

        /// <summary>
        /// Mono's settings provider keeps user.config in a folder of its own, which only it knows;
        /// .NET's is the configuration system's.
        /// </summary>
        static string UserConfigPath()
        {
            Type monoProvider = typeof(LocalFileSettingsProvider).Assembly.GetType("System.Configuration.CustomizableFileSettingsProvider");
            if (monoProvider != null)
            {
                // The property is static and non-public, so it is read by reflection with a null
                // target.
                return (string)monoProvider.GetProperty("UserLocalFullPath", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null);
            }
            return ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.PerUserRoamingAndLocal).FilePath;
        }
    }
}
