// Stand-in for the Ookii.Dialogs.Wpf library, which is not served here: our own code, written
// from the calls the View makes.
namespace Ookii.Dialogs.Wpf
{
    /// <summary>
    /// The kind of a TaskDialogButton: Custom carries its own text, the others a standard one.
    /// </summary>
    public enum ButtonType
    {
        Custom,
        Retry,
        Close
    }
}
