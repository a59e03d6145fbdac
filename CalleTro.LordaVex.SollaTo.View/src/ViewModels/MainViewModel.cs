/*
 * Coordinates the main window's view of one remote device and its configuration. On startup
 * without arguments it hides the window, finds the device and reads its version and settings in a
 * progress dialog, then shows the window. If no device is found, it offers recovery, retry or
 * exit. Setting Configuration rebuilds the channel, group and settings view models and subscribes
 * to their change events, so any edit marks HasSettingsChanged. Upload and download run on
 * BackgroundWorker threads and report back through BusyIndicatorActive and error message boxes.
 */
namespace CalleTro.LordaVex.SollaTo.View.ViewModels
{
    using System;
    using System.ComponentModel;
    using System.IO;
    using System.Linq;
    using System.Windows;
    using System.Windows.Forms;
    using Caliburn.Micro;
    using Controls;
    using Core.Firmware;
    using Core.Resources;
    using Core.Settings;
    using Core.SettingsConverter;
    using GalaSoft.MvvmLight.CommandWpf;
    using Ookii.Dialogs.Wpf;
    using Settings;
    using Application = System.Windows.Application;
    using MessageBox = Xceed.Wpf.Toolkit.MessageBox;
    using ProgressBarStyle = Ookii.Dialogs.Wpf.ProgressBarStyle;
    using TaskDialog = Ookii.Dialogs.Wpf.TaskDialog;
    using TaskDialogButton = Ookii.Dialogs.Wpf.TaskDialogButton;

    public class MainViewModel : PropertyChangedBase
    {
        /// <summary>
        /// Bound to the busy overlay; upload and download set it while their worker runs.
        /// </summary>
        private bool busyIndicatorActive;
        private ChannelsViewModel channelsViewModel;
        private HTC2Configuration config;
        private GroupsViewModel groupsViewModel;
        private Visibility mainWindowVisibility;
        /// <summary>
        /// Dirty flag for unsent edits: sub-view-model changes set it, a successful upload or
        /// download clears it, and loading a file sets it.
        /// </summary>
        private bool hasSettingsChanged;
        private SettingsViewModel settingsViewModel;
        /// <summary>
        /// Property names raised by the sub-view-models that are selection or display changes, not
        /// edits, so SettingsChanged ignores them.
        /// </summary>
        private readonly System.Collections.Generic.IEnumerable<string> propertiesName = new[] {"Time", "SelectedChannel", "SelectedGroup"};

        /// <summary>
        /// Starts device detection at once; Configuration stays null until the detection worker
        /// completes and assigns it.
        /// </summary>
        public MainViewModel()
        {
            ActualizationViewModel = new ActualizationViewModel(this);

            DetectDevice();
        }

        public MainViewModel(HTC2Configuration conf, IDevice device, SoftVersion softVersion)
        {
            // Must come first: the Configuration and ActualSoftwareVersion setters below write
            // into ActualizationViewModel and would throw on null.
            ActualizationViewModel = new ActualizationViewModel(this);
            ActualSoftwareVersion = softVersion;
            Device = device;
            Configuration = conf;

            ActualizationViewModel.Device = Device;
            ActualizationViewModel.Configuration = Configuration;
        }

        public IDevice Device { get; private set; }

        public ActualizationViewModel ActualizationViewModel { get; set; }

        /// <summary>
        /// The setters of the three sub-view-model properties move the SettingsChanged subscription
        /// from the old instance to the new one. A replaced instance therefore stops marking the
        /// main view model dirty. Equal values return early, so no second handler is attached.
        /// </summary>
        public GroupsViewModel GroupsViewModel
        {
            get { return groupsViewModel; }
            set
            {
                if (Equals(value, groupsViewModel)) return;
                if (groupsViewModel != null)
                {
                    groupsViewModel.PropertyChanged -= SettingsChanged;
                }

                groupsViewModel = value;
                if (groupsViewModel != null)
                {
                    groupsViewModel.PropertyChanged += SettingsChanged;
                }

                NotifyOfPropertyChange("GroupsViewModel");
            }
        }

