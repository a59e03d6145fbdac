using System;
using System.Linq;
using CalleTro.LordaVex.SollaTo.Core.Firmware;
using CalleTro.LordaVex.SollaTo.Core.Settings;
using CalleTro.LordaVex.SollaTo.Core.Settings.Locations;
using CalleTro.LordaVex.SollaTo.Core.SettingsConverter;
using Htc2DeviceStandIn;
using Xunit;

namespace CalleTro.LordaVex.SollaTo.Core.Tests
{
    public class DeviceTests
    {
        /// <summary>
        /// Joins the device and its converter as MainViewModel does: the version read first selects
        /// the converter.
        /// </summary>
        internal static SettingsConverter.SettingsConverter Converter(IDevice device)
        {
            device.Open();
            SoftVersion version = device.GetVersion();
            device.Close();
            return SettingsConverterFactory.Create(device, version);
        }

        internal static HTC2Configuration Configuration()
        {
            var conf = new HTC2Configuration();
            for (int i = 0; i < HTC2Configuration.CHANNEL_COUNT; i++)
            {
                conf.Channels[i] = new Channel(i, i == 1 ? "Łazienka" : i == 7 ? "Garage" : null, i % 3 == 0);
            }
            for (int i = 0; i < HTC2Configuration.GROUP_COUNT; i++)
            {
                conf.Groups[i] = new Group(i, i == 4 ? "Żółw" : null, conf.Channels.Where(c => c.Number % (i + 2) == 0));
                conf.Groups[i].IsDailyModeActive = i % 2 == 0;
                conf.Groups[i].IsAutoActive = i % 3 == 0;
                conf.Groups[i].IsAstroActive = i % 4 == 1;
                conf.Groups[i].DailyModePlan = new DayPlan { Enabled = i % 2 == 0, UpHour = new DateTime(1, 1, 1, 6, i, 0), DownHour = new DateTime(1, 1, 1, 20, 30, 0) };
                for (int d = 0; d < 7; d++)
                {
                    conf.Groups[i].WeeklyModePlans[d] = new DayPlan { Enabled = d % 2 == 1, UpHour = new DateTime(1, 1, 1, 7, d, 0), DownHour = new DateTime(1, 1, 1, 19, 10 + d, 0) };
                }
            }
            City madrid = City.Cities.First(c => c.Name == "Madrid");
            HtcSettings settings = conf.HtcSettings;
            settings.Location = new Location { City = madrid, TimeZoneInfo = madrid.TimeZoneInfo, Longitude = madrid.Longitude, Latitude = madrid.Latitude };
            settings.Language = Language.GetById(3);
            settings.RandomTime = 15;
            settings.IsGlobalRandom = true;
            settings.IsGlobalAstro = true;
            settings.IsDst = true;
            settings.AstroAdjustUp = -12;
            settings.AstroAdjustDown = 30;
            settings.DisplayBrightness = 300;
            settings.IsAutoReportEnabled = true;
            settings.IsManualReportEnabled = true;
            settings.DateTime = new DateTime(2026, 12, 14, 8, 15, 42);
            return conf;
        }

        [Fact]
        public void UploadedSettingsComeBackFromTheController()
        {
            using (var standIn = new DeviceStandIn("1.2.3.2.4"))
            {
                HTC2Configuration sent = Configuration();
                Converter(new DeviceManagerImpl().GetHTC2Device(standIn.PortName)).SaveToDevice(sent);
                HTC2Configuration read = Converter(new DeviceManagerImpl().GetHTC2Device(standIn.PortName)).LoadFromDevice();

                Assert.Equal(sent.HtcSettings.DateTime, standIn.Clock);
                AssertSameConfiguration(sent, read);
            }
        }

        [Fact]
        public void NameLongerThanItsSlotLeavesTheNextChannelAlone()
        {
            using (var standIn = new DeviceStandIn("1.2.3.2.4"))
            {
                HTC2Configuration sent = Configuration();
                sent.Channels[7].Name = "Garage and the workshop door";
                Converter(new DeviceManagerImpl().GetHTC2Device(standIn.PortName)).SaveToDevice(sent);
                HTC2Configuration read = Converter(new DeviceManagerImpl().GetHTC2Device(standIn.PortName)).LoadFromDevice();

                Assert.Equal("Garage and the workshop ", read.Channels[7].Name);
                Assert.True(read.Channels[8].HasDefaultName);
            }
        }

