/*
 * A numbered group of channels with mode flags, one daily plan and seven weekly plans, serialized
 * through data contracts. The numbered constructor creates every plan, so callers can set plan
 * fields right away. The parameterless one leaves them null for the deserializer or a loader to
 * fill.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

namespace CalleTro.LordaVex.SollaTo.Core.Settings
{
	[DataContract]
	public class Group : Unit
	{
		const int DaysInWeek = 7;
		public Group()
		{
		}

		public Group(int number, string name, IEnumerable<Channel> channels = null)
		{
			Number = number;
			Name = name;
			// Copies the given channels into a new list, so later edits to the caller's collection
			// do not change the group; null gives an empty list.
			Channels = new List<Channel>(channels ?? Enumerable.Empty<Channel>());
			WeeklyModePlans = new DayPlan[DaysInWeek];
			for (int i = 0; i < DaysInWeek; ++i)
				WeeklyModePlans[i] = new DayPlan();
			DailyModePlan = new DayPlan();
		}

		[DataMember]
		public List<Channel> Channels { get; set; }

		[DataMember]
		public bool IsAstroActive { get; set; }

		[DataMember]
		public bool IsAutoActive { get; set; }

		[DataMember]
		public bool IsDailyModeActive { get; set; }

		[DataMember]
		public DayPlan DailyModePlan { get; set; }

		[DataMember]
		public DayPlan[] WeeklyModePlans { get; set; }

		public override string ToString()
		{
			return string.Format(
				"Group {0}: {1}, {2} channels",
				Number,
				HasDefaultName ? "[" + Name + "]" : Name,
				Channels.Count()
			);
		}
		public override bool Equals(object obj)
		{
			var that = obj as Group;
			return that != null && that.Number == Number && that.NameSerialization == NameSerialization && that.Channels.Count == this.Channels.Count;
		}

		public override int GetHashCode()
		{
			return NameSerialization.GetHashCode() * Number * 11 + 1000;
		}
	}
}
