// Stand-in for the Xceed.Wpf.Toolkit library, which is not served here: our own code, written
// from the calls the View makes.
using System.Windows;

namespace Xceed.Wpf.Toolkit
{
    /// <summary>
    /// Hands on to WPF's own message box.
    /// </summary>
    public static class MessageBox
    {
        public static MessageBoxResult Show(string messageText, string caption, MessageBoxButton button, MessageBoxImage icon)
        {
            return System.Windows.MessageBox.Show(messageText, caption, button, icon);
        }
    }
}