        public ChannelsViewModel ChannelsViewModel
        {
            get { return channelsViewModel; }
            private set
            {
                if (Equals(value, channelsViewModel)) return;
                if (channelsViewModel != null)
                {
                    channelsViewModel.PropertyChanged -= SettingsChanged;
                }

                channelsViewModel = value;
                if (channelsViewModel != null)
                {
                    channelsViewModel.PropertyChanged += SettingsChanged;
                }

                NotifyOfPropertyChange("ChannelsViewModel");
            }
        }

        public SettingsViewModel SettingsViewModel
        {
            get { return settingsViewModel; }
            private set
            {
                if (Equals(value, settingsViewModel)) return;
                if (settingsViewModel != null)
                {
                    settingsViewModel.PropertyChanged -= SettingsChanged;
                }

                settingsViewModel = value;
                if (settingsViewModel != null)
                {
                    settingsViewModel.PropertyChanged += SettingsChanged;
                }

                NotifyOfPropertyChange("SettingsViewModel");
            }
        }

        /// <summary>
        /// Replacing the configuration throws away all three sub-view-models and builds new ones
        /// over the new object, so their selections reset to the first item. It does not touch
        /// HasSettingsChanged; callers set it themselves.
        /// </summary>
        public HTC2Configuration Configuration
        {
            get { return config; }
            set
            {
                config = value;
                ActualizationViewModel.Configuration = value;
                InitViewModels();

                NotifyOfPropertyChange("Configuration");
            }
        }

        private void InitViewModels()
        {
            // Channels must be built before groups, because each group view model takes the
            // channel view model collection.
            ChannelsViewModel = new ChannelsViewModel(config.Channels);
            GroupsViewModel = new GroupsViewModel(config.Groups, ChannelsViewModel);
            SettingsViewModel = new SettingsViewModel(config.HtcSettings, this);
        }

        /// <summary>
        /// Any property change on a subscribed sub-view-model counts as an edit unless its name is
        /// in propertiesName. For example, "SelectedChannel" is ignored, while the
        /// "ChannelsViewModel" change that ChannelsViewModel raises when the selected channel is
        /// edited sets the flag.
        /// </summary>
        private void SettingsChanged(object sender, PropertyChangedEventArgs propertyChangedEventArgs)
        {
            if (!propertiesName.Contains(propertyChangedEventArgs.PropertyName))
            {
                HasSettingsChanged = true;
            }
        }

        public bool BusyIndicatorActive
        {
            get { return busyIndicatorActive; }
            set
            {
                busyIndicatorActive = value;
                NotifyOfPropertyChange("BusyIndicatorActive");
            }
        }

        public Visibility MainWindowVisibility
        {
            get { return mainWindowVisibility; }
            set
            {
                mainWindowVisibility = value;
                NotifyOfPropertyChange("MainWindowVisibility");
            }
        }

        /// <summary>
        /// Stored only as a string in ActualizationViewModel, so each read parses a new SoftVersion
        /// from it, and a write stores value.ToString().
        /// </summary>
        public SoftVersion ActualSoftwareVersion
        {
            get { return new SoftVersion(ActualizationViewModel.ActualSoftwareVersion); }
            set { ActualizationViewModel.ActualSoftwareVersion = value.ToString(); }
        }

        public bool HasSettingsChanged
        {
            get { return hasSettingsChanged; }
            set
            {
                hasSettingsChanged = value;
                NotifyOfPropertyChange("HasSettingsChanged");
            }
        }


