/*
 * Root settings object holding fixed-size arrays of 24 channels and 12 groups, plus the
 * HtcSettings, which receives this object in its constructor.
 */
using System.Runtime.Serialization;

namespace CalleTro.LordaVex.SollaTo.Core.Settings
{
	[DataContract]
	public class HTC2Configuration
	{
		public HTC2Configuration()
		{
			// Both arrays start full of nulls, so a loader must fill every slot before use.
			this.Channels = new Channel[HTC2Configuration.CHANNEL_COUNT];
			this.Groups = new Group[HTC2Configuration.GROUP_COUNT];
			this.HtcSettings = new HtcSettings(this);
		}

		public const int GROUP_COUNT = 12;
		public const int CHANNEL_COUNT = 24;
		public const int MAX_CHANNEL_GROUP_NAME_LENGTH = 12;

		[DataMember]
		public Channel[] Channels { get; private set; }

		[DataMember]
		public Group[] Groups { get; private set; }

		[DataMember]
		public HtcSettings HtcSettings { get; private set; }
	}
}
