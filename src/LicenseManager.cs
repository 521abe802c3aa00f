/*
 * Manages a machine-bound license through a Desaware ClientLicense. TryActivate retries Validate,
 * which rebuilds the ClientLicense from the binding's settings, checks any code the host has
 * stored, verifies the license and, if it is not licensed, installs that code or a demo license.
 * InstallLicenseFile, VerifyInstallCode, DeactivateLicense and the query methods all work on the
 * clientLicense field that Validate creates, so activation must run first; before that the field
 * is null and their catch blocks turn the resulting exception into a logged failure. Every step
 * appends to one shared StringBuilder that callers read with GetLog and reset with ClearLog. Most
 * failures are logged rather than thrown, so callers get false, an empty string or zero.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Threading;
using Desaware.MachineLicense35;

internal sealed class LicenseManager {
        /// <summary>
        /// Replaced with a new instance by InitializeLicense on every Validate call, so event
        /// handlers and settings from an earlier attempt are not reused.
        /// </summary>
        private Desaware.MachineLicense35.ClientLicense clientLicense;
        private readonly ServiceBinding binding;
        /// <summary>
        /// Diagnostic trail shared by every method; it only grows until ClearLog sets its length to
        /// zero.
        /// </summary>
        private readonly System.Text.StringBuilder log = new System.Text.StringBuilder();
        internal LicenseManager(ServiceBinding serviceBinding) {
                binding = serviceBinding;
        }
        internal void ClearLog() {
                log.Length = 0;
        }
        internal string GetLog() {
                return log.ToString();
        }
        /// <summary>
        /// Makes up to five attempts and sleeps 300 ms after each failed one, including the last,
        /// so a full failure spends 1.5 s sleeping. Validate fails only when an exception escapes
        /// it, so a true result does not mean the product is licensed; callers check IsLicensed for
        /// that.
        /// </summary>
        internal bool TryActivate() {
                int attempts = 5;
                for (int attempt = 0; attempt < attempts; ++attempt) {
                        if (Validate()) {
                                return true;
                        }
                        log.Append(ResourceStrings.GetString(2015090351));
                        Thread.Sleep(300);
                }
                return false;
        }
        /// <summary>
        /// Returns true whenever the whole sequence finishes without throwing, even if the license
        /// is still unlicensed afterwards.
        /// </summary>
        private bool Validate() {
                string code = null;
                Stopwatch stopwatch;
                SourceLevels previousLevel;
                try {
                        InitializeLicense();
                        // The Bypass configuration returns right after the license object is
                        // built, skipping the stored code, verification and any install.
                        if (binding.Configuration == ServiceBinding.ConfigurationSource.Bypass) {
                                log.Append(ResourceStrings.GetString(2015090339));
                                return true;
                        }
                        code = binding.Host.GetLabel();
                        // A stored code that no longer verifies causes the license file to be
                        // deleted, so the VerifyLicense call below finds no file.
                        if (!string.IsNullOrEmpty(code)) {
                                CheckStoredCode(code);
                        }
                        stopwatch = new Stopwatch();
                        stopwatch.Start();
                        // Diagnostics are raised to Verbose only around this one verification, so
                        // the diagnostics text logged below holds full detail; the previous level
                        // is restored afterwards.
                        previousLevel = clientLicense.DiagnosticLevel;
                        clientLicense.DiagnosticLevel = SourceLevels.Verbose;
                        Desaware.MachineLicense35.ValidationStatus status = clientLicense.VerifyLicense(true);
                        stopwatch.Stop();
                        log.Append(string.Format(ResourceStrings.GetString(2015090390), new object[] {
                                Environment.Version.ToString(), (int) status, stopwatch.ElapsedMilliseconds,
                                Convert.ToInt32(clientLicense.Licensed), Convert.ToInt32(clientLicense.DemoVersion)
                        }));
                        // Diagnostics are logged only when the status is neither Valid nor
                        // NoLicenseFile and the text lacks one particular resource string.
                        if (status != ValidationStatus.Valid && (status != ValidationStatus.NoLicenseFile && !clientLicense.GetDiagnosticsText().Contains(ResourceStrings.GetString(2015090414)))) {
                                log.Append(string.Format(ResourceStrings.GetString(2015090184), clientLicense.GetDiagnosticsText()));
                        }
                        clientLicense.DiagnosticLevel = previousLevel;
                        if (!clientLicense.Licensed) {
                                // A stored code that verifies is installed first; otherwise a demo
                                // is installed only for the Default handler, when no demo is
                                // already active and the status is not IncompatibleLicense. The
                                // demo result and status are logged without changing the return
                                // value.
                                if (!string.IsNullOrEmpty(code) && VerifyInstallCode(code)) {
                                        log.Append(ResourceStrings.GetString(2015090230)).Append(code).Append(' ');
                                        InstallLicenseFile(code);
                                } else if (binding.Handler == ServiceBinding.HandlerBase.Default && (!clientLicense.DemoVersion && status != ValidationStatus.IncompatibleLicense)) {
                                        InstallErrorResults demoResult = clientLicense.InstallDemo(InstallationModes.PreferUserMode);
                                        log.Append(string.Format(ResourceStrings.GetString(2015090218), (int) demoResult));
                                        ValidationStatus demoStatus = clientLicense.VerifyLicense(true);
                                        log.Append(string.Format(ResourceStrings.GetString(2015090268), (int) demoStatus, clientLicense.InstallationSerial));
                                }
                        }
                        return true;
                } catch (Exception ex) {
                        LogError(ResourceStrings.GetString(2015090251), ex);
                        return false;
                }
        }
        internal bool IsLicensed() {
                try {
                        bool licensed = clientLicense.Licensed;
                        return licensed;
                } catch (Exception ex) {
                        LogError(ResourceStrings.GetString(2015090300), ex);
                }
                return false;
        }
        /// <summary>
        /// Clears the host caption and deletes any existing license file before installing, and
        /// ignores failures there so the install still proceeds.
        /// </summary>
        internal ActivationResult InstallLicenseFile(string code) {
                bool licensed = false;
                try {
                        try {
                                binding.Host.SetCaption(string.Empty);
                                string licensePath = clientLicense.LicenseFilePath;
                                DeleteFile(licensePath);
                        } catch (Exception) {
                        }
                        log.Append(ResourceStrings.GetString(2015090289));
                        // The same normalization as VerifyInstallCode, so a code that passed
                        // verification is installed in the same form.
                        string normalized = NormalizeCode(code);
                        InstallErrorResults result = clientLicense.InstallLicense(normalized, InstallationModes.PreferUserMode);
                        log.Append(string.Format(ResourceStrings.GetString(2015090272), (int) result, clientLicense.InstallationSerial));
                        // A RestartWindowsNeeded result removes the file that was just written, so
                        // the verification below reports the license as not yet active.
                        if (result == InstallErrorResults.RestartWindowsNeeded) {
                                DeleteFile(clientLicense.LicenseFilePath);
                        }
                        ValidationStatus status = clientLicense.VerifyLicense(true);
                        log.Append(string.Format(ResourceStrings.GetString(2015091083), (int) status, clientLicense.InstallationSerial));
                        // The markers '1', '2' and '3' show in the log how far the method got if
                        // an exception interrupts it.
                        log.Append('1');
                        licensed = clientLicense.Licensed;
                        log.Append('2').Append(licensed);
                        // The caption is set to the normalized code only on success, so after a
                        // failed install it stays empty.
                        if (licensed) {
                                binding.Host.SetCaption(normalized);
                        }
                        log.Append('3');
                        return new ActivationResult(licensed, GetInstallResultMessage(result, clientLicense));
                } catch (Exception ex) {
                        LogError(ResourceStrings.GetString(2015091122), ex);
                        return new ActivationResult(licensed, ResourceStrings.GetString(2015091108));
                }
        }
        /// <summary>
        /// Chooses one of three texts: a fixed message when the host HasValue, the host caption
        /// with the installation serial otherwise, or a not-licensed message. Any exception yields
        /// an empty string.
        /// </summary>
        internal string GetLicenseInfo() {
                string info;
                try {
                        if (IsLicensed()) {
                                if (binding.Host.HasValue()) {
                                        info = ResourceStrings.GetString(2015090819);
                                } else {
                                        string caption = binding.Host.GetCaption();
                                        info = string.Format(ResourceStrings.GetString(2015090717), caption, clientLicense.InstallationSerial);
                                }
                        } else {
                                info = ResourceStrings.GetString(2015090766);
                        }
                } catch (Exception ex) {
                        LogError(ResourceStrings.GetString(2015091612), ex);
                        return string.Empty;
                }
                return info;
        }
        /// <summary>
        /// A null code throws inside NormalizeCode and is caught, so it returns false like any
        /// invalid code.
        /// </summary>
        internal bool VerifyInstallCode(string code) {
                bool valid;
                try {
                        string normalized = NormalizeCode(code);
                        bool verified = clientLicense.VerifyInstallationCode(normalized);
                        log.Append(ResourceStrings.GetString(2015091601)).Append(verified).Append(' ');
                        valid = verified;
                } catch (Exception ex) {
                        LogError(ResourceStrings.GetString(2015091588), ex);
                        return false;
                }
                return valid;
        }
        /// <summary>
        /// Returns true only when the plugin reply matches the expected resource string and
        /// File.Delete then succeeds. An unlicensed state returns false before any plugin command
        /// is sent.
        /// </summary>
        internal bool DeactivateLicense() {
                bool deleted = false;
                try {
                        if (!clientLicense.Licensed) {
                                log.Append(ResourceStrings.GetString(2015091641));
                                return false;
                        }
                        object reply = clientLicense.PluginCommand(ResourceStrings.GetString(2015091629), null, null, false);
                        if (reply == null) {
                                log.Append(ResourceStrings.GetString(2015091653));
                        } else {
                                // The reply is compared through ToString, so any object whose
                                // string form matches is accepted.
                                if ((reply.ToString() == ResourceStrings.GetString(2015091702))) {
                                        try {
                                                // A caption failure is logged separately so that the
                                                // license file is still deleted.
                                                binding.Host.SetCaption(string.Empty);
                                        } catch (Exception ex) {
                                                LogError(ResourceStrings.GetString(2015091688), ex);
                                        }
                                        try {
                                                File.Delete(clientLicense.LicenseFilePath);
                                                deleted = true;
                                        } catch (Exception ex) {
                                                LogError(ResourceStrings.GetString(2015091485), ex);
                                        }
                                } else {
                                        log.Append(ResourceStrings.GetString(2015091470));
                                }
                        }
                        // Re-verification runs for null, matching and non-matching replies alike,
                        // so the log always records the status after the attempt.
                        ValidationStatus status = clientLicense.VerifyLicense(true);
                        log.Append(string.Format(ResourceStrings.GetString(2015091517), (int) status, clientLicense.InstallationSerial));
                } catch (Exception ex) {
                        LogError(ResourceStrings.GetString(2015091495), ex);
                }
                return deleted;
        }
        internal uint GetDemoDaysRemaining() {
                uint days;
                try {
                        // Non-demo licenses report zero rather than asking the library for a
                        // count.
                        int remaining = clientLicense.DemoVersion ? clientLicense.DemoDaysRemaining : 0;
                        days = (uint) remaining;
                } catch (Exception ex) {
                        LogError(ResourceStrings.GetString(2015091544), ex);
                        days = 0;
                }
                return days;
        }
        /// <summary>
        /// Builds a ClientLicense entirely from the given settings, except for the single license
        /// server taken from resources and the fixed time-server mode and timeout.
        /// </summary>
        private static Desaware.MachineLicense35.ClientLicense CreateClientLicense(LicenseSettings settings) {
                Desaware.MachineLicense35.ClientLicense license = new ClientLicense(settings.ProductName, settings.ProductVersion, settings.PublicKey);
                license.DefaultMatchAlgorithm = (int) settings.MatchAlgorithm;
                license.LicenseServers = new string[] {
                        ResourceStrings.GetString(2015091531)
                };
                license.LicenseFilePath = settings.LicenseFilePath;
                license.DemoExpiration = settings.DemoDays;
                license.TimerServerSettings = TimeServerOptions.V2All;
                license.ServerTimeout = 10000;
                return license;
        }
        private void InitializeLicense() {
                // The settings come from binding.Logger.
                clientLicense = CreateClientLicense(binding.Logger);
                clientLicense.DeferredInstallComplete += ((object sender, ClientLicenseEventArgs e) => {
                        if (e.InstallResults == InstallErrorResults.RestartApplicationNeeded || e.InstallResults == InstallErrorResults.RestartWindowsNeeded) {
                                try {
                                        binding.Host.SetCaption(string.Empty);
                                        string licensePath = clientLicense.LicenseFilePath;
                                        DeleteFile(licensePath);
                                        clientLicense.VerifyLicense(false);
                                } catch (Exception) {
                                }
                        }
                });
                clientLicense.KillRecentLicense += ((object sender, SaveLicenseEventArgs e) => {
                });
        }
        private void CheckStoredCode(string code) {
                log.Append(ResourceStrings.GetString(2015091357));
                if (!VerifyInstallCode(code)) {
                        log.Append(ResourceStrings.GetString(2015091345));
                        DeleteFile(clientLicense.LicenseFilePath);
                }
        }
        /// <summary>
        /// Swallows every exception, including one from a null path, so callers can delete
        /// unconditionally.
        /// </summary>
        private static void DeleteFile(string path) {
                try {
                        string target = path;
                        File.Delete(target);
                } catch (Exception) {
                }
        }
        private string NormalizeCode(string code) {
                string source = code;
                // Removes one resource string and maps the hyphen, en dash, em dash and horizontal
                // bar characters to an ASCII '-', so a code pasted with typographic dashes, for
                // example "AB–12", becomes "AB-12".
                string normalized = source.Replace(ResourceStrings.GetString(2015089576), string.Empty).Replace('‐', '-').Replace('–', '-').Replace('—', '-').Replace('―', '-');
                return normalized;
        }
        /// <summary>
        /// Known results map to fixed messages, with Success mapping to an empty string. Any other
        /// result gets a formatted message holding its numeric code and library description, but
        /// only while the license is still not licensed; otherwise the result is empty.
        /// </summary>
        private static string GetInstallResultMessage(InstallErrorResults result, Desaware.MachineLicense35.ClientLicense license) {
                string restartMessage = ResourceStrings.GetString(2015091332);
                string successMessage = string.Empty;
                string realTimeMessage = ResourceStrings.GetString(2015092149);
                string failureMessage = ResourceStrings.GetString(2015091981);
                string message;
                Dictionary<InstallErrorResults, string> messages = new Dictionary<InstallErrorResults, string>() {
                        { InstallErrorResults.Success, successMessage },
                        { InstallErrorResults.RealTimeLicense, realTimeMessage },
                        { InstallErrorResults.RestartApplicationNeeded, restartMessage },
                        { InstallErrorResults.RestartWindowsNeeded, restartMessage },
                        { InstallErrorResults.Failure, failureMessage }
                };
                if (messages.TryGetValue(result, out message)) {
                        return message;
                }
                if (!license.Licensed) {
                        return string.Format(System.Globalization.CultureInfo.InvariantCulture, ResourceStrings.GetString(2015091949), (int) result, license.GetResultDescription(result));
                }
                return string.Empty;
        }
        /// <summary>
        /// Logs ex.ToString(), so the stack trace and inner exceptions end up in the log alongside
        /// the context text.
        /// </summary>
        private void LogError(string context, Exception ex) {
                log.Append(string.Format(ResourceStrings.GetString(2015092625), context, ex.ToString()));
        }
}
