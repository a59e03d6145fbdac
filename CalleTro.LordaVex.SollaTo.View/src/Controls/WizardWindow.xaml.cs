/*
 * Runs a firmware update wizard for a device reached over a serial port, either from a working
 * device (normal mode) or from a port the user picks (recovery mode). Init loads the update
 * bundle, builds the UI, picks the start page and attaches the page Enter handlers that move the
 * wizard forward. On the detecting page a background worker tries to put the device into
 * bootloader mode, and its result picks the next page. On the updating page a second worker
 * uploads the firmware binary and then the flash binary, then either saves the configuration back
 * or resets the device. Captured error strings carry each outcome to the completion handler, which
 * shows the failure or finish page.
 */
using System;
using System.Windows;
using System.IO.Ports;
using System.Windows.Input;
using System.Windows.Interop;
using System.Runtime.InteropServices;
using System.ComponentModel;
using CalleTro.LordaVex.SollaTo.View.ViewModels;
using CalleTro.LordaVex.SollaTo.Core;
using CalleTro.LordaVex.SollaTo.Core.Settings;
using CalleTro.LordaVex.SollaTo.Core.Firmware;
using CalleTro.LordaVex.SollaTo.Core.Resources;
using CalleTro.LordaVex.SollaTo.Core.SettingsConverter;
using System.Windows.Controls;
using System.Windows.Threading;
using System.Threading;

namespace CalleTro.LordaVex.SollaTo.View.Controls
{
    public partial class WizardWindow : Window
    {
        #region Disable Close button
        /// <summary>
        /// Win32 values passed to GetSystemMenu and EnableMenuItem, plus the message number the
        /// window hook reacts to.
        /// </summary>
        private const uint MF_BYCOMMAND = 0x00000000;
        private const uint MF_GRAYED = 0x00000001;
        private const uint MF_ENABLED = 0x00000000;
        private const uint SC_CLOSE = 0xF060;
        private const int WM_SHOWWINDOW = 0x00000018;
        private const int WM_CLOSE = 0x10;

        [DllImport("user32.dll")]
        private static extern IntPtr GetSystemMenu(IntPtr hWnd, bool bRevert);

        [DllImport("user32.dll")]
        private static extern bool EnableMenuItem(
            IntPtr hMenu,
            uint uIDEnableItem,
            uint uEnable
            );
        #endregion
        /// <summary>
        /// In normal mode this comes from the main view model in Init; in recovery mode it stays
        /// null until the updating page builds it from the chosen port.
        /// </summary>
        private IDevice Device;
        private UpdateBundle updateBundle;
        /// <summary>
        /// Set only in normal mode, and written back to the device after flashing.
        /// </summary>
        private HTC2Configuration Configuration;
        private bool RecoveryMode;
        private MainViewModel MainViewModel;
        public WizardWindow()
        {
            // If the window closes while a device port is still open, that port is closed.
            Closing += (sender, e) =>
            {
                if (Device != null && Device.PortHandler.IsOpen)
                    Device.PortHandler.Close();
            };
        }

        public void Init(bool recoveryMode, string updateBundlePath, MainViewModel mainViewModel)
        {
            RecoveryMode = recoveryMode;

            // Any failure while loading the bundle is rethrown as one exception, with the cause
            // kept as the inner exception, before any UI is built.
            try
            {
                this.updateBundle = new UpdateBundle(updateBundlePath);
            }
            catch (Exception ex)
            {
                throw new Exception("invalid UpdateBundle", ex);
            }

            this.DataContext = new ViewModels.UpdateWizardViewModel();

            this.MainViewModel = mainViewModel;
            // In recovery mode Device and Configuration are left unset.
            if (MainViewModel != null && !RecoveryMode)
            {
                this.Device = MainViewModel.Device;
                this.Configuration = MainViewModel.Configuration;
            }

            // InitializeComponent runs here and not in the constructor, so the named pages and
            // controls used below exist only from this point on; Init must run before the window
            // is shown.
            InitializeComponent();
            // Makes command-bound controls re-check whether they can execute each time the page
            // changes.
            UpdateWizard.PageChanged += (o, e) => CommandManager.InvalidateRequerySuggested();

            UpdateWizard.CurrentPage = (RecoveryMode) ? RecoveryIntroPage : IntroPage;
            DeviceDetectingPage.Enter += DeviceDetectingPage_Enter;
            RecoverySelectPortPage.Enter += RecoverySelectPortPage_Enter;
            UpdatingPage.Enter += UpdatingPage_Enter;
            // Attached to the whole wizard, but it acts only when the current page is
            // ReadyToUpdatePage.
            UpdateWizard.Cancel += ReadyToUpdatePage_Cancel;

            // The device's current version is read by opening and then closing the port, and shown
            // beside the bundle's version and description.
            if (!RecoveryMode)
            {
                this.Device.Open();
                var deviceVersion = Device.GetVersion();
                this.Device.Close();
                SoftwareInfoTextBlock.Text = String.Format(Translations.WizardSoftwareInfo, deviceVersion, this.updateBundle.Version, updateBundle.Description);
            }
        }


