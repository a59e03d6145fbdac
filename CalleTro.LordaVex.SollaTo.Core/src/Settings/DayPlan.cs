/*
 * Holds one day's enabled flag with a down time and an up time; the converter stores only their
 * hour and minute.
 */
using System;
using System.Runtime.Serialization;

namespace CalleTro.LordaVex.SollaTo.Core.Settings
{
	[DataContract]
	public class DayPlan
	{
		[DataMember]
		public bool Enabled { get; set; }

		[DataMember]
		public DateTime DownHour { get; set; }
		[DataMember]
		public DateTime UpHour { get; set; }
	}
}
