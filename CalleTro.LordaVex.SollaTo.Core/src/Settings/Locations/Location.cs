/*
 * A chosen place: a time zone kept in serialized string form for data contracts, a longitude and
 * latitude, and the selected City, which the converter writes and reads as an id.
 */
using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace CalleTro.LordaVex.SollaTo.Core.Settings.Locations
{
	[DataContract]
	public class Location
	{
		[IgnoreDataMember]
		[XmlIgnore]
		public TimeZoneInfo TimeZoneInfo { get; set; }

		[DataMember]
		public string TimeZoneInfoSerialization
		{
			get { return TimeZoneInfo.ToSerializedString(); }
			set { TimeZoneInfo = TimeZoneInfo.FromSerializedString(value); }
		}

		[DataMember]
		public double Longitude { get; set; }

		[DataMember]
		public double Latitude { get; set; }

		[DataMember]
		public City City { get; set; }
	}
}