        private void RecoverySelectPortPage_Enter(object sender, RoutedEventArgs e)
        {
            // Lists the serial ports and preselects the first one for the updating page.
            AvailablePortsListBox.ItemsSource = (new DeviceManagerImpl()).GetPortNames();
            AvailablePortsListBox.SelectedIndex = 0;
        }


        /// <summary>
        /// In recovery mode closing the wizard ends the whole application; in normal mode only this
        /// window closes.
        /// </summary>
        protected override void OnClosed(EventArgs e)
        {
            base.OnClosed(e);
            if (RecoveryMode)
            {
                Application.Current.Shutdown();
            }
        }

        /// <summary>
        /// By the time ReadyToUpdatePage is shown, the detecting page has put the device into
        /// bootloader mode. Cancelling here sends it back to application mode, and an
        /// UpdaterException is ignored so the cancel still goes through.
        /// </summary>
        private void ReadyToUpdatePage_Cancel(object sender, RoutedEventArgs e)
        {
            if (UpdateWizard.CurrentPage == ReadyToUpdatePage)
            {
                try
                {
                    (new FirmwareUpdaterImpl(Device)).EnterApplicationMode();
                }
                catch (CalleTro.LordaVex.SollaTo.Core.Firmware.UpdaterException)
                { }
            }
        }

        /// <summary>
        /// The flag is written on the worker thread and read in RunWorkerCompleted, which runs only
        /// after DoWork has finished.
        /// </summary>
        private void DeviceDetectingPage_Enter(object sender, RoutedEventArgs e)
        {
            bool enteredBootloaderMode = false;

            BackgroundWorker bw = new BackgroundWorker();
            bw.DoWork += (o, ea) =>
            {
                try
                {
                    (new FirmwareUpdaterImpl(Device)).EnterBootloaderMode();
                    // Reached only if EnterBootloaderMode returns normally. If it throws, the flag
                    // stays false and the wizard moves to ButtonNotPressedPage.
                    enteredBootloaderMode = true;
                }
                catch (CalleTro.LordaVex.SollaTo.Core.Firmware.UpdaterException)
                { }
            };
            bw.RunWorkerCompleted += (o, ea) =>
            {
                if (enteredBootloaderMode)
                    UpdateWizard.CurrentPage = ReadyToUpdatePage;
                else
                    UpdateWizard.CurrentPage = ButtonNotPressedPage;
            };
            bw.RunWorkerAsync();
        }

