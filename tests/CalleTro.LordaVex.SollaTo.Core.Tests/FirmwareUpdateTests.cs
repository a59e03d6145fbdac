using System.Collections.Generic;
using System.Linq;
using CalleTro.LordaVex.SollaTo.Core.Firmware;
using CalleTro.LordaVex.SollaTo.Core.Settings;
using CalleTro.LordaVex.SollaTo.Core.SettingsConverter;
using Htc2DeviceStandIn;
using Xunit;

namespace CalleTro.LordaVex.SollaTo.Core.Tests
{
    public class FirmwareUpdateTests
    {
        /// <summary>
        /// Sizes and byte patterns differ between the two binaries, so uploading one in place of
        /// the other fails the byte comparisons below.
        /// </summary>
        static readonly byte[] firmware = Enumerable.Range(0, 1300).Select(i => (byte)(i * 3)).ToArray();
        static readonly byte[] flash = Enumerable.Range(0, 2600).Select(i => (byte)(i * 5 + 1)).ToArray();

        /// <summary>
        /// Uploads both binaries as WizardWindow's updating page does and returns the progress
        /// values that each updater reported.
        /// </summary>
        private static (List<double>, List<double>) Upload(IDevice device, UpdateBundle bundle)
        {
            var firmwareProgress = new List<double>();
            var flashProgress = new List<double>();
            var firmwareUpdater = new FirmwareUpdaterImpl(device);
            var flashUpdater = new FlashUpdaterImpl(device);
            firmwareUpdater.UpdateProgress += firmwareProgress.Add;
            flashUpdater.UpdateProgress += flashProgress.Add;
            // Firmware goes before flash, matching the order of the updating page named above.
            firmwareUpdater.Upload(bundle.FirmwareBinary);
            flashUpdater.Upload(bundle.FlashBinary);
            return (firmwareProgress, flashProgress);
        }

        [Fact]
        public void UpdateWritesFirmwareFlashAndTheSettings()
        {
            using (var standIn = new DeviceStandIn("1.1.1.1.1"))
            {
                var bundle = new UpdateBundle(TestPackage.Create(firmware, flash, "0x20000"));
                IDevice device = new DeviceManagerImpl().GetHTC2Device(standIn.PortName);
                HTC2Configuration conf = DeviceTests.Configuration();

                new FirmwareUpdaterImpl(device).EnterBootloaderMode();
                Assert.True(standIn.InBootloader);
                var (firmwareProgress, flashProgress) = Upload(device, bundle);
                // Settings are written after the upload, through the converter chosen by the
                // package's version.
                SettingsConverterFactory.Create(device, bundle.Version).SaveToDevice(conf);

                Assert.Equal(firmware, standIn.Firmware);
                // Flash lands at the start address written into the package, 0x20000.
                Assert.Equal(flash, standIn.ReadMemory(0x20000, flash.Length));
                // Each updater's last report must be exactly 100.
                Assert.Equal(100, firmwareProgress.Last());
                Assert.Equal(100, flashProgress.Last());
                DeviceTests.AssertSameConfiguration(conf, DeviceTests.Converter(device).LoadFromDevice());
            }
        }

        [Fact]
        public void ButtonNeverPressedFailsToEnterTheBootloader()
        {
            using (var standIn = new DeviceStandIn("1.1.1.1.1", buttonPressed: false))
            {
                var updater = new FirmwareUpdaterImpl(new DeviceManagerImpl().GetHTC2Device(standIn.PortName));

                Assert.Throws<UpdaterException>(() => updater.EnterBootloaderMode());
                Assert.False(standIn.InBootloader);
            }
        }

        [Fact]
        public void RecoveryUpdatesAUnitLeftInTheBootloader()
        {
            using (var standIn = new DeviceStandIn("1.1.1.1.1", inBootloader: true))
            {
                var bundle = new UpdateBundle(TestPackage.Create(firmware, flash, "0x20000"));
                IDevice device = new DeviceManagerImpl().GetHTC2Device(standIn.PortName);
                // Probe fails while the unit sits in the bootloader, so this path skips
                // EnterBootloaderMode.
                Assert.False(device.Probe());

                Upload(device, bundle);
                // Reset takes the unit out of the bootloader, which lets Probe succeed afterwards.
                device.Open();
                device.Reset();
                device.Close();

                Assert.Equal(firmware, standIn.Firmware);
                Assert.Equal(flash, standIn.ReadMemory(0x20000, flash.Length));
                Assert.True(device.Probe());
            }
        }
    }
}
