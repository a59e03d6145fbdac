/*
 * A fixed list of sixteen cities and a sorted list of system time zones, both built once in the
 * static constructor. GetTimeZones looks zones up by id and keeps only those found. It also stores
 * four of them in static fields that GetCities reads, so the two must run in that order. The
 * converter matches stored offsets against TimeZones and finds cities by id.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Security;
using System.Xml.Serialization;

namespace CalleTro.LordaVex.SollaTo.Core.Settings.Locations
{
	[DataContract]
	public class City
	{
		public static IReadOnlyList<TimeZoneInfo> TimeZones { get; private set; }
		public static IReadOnlyList<City> Cities { get; private set; }

		static City()
		{
			// TimeZones has to be built first because it assigns europeWestern and the other
			// static zones that GetCities reads; in the reverse order every city would get a null
			// zone.
			TimeZones = GetTimeZones().AsReadOnly();
			Cities = GetCities().AsReadOnly();
		}

		private City(int id, string name, double lat, double lon, TimeZoneInfo tz)
		{
			Id = id;
			Name = name;
			Longitude = lon;
			Latitude = lat;
			TimeZoneInfo = tz;
		}

		public City()
		{
		}

		[DataMember]
		public int Id { get; private set; }
		[DataMember]
		public string Name { get; private set; }
		[DataMember]
		public double Longitude { get; private set; }
		[DataMember]
		public double Latitude { get; private set; }

		[XmlIgnore]
		[IgnoreDataMember]
		public TimeZoneInfo TimeZoneInfo { get; private set; }

		[DataMember]
		public string TimeZoneInfoSerialization
		{
			// Round-trips the zone through TimeZoneInfo's serialized string form, which carries
			// the zone's full rules rather than only its id.
			get { return TimeZoneInfo.ToSerializedString(); }
			set { TimeZoneInfo = TimeZoneInfo.FromSerializedString(value); }
		}

		/// <summary>
		/// Set as a side effect of GetTimeZones; each one is null when its id is not found on the
		/// machine.
		/// </summary>
		static TimeZoneInfo europeWestern, gmtStandard, europeEastern, russianStandard;

		private static List<TimeZoneInfo> GetTimeZones()
		{
			List<TimeZoneInfo> timeZones = new List<TimeZoneInfo>();
			europeWestern = TryGetTimeZone("W. Europe Standard Time", timeZones);
			gmtStandard = TryGetTimeZone("GMT Standard Time", timeZones);
			europeEastern = TryGetTimeZone("FLE Standard Time", timeZones);
			russianStandard = TryGetTimeZone("Russian Standard Time", timeZones);
			TryGetTimeZone("Dateline Standard Time", timeZones);
			TryGetTimeZone("UTC-11", timeZones);
			TryGetTimeZone("Hawaiian Standard Time", timeZones);
			TryGetTimeZone("Alaskan Standard Time", timeZones);
			TryGetTimeZone("Pacific Standard Time", timeZones);
			TryGetTimeZone("Mountain Standard Time", timeZones);
			TryGetTimeZone("Central Standard Time", timeZones);
			TryGetTimeZone("Eastern Standard Time", timeZones);
			TryGetTimeZone("Atlantic Standard Time", timeZones);
			TryGetTimeZone("SA Eastern Standard Time", timeZones);
			TryGetTimeZone("UTC-02", timeZones);
			TryGetTimeZone("Azores Standard Time", timeZones);
			TryGetTimeZone("asdasdasdasdas", timeZones);
			TryGetTimeZone("Central Europe Standard Time", timeZones);
			TryGetTimeZone("Central European Standard Time", timeZones);
			TryGetTimeZone("E. Europe Standard Time", timeZones);
			TryGetTimeZone("Russia Time Zone 3", timeZones);
			TryGetTimeZone("Pakistan Standard Time", timeZones);
			TryGetTimeZone("Central Asia Standard Time", timeZones);
			TryGetTimeZone("SE Asia Standard Time", timeZones);
			TryGetTimeZone("China Standard Time", timeZones);
			TryGetTimeZone("W. Australia Standard Time", timeZones);
			TryGetTimeZone("Tokyo Standard Time", timeZones);
			TryGetTimeZone("AUS Eastern Standard Time", timeZones);
			TryGetTimeZone("Central Pacific Standard Time", timeZones);
			TryGetTimeZone("UTC+12", timeZones);
			TryGetTimeZone("Samoa Standard Time", timeZones);
			TryGetTimeZone("Line Islands Standard Time", timeZones);
			// Sorted by base UTC offset, so UTC-11 comes before W. Europe at +01:00. The converter
			// scans this order and takes the first zone whose offset matches, so zones that share
			// an offset resolve to whichever comes first after sorting.
			timeZones.Sort((info, zoneInfo) => info.BaseUtcOffset.CompareTo(zoneInfo.BaseUtcOffset));
			return timeZones;
		}

		private static List<City> GetCities()
		{
			// The first number in each entry is the Id and equals the list index, which GetById
			// relies on. The next two are latitude, then longitude, in whole degrees.
			return new List<City> 
			{ 
				new City(0, "Amsterdam", 52, 5, europeWestern),
				new City(1, "Berlin", 53, 13, europeWestern),
				new City(2, "Bruxelles", 51, 4, europeWestern),
				new City(3, "Budapest", 47, 19, europeWestern),
				new City(4, "Dublin", 53, -6, gmtStandard),
				new City(5, "Київ", 50, 31, europeEastern),
				new City(6, "London", 52, 0, gmtStandard),
				new City(7, "Madrid", 40, -4, europeWestern),
				new City(8, "Mocква", 56, 38, russianStandard),
				new City(9, "Paris", 49, 2, europeWestern),
				new City(10, "Praha", 50, 14, europeWestern),
				new City(11, "Reykjavík", 64, -22, gmtStandard),
				new City(12, "Roma", 42, 13, europeWestern),
				new City(13, "Stockholm", 59, 18, europeWestern),
				new City(14, "Warszawa", 52, 21, europeWestern),
				new City(15, "Wien", 48, 16, europeWestern)
			};
		}

		/// <summary>
		/// Returns null instead of throwing when the id is unknown or access is denied. Only zones
		/// that are found are added to the list, so an absent zone just makes TimeZones shorter.
		/// </summary>
		private static TimeZoneInfo TryGetTimeZone(string timeZoneName, IList<TimeZoneInfo> timeZones)
		{
			TimeZoneInfo timeZone;
			try
			{
				timeZone = TimeZoneInfo.FindSystemTimeZoneById(timeZoneName);
			}
			catch (TimeZoneNotFoundException)
			{
				return null;
			}
			catch (SecurityException)
			{
				return null;
			}

			if (timeZone != null)
			{
				timeZones.Add(timeZone);
			}
			return timeZone;
		}

		public static City GetById(int id)
		{
			// Indexes the list directly, so an id outside 0 to 15 throws
			// ArgumentOutOfRangeException.
			return Cities[id];
		}
		public override string ToString()
		{
			return string.Format("{0} ({1}; {2})", Name, Longitude, Latitude);
		}
	}
}
