using System.Drawing;
using System.Windows.Forms;

/// <summary>
/// Shows the licence dialog at the list's start and from the Activation menu.
/// </summary>
internal sealed class AboutDialog
{
    readonly AppContext context;
    readonly int startCount;

    internal AboutDialog(AppContext appContext, int count)
    {
        context = appContext;
        startCount = count;
    }

    /// <summary>
    /// An unlicensed copy sees the dialog when its trial is over, or at the first list of a run.
    /// Returns false once the trial is over and no licence was installed, whatever was pressed.
    /// </summary>
    internal bool ShowOnStartup(IWin32Window owner, Icon icon)
    {
        if (!context.IsLicensed() && (context.dh() || startCount == 0))
        {
            LoginOptionsDialog.ShowModal(owner, icon, false);
        }

        return !context.dh();
    }

    internal void ShowAbout(IWin32Window owner, Icon icon)
    {
        LoginOptionsDialog.ShowModal(owner, icon, true);
    }
}