        internal static void AssertSameConfiguration(HTC2Configuration sent, HTC2Configuration read)
        {
            Assert.Equal(sent.Channels, read.Channels);
            for (int i = 0; i < HTC2Configuration.GROUP_COUNT; i++)
            {
                Group s = sent.Groups[i], r = read.Groups[i];
                Assert.Equal(s.NameSerialization, r.NameSerialization);
                Assert.Equal(s.Channels.Select(c => c.Number), r.Channels.Select(c => c.Number));
                Assert.Equal(new[] { s.IsDailyModeActive, s.IsAutoActive, s.IsAstroActive }, new[] { r.IsDailyModeActive, r.IsAutoActive, r.IsAstroActive });
                foreach (var plans in new[] { s.DailyModePlan }.Concat(s.WeeklyModePlans).Zip(new[] { r.DailyModePlan }.Concat(r.WeeklyModePlans)))
                {
                    Assert.Equal((plans.First.Enabled, plans.First.UpHour, plans.First.DownHour), (plans.Second.Enabled, plans.Second.UpHour, plans.Second.DownHour));
                }
            }
            HtcSettings a = sent.HtcSettings, b = read.HtcSettings;
            Assert.Equal((a.Location.City.Id, a.Location.Longitude, a.Location.Latitude, a.Location.TimeZoneInfo.BaseUtcOffset),
                (b.Location.City.Id, b.Location.Longitude, b.Location.Latitude, b.Location.TimeZoneInfo.BaseUtcOffset));
            Assert.Equal((a.Language.Id, a.RandomTime, a.IsGlobalRandom, a.IsGlobalAuto, a.IsGlobalAstro, a.IsDst),
                (b.Language.Id, b.RandomTime, b.IsGlobalRandom, b.IsGlobalAuto, b.IsGlobalAstro, b.IsDst));
            Assert.Equal((a.AstroAdjustUp, a.AstroAdjustDown, a.DisplayBrightness, a.IsAutoReportEnabled, a.IsManualReportEnabled),
                (b.AstroAdjustUp, b.AstroAdjustDown, b.DisplayBrightness, b.IsAutoReportEnabled, b.IsManualReportEnabled));
        }

        [Fact]
        public void DetectionFindsOnlyAnAnsweringController()
        {
            using (var standIn = new DeviceStandIn("1.2.3.2.4"))
            {
                IDevice device = new DeviceManagerImpl().GetHTC2Device(standIn.PortName);
                Assert.True(device.Probe());
                Assert.False(device.PortHandler.IsOpen);
                device.Open();
                Assert.Equal("1.2.3.2.4", device.GetVersion().ToString());
                device.Close();
            }
            // The pseudo-terminal is not among the machine's serial ports, and nothing else answers.
            Assert.Throws<DeviceNotFoundException>(() => new DeviceManagerImpl().GetHTC2Device());
        }

        [Fact]
        public void InvalidSettingsFailOnBothWays()
        {
            using (var standIn = new DeviceStandIn("1.2.3.2.4"))
            {
                IDevice device = new DeviceManagerImpl().GetHTC2Device(standIn.PortName);
                HTC2Configuration conf = Configuration();
                conf.HtcSettings.RandomTime = 7;
                Assert.Equal("Failed to write settings", Assert.Throws<Exception>(() => Converter(device).SaveToDevice(conf)).Message);

                // A group whose mode byte has both the daily and the weekly bit.
                device.Open();
                byte[] block = device.ReadMemoryBlock(0x2000);
                block[0] = 0x03;
                device.WriteMemoryBlock(0x2000, block);
                device.Close();
                Assert.Equal("Failed to load settings", Assert.Throws<Exception>(() => Converter(device).LoadFromDevice()).Message);
            }
        }
    }
}
