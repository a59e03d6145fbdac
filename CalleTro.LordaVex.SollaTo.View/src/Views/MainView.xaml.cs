namespace CalleTro.LordaVex.SollaTo.View.Views
{
    using System.Windows;
    using System.Windows.Controls;
    using ViewModels;
    using ViewModels.Settings;

    /// <summary>
    /// The main window. Bindings carry the values; the buttons call the view-model methods here.
    /// </summary>
    public partial class MainView : Window
    {
        public MainView()
        {
            InitializeComponent();
        }

        private MainViewModel ViewModel
        {
            get { return (MainViewModel)DataContext; }
        }

        /// <summary>
        /// A check box of the group's channel list: checked adds the channel to the selected group,
        /// unchecked removes it.
        /// </summary>
        private void ChannelCheckBox_Click(object sender, RoutedEventArgs e)
        {
            var checkBox = (CheckBox)sender;
            var channel = (ChannelViewModel)checkBox.DataContext;
            var group = ViewModel.GroupsViewModel.SelectedGroup;
            if (group == null)
            {
                return;
            }

            if (checkBox.IsChecked == true)
            {
                channel.AddToGroup(group);
            }
            else
            {
                channel.RemoveFromGroup(group);
            }
        }

        private void UploadToRemote_Click(object sender, RoutedEventArgs e)
        {
            ViewModel.ActualizationViewModel.UploadToRemote();
        }

        private void DownloadFromRemote_Click(object sender, RoutedEventArgs e)
        {
            ViewModel.ActualizationViewModel.DownloadFromRemote();
        }

        private void SaveSettings_Click(object sender, RoutedEventArgs e)
        {
            ViewModel.ActualizationViewModel.SaveSettings();
        }

        private void LoadSettings_Click(object sender, RoutedEventArgs e)
        {
            ViewModel.ActualizationViewModel.LoadSettings();
        }

        private void UpdateFromFile_Click(object sender, RoutedEventArgs e)
        {
            ViewModel.ActualizationViewModel.UpdateFromFile();
        }

        private void RunRecoveryUpdateWizard_Click(object sender, RoutedEventArgs e)
        {
            ViewModel.ActualizationViewModel.RunRecoveryUpdateWizard();
        }
    }
}
