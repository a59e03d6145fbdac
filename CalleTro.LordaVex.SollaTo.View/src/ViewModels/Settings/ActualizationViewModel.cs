/*
 * Handles the actions of the update and settings area, most of which lead back to MainViewModel.
 * Update-file, upload, download and recovery calls go to the main view model. Configurations are
 * saved to and loaded from .htconf files with a DataContractSerializer, and a loaded file becomes
 * the main configuration. Device and Configuration are assigned by MainViewModel, which keeps them
 * in step with its own.
 */
namespace CalleTro.LordaVex.SollaTo.View.ViewModels.Settings
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.IO;
    using System.Runtime.Serialization;
    using System.Windows;
    using System.Windows.Forms;
    using Caliburn.Micro;
    using Controls;
    using Core.Firmware;
    using Core.Resources;
    using Core.Settings;
    using Core.Settings.Locations;
    using Ookii.Dialogs.Wpf;
    using MessageBox = Xceed.Wpf.Toolkit.MessageBox;

    public class ActualizationViewModel : PropertyChangedBase
    {
        private string actualSoftwareVer;
        /// <summary>
        /// Back-reference used for the file chooser, the wizard and to install a loaded
        /// configuration.
        /// </summary>
        private readonly MainViewModel mainViewModel;
        /// <summary>
        /// With PreserveObjectReferences, an object reached along several paths in the
        /// configuration is written once and read back as one shared instance, not copies.
        /// </summary>
        private readonly DataContractSerializer serializer;

        public UpdateWizardViewModel UpdateWizardViewModel { get; set; }

        public IDevice Device { get; set; }

        public HTC2Configuration Configuration { get; set; }

        public string ActualSoftwareVersion
        {
            get { return actualSoftwareVer; }
            set
            {
                actualSoftwareVer = value;
                NotifyOfPropertyChange("ActualSoftwareVersion");
            }
        }

        public ActualizationViewModel(MainViewModel mainViewModel)
        {
            this.mainViewModel = mainViewModel;
            serializer = new DataContractSerializer(typeof (HTC2Configuration),
                new DataContractSerializerSettings() {PreserveObjectReferences = true});
        }

        public void RunRecoveryUpdateWizard()
        {
            mainViewModel.RunRecoveryUpdateWizard();
        }

        /// <summary>
        /// Like MainViewModel.RunRecoveryUpdateWizard but passes false to the wizard, and a
        /// cancelled or missing file simply does nothing instead of shutting down.
        /// </summary>
        public void UpdateFromFile()
        {
            var fileName = mainViewModel.ChooseUpdateFile();

            if (File.Exists(fileName))
            {
                var wizardWindow = new WizardWindow();

                try
                {
                    wizardWindow.Init(false, fileName, mainViewModel);
                    wizardWindow.ShowDialog();
                }
                catch (Exception)
                {
                    MessageBox.Show(Translations.CorruptedUpdateFile, Translations.InvalidFileFormat, MessageBoxButton.OK,
                                    MessageBoxImage.Error);
                }
                wizardWindow.Close();
            }
        }

        public void LoadSettings()
        {
            var dialog = new OpenFileDialog()
            {
                Filter = Translations.SavedConfiguration + " (*.htconf)|*.htconf",
                RestoreDirectory = true
            };
            if (dialog.ShowDialog() == DialogResult.OK && File.Exists(dialog.FileName))
            {
                try
                {
                    // The reader is used only for its BaseStream, so the serializer reads the raw
                    // file bytes.
                    using (var reader = new StreamReader(dialog.FileName))
                    {
                        var htc2Configuration = serializer.ReadObject(reader.BaseStream) as HTC2Configuration;
                        // Links the settings object back to the configuration that contains it.
                        htc2Configuration.HtcSettings.HTC2Configuration = htc2Configuration;
                        // The reader makes new Language and City objects, which the settings combo
                        // boxes do not find in their lists; the lists' own objects are put in their
                        // place by id. Assigning Language runs its setter for the loaded value.
                        htc2Configuration.HtcSettings.Language = Language.GetById(htc2Configuration.HtcSettings.Language.Id);
                        htc2Configuration.HtcSettings.Location.City = City.GetById(htc2Configuration.HtcSettings.Location.City.Id);
                        // Installing it rebuilds all view models. The flag is then set, because
                        // the loaded file need not match what is on the device.
                        mainViewModel.Configuration = htc2Configuration;
                        mainViewModel.HasSettingsChanged = true;
                    }
                }
                catch (SerializationException)
                {
                    MessageBox.Show(Translations.InvalidFileFormat, Translations.LoadSettingsError, MessageBoxButton.OK,
                                    MessageBoxImage.Error);
                }
            }
        }

        public void SaveSettings()
        {
            var dialog = new SaveFileDialog()
            {
                Filter = Translations.SavedConfiguration + " (*.htconf)|*.htconf",
                RestoreDirectory = true,
            };
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                using (var writer = new StreamWriter(dialog.FileName))
                {
                    // Writes the Configuration assigned by MainViewModel, which its Configuration
                    // setter keeps equal to the one on screen.
                    serializer.WriteObject(writer.BaseStream, Configuration);
                }
            }
        }

        public void UploadToRemote()
        {
            mainViewModel.UploadToRemote();
        }

        public void DownloadFromRemote()
        {
            mainViewModel.DownloadFromRemote();
        }

        /// <summary>
        /// The three cultures offered for selection.
        /// </summary>
        public static IEnumerable<CultureInfo> AvailableCultures = new[]
        {
            CultureInfo.GetCultureInfo("pl-PL"),
            CultureInfo.GetCultureInfo("en-US"),
            CultureInfo.GetCultureInfo("de-DE"),
        };
    }
}
