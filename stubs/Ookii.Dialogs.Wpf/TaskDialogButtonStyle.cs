// Stand-in for the Ookii.Dialogs.Wpf library, which is not served here: our own code, written
// from the calls the View makes.
namespace Ookii.Dialogs.Wpf
{
    /// <summary>
    /// How a TaskDialog shows its custom buttons: as plain buttons or as command links.
    /// </summary>
    public enum TaskDialogButtonStyle
    {
        Standard,
        CommandLinks
    }
}
