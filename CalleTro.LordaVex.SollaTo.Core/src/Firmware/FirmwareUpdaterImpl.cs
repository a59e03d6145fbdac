/*
 * Runs a firmware update on an IDevice in three steps. EnterBootloaderMode sends 'B' and waits for
 * the button press. Upload sends the binary as 'F' requests of at most PAGE_SIZE bytes each. It
 * then calls EnterApplicationMode, which sends 'A'. Each step opens the port itself and closes it
 * afterwards. Mode switches wrap port failures in UpdaterException, while page write failures pass
 * through unwrapped.
 */
using System;
using System.IO;
using System.Linq;

namespace CalleTro.LordaVex.SollaTo.Core.Firmware
{
    /// <summary>
    /// Writes the internal firmware through the device's bootloader, which the device enters once
    /// the "program" button on the remote is pressed.
    /// </summary>
    public class FirmwareUpdaterImpl : IUpdater<FirmwareBinary>
    {
        const int PAGE_SIZE = 0x200;
        /// <summary>
        /// How long the user has to press the "program" button.
        /// </summary>
        const int BUTTON_TIMEOUT = 30000;

        private readonly IDevice device;

        public FirmwareUpdaterImpl(IDevice device)
        {
            this.device = device;
        }

        public event UpdateProgressCallback UpdateProgress;

        public void EnterBootloaderMode()
        {
            int readTimeout = device.PortHandler.ReadTimeout;
            // The device only acknowledges 'B' after the button is pressed, so the read waits
            // longer than usual; finally restores the old timeout even on failure.
            device.PortHandler.ReadTimeout = BUTTON_TIMEOUT;
            try
            {
                SwitchMode((byte)'B', "The device did not enter the bootloader");
            }
            finally
            {
                device.PortHandler.ReadTimeout = readTimeout;
            }
        }

        public void EnterApplicationMode()
        {
            SwitchMode((byte)'A', "The device did not leave the bootloader");
        }

        /// <summary>
        /// Sends the firmware page by page, then starts the application.
        /// </summary>
        public void Upload(FirmwareBinary binary)
        {
            device.Open();
            try
            {
                for (int offset = 0; offset < binary.Length; offset += PAGE_SIZE)
                {
                    // For example, 1200 bytes give pages at offsets 0, 512 and 1024 of 512, 512
                    // and 176 bytes.
                    byte[] page = binary.Data.Skip(offset).Take(PAGE_SIZE).ToArray();
                    DeviceImpl.Request(device.PortHandler, (byte)'F', DeviceImpl.Fields(offset, page), 0);
                    // Percent of bytes sent; the same 1200 bytes report about 42.7, 85.3, then
                    // exactly 100.
                    UpdateProgress?.Invoke(100.0 * (offset + page.Length) / binary.Length);
                }
            }
            finally
            {
                device.Close();
            }
            // Runs only after every page succeeded and after the port is closed, because
            // SwitchMode opens it again.
            EnterApplicationMode();
        }

        private void SwitchMode(byte command, string message)
        {
            try
            {
                device.Open();
                // Exceptions of types outside the filter below pass through unwrapped.
                DeviceImpl.Request(device.PortHandler, command, new byte[0], 0);
            }
            catch (Exception ex) when (ex is IOException || ex is TimeoutException || ex is InvalidOperationException || ex is UnauthorizedAccessException)
            {
                throw new UpdaterException(message, ex);
            }
            finally
            {
                device.Close();
            }
        }
    }
}
