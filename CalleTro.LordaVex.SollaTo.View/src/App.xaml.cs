namespace CalleTro.LordaVex.SollaTo.View
{
    using System.Windows;
    using ViewModels;
    using Views;

    /// <summary>
    /// Creates the main window, then the MainViewModel as its DataContext. The view model starts
    /// device detection and shows the window once the settings are loaded.
    /// </summary>
    public partial class App : Application
    {
        private void OnStartup(object sender, StartupEventArgs e)
        {
            var mainView = new MainView();
            MainWindow = mainView;
            mainView.DataContext = new MainViewModel();
        }
    }
}
