// A small replacement for the licence client library, written from the calls src/LicenseManager.cs
// makes, with only those members. The trial is local and real: InstallDemo writes the licence file
// recording when the trial began, and VerifyLicense reads it. Everything that needs the licence
// server refuses: no key or code is made or accepted, and nothing reaches the network, so a running
// trial is the only way to be licensed.
using System;
using System.Diagnostics;
using System.Globalization;
using System.IO;

namespace Desaware.MachineLicense35
{
    public enum ValidationStatus
    {
        Valid,
        NoLicenseFile,
        IncompatibleLicense,
        DemoExpired
    }

    public enum InstallErrorResults
    {
        Success,
        RealTimeLicense,
        RestartApplicationNeeded,
        RestartWindowsNeeded,
        Failure
    }

    public enum InstallationModes
    {
        PreferUserMode
    }

    public enum TimeServerOptions
    {
        V2All
    }

    public sealed class ClientLicenseEventArgs : EventArgs
    {
        public ClientLicenseEventArgs(InstallErrorResults installResults)
        {
            InstallResults = installResults;
        }

        public InstallErrorResults InstallResults { get; }
    }

    public sealed class SaveLicenseEventArgs : EventArgs
    {
    }

    /// <summary>
    /// Trial licence kept in the file at LicenseFilePath: first line the product name, second line
    /// the UTC time the trial began (round-trip format).
    /// </summary>
    public sealed class ClientLicense
    {
        readonly string productName;
        string diagnostics = string.Empty;

        public ClientLicense(string productName, string productVersion, string publicKey)
        {
            this.productName = productName ?? string.Empty;
        }

        // Never raised: without a licence server no install is ever deferred or replaced.
#pragma warning disable 0067
        public event EventHandler<ClientLicenseEventArgs> DeferredInstallComplete;

        public event EventHandler<SaveLicenseEventArgs> KillRecentLicense;
#pragma warning restore 0067

        public int DefaultMatchAlgorithm { get; set; }

        public string[] LicenseServers { get; set; }

        public string LicenseFilePath { get; set; }

        /// <summary>
        /// Length of the trial in days.
        /// </summary>
        public int DemoExpiration { get; set; }

        public TimeServerOptions TimerServerSettings { get; set; }

        public int ServerTimeout { get; set; }

        public SourceLevels DiagnosticLevel { get; set; }

        public bool Licensed { get; private set; }

        public bool DemoVersion { get; private set; }

        public int DemoDaysRemaining { get; private set; }

        /// <summary>
        /// Always empty: only a server install would assign a serial.
        /// </summary>
        public string InstallationSerial
        {
            get { return string.Empty; }
        }

        /// <summary>
        /// Reads the licence file and sets Licensed, DemoVersion and DemoDaysRemaining from it; only a
        /// trial for this product begun within DemoExpiration days is licensed. The argument is
        /// ignored, as there is no server to check with.
        /// </summary>
        public ValidationStatus VerifyLicense(bool checkServer)
        {
            Licensed = false;
            DemoVersion = false;
            DemoDaysRemaining = 0;
            if (string.IsNullOrEmpty(LicenseFilePath) || !File.Exists(LicenseFilePath))
            {
                diagnostics = "No licence file: " + LicenseFilePath;
                return ValidationStatus.NoLicenseFile;
            }

            DateTime started;
            if (!TryReadTrialStart(out started))
            {
                diagnostics = "Licence file not readable as a trial of this product: " + LicenseFilePath;
                return ValidationStatus.IncompatibleLicense;
            }

            DemoVersion = true;
            // Whole days left, counting the day in progress, so a valid trial reports at least 1.
            int daysUsed = (int)Math.Floor((DateTime.UtcNow - started).TotalDays);
            int remaining = DemoExpiration - daysUsed;
            if (remaining <= 0)
            {
                diagnostics = "Trial begun " + started.ToString("o", CultureInfo.InvariantCulture) + " has expired.";
                return ValidationStatus.DemoExpired;
            }

            Licensed = true;
            DemoDaysRemaining = remaining;
            diagnostics = "Trial begun " + started.ToString("o", CultureInfo.InvariantCulture) + ", days remaining " + remaining + ".";
            return ValidationStatus.Valid;
        }

        /// <summary>
        /// Starts the trial now by writing the licence file; an existing file, of any kind, is kept
        /// and the result is Failure.
        /// </summary>
        public InstallErrorResults InstallDemo(InstallationModes mode)
        {
            try
            {
                if (string.IsNullOrEmpty(LicenseFilePath) || File.Exists(LicenseFilePath))
                {
                    return InstallErrorResults.Failure;
                }

                string directory = Path.GetDirectoryName(Path.GetFullPath(LicenseFilePath));
                Directory.CreateDirectory(directory);
                string started = DateTime.UtcNow.ToString("o", CultureInfo.InvariantCulture);
                File.WriteAllText(LicenseFilePath, productName + Environment.NewLine + started + Environment.NewLine);
                return InstallErrorResults.Success;
            }
            catch (Exception ex)
            {
                diagnostics = "Trial not installed: " + ex.Message;
                return InstallErrorResults.Failure;
            }
        }

        /// <summary>
        /// Needs the licence server, so it always fails.
        /// </summary>
        public InstallErrorResults InstallLicense(string installationCode, InstallationModes mode)
        {
            return InstallErrorResults.Failure;
        }

        /// <summary>
        /// Needs the licence server, so no code verifies.
        /// </summary>
        public bool VerifyInstallationCode(string installationCode)
        {
            return false;
        }

        /// <summary>
        /// Needs the licence server, so there is never a reply.
        /// </summary>
        public object PluginCommand(string command, object parameter, object data, bool showDialog)
        {
            return null;
        }

        public string GetDiagnosticsText()
        {
            return diagnostics;
        }

        public string GetResultDescription(InstallErrorResults result)
        {
            switch (result)
            {
                case InstallErrorResults.Success:
                    return "The licence was installed.";
                case InstallErrorResults.Failure:
                    return "The licence could not be installed.";
                default:
                    return "Result " + result + ".";
            }
        }

        /// <summary>
        /// False for a file that cannot be read, is for another product, or has a start time that
        /// does not parse or lies in the future.
        /// </summary>
        bool TryReadTrialStart(out DateTime started)
        {
            started = DateTime.MinValue;
            try
            {
                string[] lines = File.ReadAllLines(LicenseFilePath);
                return lines.Length >= 2
                    && lines[0] == productName
                    && DateTime.TryParseExact(lines[1], "o", CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind, out started)
                    && started.Kind == DateTimeKind.Utc
                    && started <= DateTime.UtcNow;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
