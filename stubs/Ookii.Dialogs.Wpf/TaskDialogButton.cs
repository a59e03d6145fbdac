// Stand-in for the Ookii.Dialogs.Wpf library, which is not served here: our own code, written
// from the calls the View makes.
namespace Ookii.Dialogs.Wpf
{
    /// <summary>
    /// A button of a TaskDialog; ShowDialog returns the instance that was clicked.
    /// </summary>
    public class TaskDialogButton
    {
        public TaskDialogButton(string text)
        {
            ButtonType = ButtonType.Custom;
            Text = text;
        }

        public TaskDialogButton(ButtonType type)
        {
            ButtonType = type;
            Text = type == ButtonType.Retry ? "Retry" : type == ButtonType.Close ? "Close" : null;
        }

        public ButtonType ButtonType { get; private set; }

        public string Text { get; set; }

        /// <summary>
        /// The smaller line under the text of a command link.
        /// </summary>
        public string CommandLinkNote { get; set; }
    }
}