        /// <summary>
        /// Used on the recovery path. Cancelling the file dialog gives an empty name, which
        /// File.Exists rejects, so the application shuts down. The same happens for a name that no
        /// longer exists.
        /// </summary>
        public void RunRecoveryUpdateWizard()
        {
            var fileName = ChooseUpdateFile();

            if (File.Exists(fileName))
            {
                var wizardWindow = new WizardWindow();

                try
                {
                    // The first argument is true here and false in
                    // ActualizationViewModel.UpdateFromFile; any exception from Init or the dialog
                    // is reported as a corrupted update file.
                    wizardWindow.Init(true, fileName, this);
                    wizardWindow.ShowDialog();
                }
                catch (Exception)
                {
                    MessageBox.Show(Translations.CorruptedUpdateFile, Translations.InvalidFileFormat, MessageBoxButton.OK,
                                    MessageBoxImage.Error);
                }
                // Runs on both the success and the failure path, so a window that failed during
                // Init is closed too.
                wizardWindow.Close();
            }
            else
            {
                Application.Current.Shutdown();
            }
        }

        /// <summary>
        /// Saves the whole current Configuration to the device off the UI thread. The completion
        /// handler clears the busy flag first. On error it shows the message and leaves
        /// HasSettingsChanged set, so the edits still count as unsent.
        /// </summary>
        public void UploadToRemote()
        {
            BusyIndicatorActive = true;
            var worker = new BackgroundWorker();
            // The converter is chosen by device and version, both read when this work runs.
            worker.DoWork += (o, ea) =>
                SettingsConverterFactory
                    .Create(Device, ActualSoftwareVersion)
                    .SaveToDevice(Configuration);
            worker.RunWorkerCompleted += (o, ea) =>
            {
                BusyIndicatorActive = false;
                if (ea.Error != null)
                {
                    MessageBox.Show(ea.Error.Message, Translations.SavingSettings, MessageBoxButton.OK, MessageBoxImage.Error);
                    return;
                }
                HasSettingsChanged = false;
            };

            worker.RunWorkerAsync();
        }

        /// <summary>
        /// Returns string.Empty on cancel, never null; callers check the result with File.Exists.
        /// </summary>
        public string ChooseUpdateFile()
        {
            var dialog = new OpenFileDialog()
            {
                Filter = Translations.HTC2UpdatePackage + " (*.htc)|*.htc",
                RestoreDirectory = true
            };
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                return dialog.FileName;
            }
            
            return string.Empty;
        }

