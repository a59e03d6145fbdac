/*
 * A numbered channel that takes its number and name handling from Unit and adds a two-way flag.
 * Equality compares number, serialized name and that flag.
 */
using System.Runtime.Serialization;

namespace CalleTro.LordaVex.SollaTo.Core.Settings
{
	[DataContract]
	public class Channel : Unit
	{
		public Channel()
		{
		}

		public Channel(int number, string name, bool isTwoWay = false)
		{
			Number = number;
			Name = name;
			IsTwoWay = isTwoWay;
		}

		[DataMember]
		public bool IsTwoWay { get; set; }

		public override string ToString()
		{
			// A default name is shown in brackets, so a channel that was never renamed displays
			// its translated default.
			return string.Format(
				"Channel {0}: {1} {2}", 
				Number, 
				HasDefaultName ? "[" + Name + "]" : Name, 
				IsTwoWay ? ", two-way" : ""
			);
		}

		public override bool Equals(object obj)
		{
			var that = obj as Channel;
			return that != null && that.Number == Number && that.NameSerialization == NameSerialization && that.IsTwoWay == IsTwoWay;
		}

		public override int GetHashCode()
		{
			return NameSerialization.GetHashCode() * Number * 220 + 2000;
		}
	}
}
