/*
 * Program entry point: it fills in the application's name, company and URLs, then handles the
 * command-line modes before starting the normal run. Registering for startup exits before logging
 * is set up. Dump mode skips the framework check and exits after writing out the shared AppState.
 * A normal run claims a named mutex so only one instance continues, starts an AppController, runs
 * the message loop on a hidden form, and stops the hotkey once that loop ends.
 */
using System;
using System.Globalization;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using log4net;

internal static class Program {
        [STAThread]
        private static void Main(string[] args) {
                AppInfo.SetProductName(ResourceStrings.GetString(2015087832));
                AppInfo.SetCompanyName(ResourceStrings.GetString(2015086468));
                // The update and home URLs are each built from a base resource string with the
                // current version appended as a parameter.
                AppInfo.SetUpdateUrl(SystemHelper.AppendParameter(ResourceStrings.GetString(2015087818), ResourceStrings.GetString(2015087635), AppInfo.GetVersion()));
                AppInfo.SetHomeUrl(SystemHelper.AppendParameter(ResourceStrings.GetString(2015087627), ResourceStrings.GetString(2015087635), AppInfo.GetVersion()));
                AppInitializer.Initialize();
                CommandLineOptions options = new CommandLineOptions(args);
                // Registering to run at startup is all this mode does, so it returns without
                // logging, state or UI.
                if (options.IsRegisterRunOnStartup()) {
                        SystemHelper.SetRunOnStartup(AppInfo.GetProductName(), true);
                        return;
                }
                // Outside dump mode, a missing framework has already been reported in a message
                // box, so the process simply exits.
                if (!options.IsDump() && IsFrameworkMissing(AppInfo.GetProductName())) {
                        return;
                }
                LogConfigurator.Initialize();
                ILog logger = LogManager.GetLogger(ResourceStrings.GetString(2015087708));
                logger.DebugFormat(ResourceStrings.GetString(2015087698), AppInfo.GetVersion(), CultureInfo.CurrentCulture.Name, Environment.Version);
                LicenseSettings settings = new LicenseSettings(ResourceStrings.GetString(2015087730), ResourceStrings.GetString(2015087723), ResourceStrings.GetString(2015088538), AppInfo.GetDataFilePath(ResourceStrings.GetString(2015088480), true), 31, LicenseSettings.LicenseOption.Default);
                // The shared state is set before the dump branch because Dump reads it through
                // AppContext.GetState.
                AppContext.SetState(new AppState(new ServiceBinding(new FallbackRegistrySettings(AppInfo.GetRegistryKey(), string.Empty), ServiceBinding.ConfigurationSource.Default, ServiceBinding.HandlerBase.Default, settings)));
                if (options.IsDump()) {
                        AppContext.GetState().Dump();
                        return;
                }
                bool createdNew = true;
                // The mutex starts out owned; createdNew is false when another process already
                // holds a mutex with this name, and that instance is reported instead.
                using (Mutex mutex = new Mutex(true, ResourceStrings.GetString(2015088271), out createdNew)) {
                        if (!createdNew) {
                                MessageBox.Show(string.Format(CultureInfo.CurrentCulture, ResourceStrings.GetString(2015088257), AppInfo.GetProductName()), AppInfo.GetProductName());
                                return;
                        }
                        Application.EnableVisualStyles();
                        Application.SetCompatibleTextRenderingDefault(false);
                        using (AppController controller = new AppController()) {
                                // If Start returns false, no message loop runs and the process
                                // falls through to exit.
                                if (controller.Start(options)) {
                                        SystemHelper.TrimMemory();
                                        // Blocks until the hidden form closes, so StopHotKey runs
                                        // only after the loop ends and before the controller is
                                        // disposed.
                                        Application.Run(new HiddenMainForm(controller));
                                        controller.StopHotKey();
                                }
                        }
                        logger.DebugFormat(ResourceStrings.GetString(2015088341), AppInfo.GetVersion());
                        // Keeps the mutex reachable until here, so it stays in place for the whole
                        // message loop.
                        GC.KeepAlive(mutex);
                }
        }
        /// <summary>
        /// Returns false at once on any runtime above major version 2, so 4.0 never probes. On
        /// version 2, a type that cannot be found shows a message titled with the given text and
        /// returns true.
        /// </summary>
        private static bool IsFrameworkMissing(string title) {
                if (Environment.Version.Major > 2) {
                        return false;
                }
                if (Type.GetType(ResourceStrings.GetString(2015088380), false) != null) {
                        return false;
                }
                string message = ResourceStrings.GetString(2015088204);
                string caption = title;
                MessageBox.Show(message, caption);
                return true;
        }
}