        /// <summary>
        /// The dialog is shown modelessly, so this returns at once and the main window stays hidden
        /// until the completion handler decides. DoWork runs on the dialog's background thread and
        /// only writes the captured locals and Device. The completion handler reads them
        /// afterwards.
        /// </summary>
        private void DetectDevice()
        {
            ProgressDialog dialog = null;
            HTC2Configuration conf = null;
            SoftVersion softVersion = null;
            var foundDevice = false;

            MainWindowVisibility = Visibility.Hidden;
            dialog = new ProgressDialog()
            {
                Description = Translations.RemoteDetectionTitle,
                Text = Translations.Wait,
                WindowTitle = Translations.ApplicationTitle,
                ShowCancelButton = false,
                MinimizeBox = false,
                ProgressBarStyle = ProgressBarStyle.MarqueeProgressBar
            };

            DoWorkEventHandler doWork = (o, ea) =>
            {
                try
                {
                    Device = new DeviceManagerImpl().GetHTC2Device();
                    Device.Open();
                    try
                    {
                        // The device is opened only to read the version; the finally block closes
                        // it even if GetVersion throws.
                        softVersion = Device.GetVersion();
                    }
                    finally
                    {
                        Device.Close();
                    }

                    if (dialog != null)
                    {
                        dialog.ReportProgress(0, null, Translations.LoadingSettings);
                    }
                    conf = SettingsConverterFactory.Create(Device, softVersion).LoadFromDevice();
                    // Set only after both version and settings were read; a
                    // DeviceNotFoundException at any earlier step leaves it false, and the
                    // completion handler then shows the not-found dialog.
                    foundDevice = true;
                }
                catch (DeviceNotFoundException)
                {
                }
            };

            RunWorkerCompletedEventHandler completed = (o, ea) =>
            {
                // foundDevice is false for any failure before the settings were read, not only for
                // DeviceNotFoundException, so each such failure leads to this dialog.
                if (!foundDevice)
                {
                    var taskDialog = new TaskDialog();
                    taskDialog.WindowTitle = Translations.DeviceNotFound;
                    taskDialog.MainInstruction = Translations.DeviceNotFoundDescription;
                    taskDialog.Content = Translations.PlugInTheDeviceOrUnplug;
                    taskDialog.ButtonStyle = TaskDialogButtonStyle.CommandLinks;
                    var runRecoveryWizard = new TaskDialogButton(Translations.RunRecoveryWizard);
                    runRecoveryWizard.CommandLinkNote = Translations.RunRecoveryWizardDetails;

                    // The three buttons map to the three outcomes below. Any result other than
                    // Retry or the recovery button, such as closing the dialog, shuts the
                    // application down.
                    var repeatDetection = new TaskDialogButton(ButtonType.Retry);
                    var closeApplication = new TaskDialogButton(ButtonType.Close);
                    taskDialog.Buttons.Add(runRecoveryWizard);
                    taskDialog.Buttons.Add(repeatDetection);
                    taskDialog.Buttons.Add(closeApplication);

                    var result = taskDialog.ShowDialog();

                    if (result == repeatDetection)
                    {
                        // Retry starts detection again here on the UI thread; DetectDevice shows a
                        // new progress dialog, which runs the detection in its own worker.
                        DetectDevice();
                    }
                    else if(result == runRecoveryWizard)
                    {
                        Execute.OnUIThread(()=> RunRecoveryUpdateWizard());
                    }
                    else
                    {
                        Execute.OnUIThread(()=>Application.Current.Shutdown());
                    }

                    return;
                }

                // Configuration is assigned before the window becomes visible, so the bound
                // sub-view-models exist when it is first shown.
                Configuration = conf;
                ActualSoftwareVersion = softVersion;
                ActualizationViewModel.Device = Device;
                ActualizationViewModel.Configuration = Configuration;
                MainWindowVisibility = Visibility.Visible;
            };
            dialog.DoWork += doWork;
            dialog.RunWorkerCompleted += completed;
            dialog.Show();
        }

        /// <summary>
        /// Asks first, because a download replaces the in-memory configuration and any unsent
        /// edits; any answer but Yes does nothing.
        /// </summary>
        public void DownloadFromRemote()
        {
            var result =
                MessageBox.Show(
                    Translations.LoadingSettingsConfirmation, Translations.LoadingSettings, MessageBoxButton.YesNo,
                    MessageBoxImage.Question);

            if (result == MessageBoxResult.Yes)
            {
                BusyIndicatorActive = true;
                HTC2Configuration conf = null;
                var worker = new BackgroundWorker();
                worker.DoWork += (o, ea) => conf =
                    SettingsConverterFactory.Create(Device, ActualSoftwareVersion).LoadFromDevice();
                worker.RunWorkerCompleted += (o, ea) =>
                {
                    if (ea.Error != null)
                    {
                        MessageBox.Show(ea.Error.Message, Translations.LoadingSettings, MessageBoxButton.OK, MessageBoxImage.Error);
                    }
                    else
                    {
                        // Assigning Configuration rebuilds all sub-view-models, and the flag is
                        // then cleared because the view now matches the device.
                        Configuration = conf;
                        HasSettingsChanged = false;
                    }
                    BusyIndicatorActive = false;
                };
                worker.RunWorkerAsync();
            }
        }

        /// <summary>
        /// Rebuilds only the channel and group view models over the same configuration objects, so
        /// they are created again after a language change, and their selections reset to the first
        /// item. The settings view model is kept.
        /// </summary>
        public void NotifyLanguageChange()
        {
            ChannelsViewModel = new ChannelsViewModel(config.Channels);
            GroupsViewModel = new GroupsViewModel(config.Groups, ChannelsViewModel);
        }
    }
}
