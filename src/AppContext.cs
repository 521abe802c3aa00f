using System.Globalization;

/// <summary>
/// The licence questions the list and the licence dialog ask, answered from the current
/// AppState's LicenseManager.
/// </summary>
internal sealed class AppContext
{
    static AppState state;
    static readonly AppContext current = new AppContext();

    string activatedName = string.Empty;

    internal static void SetState(AppState value)
    {
        state = value;
    }

    internal static AppState GetState()
    {
        return state;
    }

    internal static AppContext GetCurrent()
    {
        return current;
    }

    /// <summary>
    /// Licensed and not a trial: a running trial reports its remaining days, a licence none.
    /// </summary>
    internal bool IsLicensed()
    {
        LicenseManager manager = state.GetLicenseManager();
        return manager.IsLicensed() && manager.GetDemoDaysRemaining() == 0;
    }

    /// <summary>
    /// True once the trial is over and no licence is installed.
    /// </summary>
    internal bool dh()
    {
        return !state.GetLicenseManager().IsLicensed();
    }

    /// <summary>
    /// Days left in the trial.
    /// </summary>
    internal uint dg()
    {
        return state.GetLicenseManager().GetDemoDaysRemaining();
    }

    /// <summary>
    /// The stored installation code.
    /// </summary>
    internal string db()
    {
        return state.GetBinding().Host.GetCaption();
    }

    /// <summary>
    /// The name given at the last activation in this run, else empty.
    /// </summary>
    internal string da()
    {
        return activatedName;
    }

    /// <summary>
    /// Installs the licence for the key; returns whether it licensed, with its message.
    /// </summary>
    internal bool dd(string name, string key, out string message)
    {
        ActivationResult result = state.GetLicenseManager().InstallLicenseFile(key);
        message = result.GetMessage();
        if (result.IsActivated())
        {
            activatedName = name;
        }

        return result.IsActivated();
    }

    internal string GetStatusText()
    {
        if (dh())
        {
            return "(trial expired)";
        }

        return string.Format(CultureInfo.CurrentCulture, "(trial, {0} days left)", dg());
    }

    internal string GetVersionText()
    {
        return string.Format(CultureInfo.CurrentCulture, "{0} {1}\r\n{2}", AppInfo.GetProductName(), AppInfo.GetVersion(), state.GetLicenseManager().GetLicenseInfo());
    }
}
