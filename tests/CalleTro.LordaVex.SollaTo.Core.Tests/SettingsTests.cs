using System;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using CalleTro.LordaVex.SollaTo.Core.Settings;
using CalleTro.LordaVex.SollaTo.Core.Settings.Locations;
using Xunit;

namespace CalleTro.LordaVex.SollaTo.Core.Tests
{
    public class SettingsTests
    {
        [Fact]
        public void DefaultNamesComeFromTheResources()
        {
            var channel = new Channel(3, null);
            Assert.Equal("CHANNEL 3", channel.Name);
            Assert.Equal("GROUP 0", new Group(0, null).Name);

            // Assigning text equal to the default name still counts as default and serializes as
            // an empty string.
            channel.Name = "CHANNEL 3";
            Assert.True(channel.HasDefaultName);
            Assert.Equal(string.Empty, channel.NameSerialization);
        }

        [Theory]
        [InlineData("Kitchen#1!", "Kitchen1")]
        [InlineData("Left (s-w), 2/3.", "Left (s-w), ")]
        [InlineData("Спальнядетская", "Спальнядетс")]
        [InlineData("   ", null)]
        public void NameValidatorDropsIllegalCharactersAndCutsToTheSlot(string name, string expected)
        {
            Assert.Equal(expected, NameValidator.Validate(name));
        }

        [Fact]
        public void DublinLiesWestOfGreenwichOnLondonTime()
        {
            City dublin = City.Cities.First(c => c.Name == "Dublin");
            // West of Greenwich is negative. Assert.Same requires the very same zone instance as
            // London, not an equal one.
            Assert.Equal(-6, dublin.Longitude);
            Assert.Same(City.Cities.First(c => c.Name == "London").TimeZoneInfo, dublin.TimeZoneInfo);
        }

        [Fact]
        public void ConfigurationSurvivesTheSettingsFile()
        {
            var conf = new HTC2Configuration();
            for (int i = 0; i < HTC2Configuration.CHANNEL_COUNT; i++)
            {
                // Only channel 5 gets a custom name. Even channels get true as the third argument.
                conf.Channels[i] = new Channel(i, i == 5 ? "Kitchen" : null, i % 2 == 0);
            }
            for (int i = 0; i < HTC2Configuration.GROUP_COUNT; i++)
            {
                // Group i takes channels i to i+2, so groups share channel instances. Without
                // PreserveObjectReferences they would come back as copies, and the check at 164
                // would fail.
                conf.Groups[i] = new Group(i, i == 2 ? "Ground floor" : null, conf.Channels.Skip(i).Take(3));
            }
            // .NET on Linux cannot read back its own text of a zone with daylight saving time
            // (its adjustment rules overlap), so there the city, whose zone has it, is left out.
            City madrid = City.Cities.First(c => c.Name == "Madrid");
            bool cityRoundTrips = RoundTrips(madrid.TimeZoneInfo);
            // The first zone that survives the text round trip, so the zone check runs on every
            // platform.
            TimeZoneInfo zone = City.TimeZones.First(RoundTrips);
            conf.HtcSettings.Language = Language.GetById(2);
            conf.HtcSettings.Location = new Location { City = cityRoundTrips ? madrid : null, TimeZoneInfo = zone, Longitude = -4, Latitude = 40 };

            // Set up as ActualizationViewModel does for .htconf files.
            var serializer = new DataContractSerializer(typeof(HTC2Configuration), new DataContractSerializerSettings { PreserveObjectReferences = true });
            var stream = new MemoryStream();
            serializer.WriteObject(stream, conf);
            // Rewind, or ReadObject starts at the end of the written data.
            stream.Position = 0;
            var read = (HTC2Configuration)serializer.ReadObject(stream);

            Assert.Equal(conf.Channels, read.Channels);
            Assert.Equal("Kitchen", read.Channels[5].Name);
            Assert.Equal("Ground floor", read.Groups[2].Name);
            Assert.True(read.Groups[3].HasDefaultName);
            // Group 4 holds channels 4, 5 and 6.
            Assert.Equal(new[] { 4, 5, 6 }, read.Groups[4].Channels.Select(c => c.Number));
            Assert.Same(read.Channels[4], read.Groups[4].Channels[0]);
            Assert.Equal(2, read.HtcSettings.Language.Id);
            Assert.Equal(zone.Id, read.HtcSettings.Location.TimeZoneInfo.Id);
            Assert.Equal(-4, read.HtcSettings.Location.Longitude);
            if (cityRoundTrips)
            {
                Assert.Equal(madrid.Id, read.HtcSettings.Location.City.Id);
            }
        }

        private static bool RoundTrips(TimeZoneInfo zone)
        {
            try
            {
                return TimeZoneInfo.FromSerializedString(zone.ToSerializedString()).Id == zone.Id;
            }
            catch (SerializationException)
            {
                return false;
            }
        }
    }
}