        private void UpdatingPage_Enter(object sender, RoutedEventArgs e)
        {
            if (RecoveryMode)
            {
                // Recovery mode builds the device here from the port selected on the previous
                // page.
                Device = (new DeviceManagerImpl()).GetHTC2Device((string)AvailablePortsListBox.SelectedItem);
            }
            FlashUpdaterImpl FlashUpdater = new FlashUpdaterImpl(Device);
            FirmwareUpdaterImpl FirmwareUpdater = new FirmwareUpdaterImpl(Device);

            // The firmware stage fills the first half of the overall bar and the flash stage the
            // second half. For example, firmware progress 60 gives overall 30, and flash progress
            // 60 gives 50 + 30 = 80.
            FirmwareUpdater.UpdateProgress += (val) =>
            {
                // Upload runs on the worker thread, so progress changes are passed to the UI
                // thread.
                this.Dispatcher.Invoke(() =>
                {
                    OperationProgressBar.Value = val;
                    OverallProgressBar.Value = 0.5 * val;
                });
            };
            FlashUpdater.UpdateProgress += (val) =>
            {
                this.Dispatcher.Invoke(() =>
                {
                    OperationProgressBar.Value = val;
                    OverallProgressBar.Value = 50 + 0.5 * val;
                });
            };

            // Records which stage failed. DoWork returns right after setting either one, so at
            // most one is set.
            string programmingErrorMsg = null;
            string uploadingSettingsErrorMsg = null;

            BackgroundWorker bw = new BackgroundWorker();
            bw.DoWork += (o, ea) =>
            {
                try
                {
                    // Fixed order: firmware upload, a two-second pause, then the flash upload. An
                    // exception in any of these steps ends up in programmingErrorMsg.
                    Dispatcher.Invoke(() => { OperationNameLabel.Content = Translations.UploadingInternalFirmware; });
                    FirmwareUpdater.Upload(updateBundle.FirmwareBinary);
                    Thread.Sleep(2000);
                    Dispatcher.Invoke(() =>
                    {
                        OperationProgressBar.Value = 0;
                        OperationNameLabel.Content = Translations.UploadingFlashMemoryContent;
                    });
                    FlashUpdater.Upload(updateBundle.FlashBinary);
                    // The settings save reports no progress to these bars, so the operation bar
                    // switches to indeterminate.
                    if (!RecoveryMode)
                    {
                        Dispatcher.Invoke(() =>
                        {
                            OperationProgressBar.IsIndeterminate = true;
                            OperationNameLabel.Content = Translations.SavingSettings;
                        });
                    }
                }
                catch (Exception ex)
                {
                    // Invoke is synchronous, so the message is set before DoWork returns and
                    // before RunWorkerCompleted reads it.
                    this.Dispatcher.Invoke(() =>
                    {
                        programmingErrorMsg = ex.Message + "\n" + ex.StackTrace;
                    });
                    return;
                }

                Thread.Sleep(2000);
                if (!RecoveryMode)
                {
                    try
                    {
                        // The converter is chosen using the bundle's new version, not the version
                        // read from the device earlier.
                        SettingsConverterFactory
                            .Create(Device, updateBundle.Version)
                            .SaveToDevice(Configuration);
                    }
                    catch (Exception ex)
                    {
                        this.Dispatcher.Invoke(() => 
                        {
                            uploadingSettingsErrorMsg = ex.Message + "\n" + ex.StackTrace;
                        });
                        return;
                    }
                }
                else
                {
                    // Recovery mode has no configuration, so it only resets the device. Errors are
                    // ignored, so a failed reset still ends on the finish page.
                    try
                    {
                        Device.Open();
                        Device.Reset();
                        Device.Close();
                    }
                    catch (Exception)
                    { }
                }
                Thread.Sleep(1000);
            };
            bw.RunWorkerCompleted += (o, ea) =>
            {
                // Programming errors are checked first. A settings error can only exist if
                // programming succeeded.
                if (programmingErrorMsg != null) // then  an error occured in DoWork()
                {
                    UpdateWizard.CurrentPage = FailurePage;
                    // In recovery mode the failure page allows only Cancel, not Finish.
                    if (RecoveryMode)
                    {
                        FailurePage.Description = Translations.WizardRecoveryFailureDescription;
                        FailurePage.CanFinish = false;
                        FailurePage.CanCancel = true;
                    }
                    else
                    {
                        FailurePage.Description = Translations.WizardFailureDescription;
                    }
                    FailureDescriptionTextBlock.Text = Translations.ErrorDetails + "\n\n" + programmingErrorMsg;
                    return;
                }
                if (uploadingSettingsErrorMsg != null)
                {
                    UpdateWizard.CurrentPage = FailurePage;
                    FailurePage.Description = Translations.ErrorSavingSettings;
                    FailureDescriptionTextBlock.Text = Translations.ErrorDetails + "\n\n" + uploadingSettingsErrorMsg;
                    return;
                }
                // On success the main view model, if present, gets the bundle's version.
                this.UpdateWizard.CurrentPage = this.FinishPage;
                if (this.MainViewModel != null)
                {
                    this.MainViewModel.ActualSoftwareVersion = this.updateBundle.Version;
                }
            };
            bw.RunWorkerAsync();
        }

        /// <summary>
        /// The window handle exists from this point on, so the message hook can be attached here.
        /// </summary>
        protected override void OnSourceInitialized(EventArgs e)
        {
            base.OnSourceInitialized(e);

            HwndSource src = System.Windows.PresentationSource.FromVisual(this) as HwndSource;
            if (src != null)
                src.AddHook(hwndSourceHook);
        }

        /// <summary>
        /// Always returns zero and never sets handled, so every message still gets default
        /// handling. The only effect is graying out Close in the system menu when WM_SHOWWINDOW
        /// arrives.
        /// </summary>
        private IntPtr hwndSourceHook(IntPtr hwnd, int msg, IntPtr wParam, IntPtr lParam, ref bool handled)
        {
            switch (msg)
            {
                case WM_SHOWWINDOW:
                    {
                        IntPtr hMenu = GetSystemMenu(hwnd, false);
                        if (hMenu != IntPtr.Zero)
                        {
                            // Gray out the close menu item.
                            EnableMenuItem(hMenu, SC_CLOSE, MF_GRAYED);
                        }
                    }
                    break;
            }
            return IntPtr.Zero;
        }
    }
}
