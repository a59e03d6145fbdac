// Stand-in for the Ookii.Dialogs.Wpf library, which is not served here: our own code, written
// from the calls the View makes.
namespace Ookii.Dialogs.Wpf
{
    /// <summary>
    /// How a ProgressDialog shows its progress.
    /// </summary>
    public enum ProgressBarStyle
    {
        ProgressBar,
        MarqueeProgressBar
    }
}
