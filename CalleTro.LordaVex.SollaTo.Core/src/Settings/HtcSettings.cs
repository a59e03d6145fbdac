/*
 * Holds device-wide settings (clock, daylight saving, location, astro and random timing, display
 * brightness, reports) as a data contract, alongside an HTC2Configuration that is kept out of
 * serialization. Its only behaviour is the Language setter, which copies the chosen language into
 * every channel and group of the attached configuration.
 */
using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using CalleTro.LordaVex.SollaTo.Core.Settings.Locations;
using System.Collections.Generic;

namespace CalleTro.LordaVex.SollaTo.Core.Settings
{
    [DataContract]
    public class HtcSettings
    {
        [IgnoreDataMember]
        [XmlIgnore]
        private Language lang;

        public HtcSettings() { }

        public HtcSettings(HTC2Configuration conf)
        {
            HTC2Configuration = conf;
        }

        [DataMember]
        public DateTime DateTime { get; set; }

        [DataMember]
        public bool IsDst { get; set; }

        /// <summary>
        /// This configuration is not serialized, so after loading it must be attached again; until
        /// then, Language changes are only stored here.
        /// </summary>
        [IgnoreDataMember]
        [XmlIgnore]
        public HTC2Configuration HTC2Configuration { get; set; }

        [DataMember]
        public Language Language
        {
            get { return lang; }
            set
            {
                lang = value;
                // The language is pushed only when a configuration is already attached; assigning
                // the configuration later does not push the language already held here.
                if (HTC2Configuration != null)
                {
                    foreach (Channel c in HTC2Configuration.Channels)
                    {
                        c.Language = lang;
                    }
                    foreach (Group g in HTC2Configuration.Groups)
                    {
                        g.Language = lang;
                    }
                }
            }
        }

        [DataMember]
        public Location Location { get; set; }

        [DataMember]
        public bool IsGlobalAuto { get; set; }

        [DataMember]
        public bool IsGlobalAstro { get; set; }

        [DataMember]
        public bool IsGlobalRandom { get; set; }

        [DataMember]
        public int AstroAdjustUp { get; set; }

        [DataMember]
        public int AstroAdjustDown { get; set; }

        [DataMember]
        public int RandomTime { get; set; }

        [DataMember]
        public int DisplayBrightness { get; set; }

        [DataMember]
        public bool IsManualReportEnabled { get; set; }

        [DataMember]
        public bool IsAutoReportEnabled { get; set; }

        /// <summary>
        /// These are the values offered for RandomTime; the property itself does not check values
        /// against this list.
        /// </summary>
        public static IEnumerable<int> RandomTimes = new int[] { 0, 5, 15, 30, 45 };
    }
}
