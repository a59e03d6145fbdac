/*
 * Converts an HTC2Configuration to and from two memory blocks on a device. One is a names block at
 * address 0 with 24-byte slots; the other is a config block at 0x2000 with packed group records
 * and global settings. Loading reads both blocks and decodes them in FillConfiguration. Saving
 * encodes both, writes them, sets the clock and resets the device. Each path closes the device in
 * a finally block and wraps any failure. The write and read layouts must stay in step field by
 * field.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Text;
using CalleTro.LordaVex.SollaTo.Core.Firmware;
using CalleTro.LordaVex.SollaTo.Core.Settings;
using CalleTro.LordaVex.SollaTo.Core.Settings.Locations;

namespace CalleTro.LordaVex.SollaTo.Core.SettingsConverter
{
	class SettingsConverterVer1 : SettingsConverter
	{
		const int FIRST_SECTOR_ADDR = 0;
		const int SECOND_SECTOR_ADDR = 0x1000;
		const int CONFIG_STRUCT_FLASH_ADDR = SECOND_SECTOR_ADDR + 0x1000;

		const byte ASTRO_MASK = 0x08; //0b1000
		const byte AUTO_MASK = 0x04; //0b0100
		const byte WEEKLY_MASK = 0x02; //0b0010
		const byte DAILY_MASK = 0x01; //0b0001

		const byte GLOBAL_AUTO_MASK = 0x20; //0b0010 0000
		const byte GLOBAL_ASTRO_MASK = 0x40; //0b0100 0000
		const byte GLOBAL_RAND_MASK = 0x80; //0b1000 0000
		const byte RANDOM_45 = 0x08; //0b1000
		const byte RANDOM_30 = 0x04; //0b0100
		const byte RANDOM_15 = 0x02; //0b0010
		const byte RANDOM_5 = 0x01; //0b0001

		IDevice device;
		public SettingsConverterVer1(IDevice dev)
		{
			device = dev;
		}
		public int Version
		{
			get
			{
				return 1;
			}
		}

		public HTC2Configuration LoadFromDevice()
		{
			device.Open();
			try
			{
				byte[] cfgData = device.ReadMemoryBlock(CONFIG_STRUCT_FLASH_ADDR);
				byte[] namesData = device.ReadMemoryBlock(FIRST_SECTOR_ADDR);

				return FillConfiguration(cfgData, namesData);
			}
			catch (Exception ex)
			{
				// Any failure, including a malformed block, comes out as this wrapper with the
				// cause as its inner exception; Close still runs afterwards.
				throw new Exception("Failed to load settings", ex);
			}
			finally
			{
				device.Close();
			}
			
		}

		public void SaveToDevice(HTC2Configuration settings)
		{
			device.Open();
			try
			{
				device.WriteMemoryBlock(FIRST_SECTOR_ADDR, GetNamesDataArray(settings));
				device.WriteMemoryBlock(CONFIG_STRUCT_FLASH_ADDR, GetConfigDataArray(settings));
				// The clock is set from the configuration's DateTime, which FillConfiguration sets
				// to the time of loading.
				device.SetDateTime(settings.HtcSettings.DateTime);
				device.Reset();
				// This blocks the calling thread for three seconds after the reset, before the
				// device is closed.
				Thread.Sleep(3000);

			}
			catch (Exception ex)
			{
				throw new Exception("Failed to write settings", ex);
			}
			finally
			{
				device.Close();
			}
		}

		//private data handling functions (bytes build from and convert to data object structs .. )

		//FIRST_SECTOR SETTINGS
		private byte[] GetNamesDataArray(HTC2Configuration conf)
		{
			// Unused bytes stay 0xFF, which GetName on the read side treats as an empty slot,
			// meaning the default name.
			byte[] output = Enumerable.Repeat<byte>(0xFF, 0x3E8).ToArray();

			// Each slot is 24 bytes; a default name leaves the slot at 0xFF. A name whose UTF-8
			// bytes and terminator do not fit is cut at the slot's end, without the terminator.
			Action<int, Unit> WriteName = (address, unit) =>
			{
				if (!unit.HasDefaultName)
				{
					var nameBytes = Encoding.UTF8.GetBytes(unit.Name + '\0');
					Array.Copy(nameBytes, 0, output, address, Math.Min(nameBytes.Length, 0x18));
				}
			};

			foreach (var channel in conf.Channels)
			{
				// Channel n occupies bytes 24n to 24n+23, so channel 2 starts at 0x30.
				WriteName(0x18 * channel.Number, channel);
			}


			foreach (var group in conf.Groups)
			{
				// Group slots follow the 24 channel slots: group n starts at (24 + n) * 24, so
				// group 0 is at 0x240 and group 11 at 0x348.
				WriteName((0x18 + group.Number) * 0x18, group);
			}

			return output;
		}

		private  byte[] GetConfigDataArray(HTC2Configuration conf)
		{
			// Bytes past the written fields stay 0xFF. BinaryWriter writes multi-byte values
			// little-endian.
			byte[] output = Enumerable.Repeat<byte>(0xFF, 0x3E8).ToArray();
			using (var configMemory = new MemoryStream(output))
			using (var binaryWriter = new BinaryWriter(configMemory))
			{
				//write 12 groups
				//1 mode byte
				//32 bytes (8x2 up, 8x2 down) time plan
				//1 byte daySet, 4 bytes activated channels bitset
				//total: 38B
				foreach (var group in conf.Groups)
				{
					byte mode = 0;
					// Exactly one of the daily and weekly bits is set here; the reader rejects a
					// record that has both.
					mode |= (byte)(group.IsDailyModeActive ? DAILY_MASK : WEEKLY_MASK);
					mode |= (byte)(group.IsAutoActive ? AUTO_MASK : 0x00);
					mode |= (byte)(group.IsAstroActive ? ASTRO_MASK : 0x00);

					binaryWriter.Write(mode);

					//up
					//day
					binaryWriter.Write((byte)group.DailyModePlan.UpHour.Hour);
					// Slot 0 of each time array is the daily plan and slots 1 to 7 are the weekly
					// plans; FillConfiguration splits them the same way.
					binaryWriter.Write((byte)group.DailyModePlan.UpHour.Minute);
					//other days
					foreach (DayPlan plan in group.WeeklyModePlans)
					{
						binaryWriter.Write((byte)plan.UpHour.Hour);
						binaryWriter.Write((byte)plan.UpHour.Minute);
					}
					//down
					//day
					binaryWriter.Write((byte)group.DailyModePlan.DownHour.Hour);
					binaryWriter.Write((byte)group.DailyModePlan.DownHour.Minute);
					//other days
					foreach (DayPlan plan in group.WeeklyModePlans)
					{
						binaryWriter.Write((byte)plan.DownHour.Hour);
						binaryWriter.Write((byte)plan.DownHour.Minute);
					}

					//days of week
					byte weekSet = 0x00;
					for (int i = 0; i < 7; i++)
					{
						//if day of week active
						if (group.WeeklyModePlans[i].Enabled)
						{
							// Bit i marks WeeklyModePlans[i] as enabled, so plans 0 and 2 give
							// 0x05; the reader maps bit j-1 back to plan j-1.
							weekSet |= (byte)(1 << i);
						}
					}
					binaryWriter.Write(weekSet);

					uint channels = 0;
					foreach (var channel in group.Channels)
					{
						// Each channel sets the bit equal to its number, so channels 0 and 3 give
						// 0x00000009.
						channels = channels | (1U << channel.Number);
					}
					binaryWriter.Write(channels);
				}

				//store Htc settings
				HtcSettings settings = conf.HtcSettings;
				Location location = conf.HtcSettings.Location;

				// The global section follows directly after the twelve 38-byte group records, at
				// offset 456.
				binaryWriter.Write((SByte)settings.AstroAdjustUp);
				binaryWriter.Write((SByte)settings.AstroAdjustDown);

				// long / lat
				binaryWriter.Write((Int16)location.Longitude);
				binaryWriter.Write((Int16)location.Latitude);

				//time zone
				TimeSpan zoneOffset = location.TimeZoneInfo.BaseUtcOffset;
				// Only the base offset is stored, as signed hours and minutes: -03:30 gives -3 and
				// -30. Daylight saving travels separately in IsDst.
				binaryWriter.Write((SByte)zoneOffset.Hours);
				binaryWriter.Write((SByte)zoneOffset.Minutes);

				binaryWriter.Write(settings.IsDst);
				binaryWriter.Write((byte)location.City.Id);

				byte firstGlobalByte = 0;
				firstGlobalByte |= (byte)(settings.IsGlobalAstro ? GLOBAL_ASTRO_MASK : 0);
				firstGlobalByte |= (byte)(settings.IsGlobalAuto ? GLOBAL_AUTO_MASK : 0);
				firstGlobalByte |= (byte)(settings.IsGlobalRandom ? GLOBAL_RAND_MASK : 0);
				// Each allowed random time adds its flag and jumps to case 0, which writes the
				// rest. A value of 0 adds no flag, and any other value throws before anything
				// further is written. For example, RandomTime 30 sets 0x04.
				switch (settings.RandomTime)
				{
					case 5:
						firstGlobalByte |= RANDOM_5;
						goto case 0;
					case 15:
						firstGlobalByte |= RANDOM_15;
						goto case 0;
					case 30:
						firstGlobalByte |= RANDOM_30;
						goto case 0;
					case 45:
						firstGlobalByte |= RANDOM_45;
						goto case 0;
					default:
						throw new Exception("Invalid random time: " + settings.RandomTime);

					case 0:
						binaryWriter.Write(firstGlobalByte);
						binaryWriter.Write((byte)settings.Language.Id);
						// A zero spacer byte that the reader skips.
						binaryWriter.Write((byte)0);
						binaryWriter.Write((UInt16)settings.DisplayBrightness);
						binaryWriter.Write((settings.IsAutoReportEnabled));
						binaryWriter.Write((settings.IsManualReportEnabled));

						// The block ends with one two-way byte per channel in array order, matched
						// by index on read.
						foreach (var channel in conf.Channels)
						{
							binaryWriter.Write(channel.IsTwoWay);
						}

						binaryWriter.Close();
						configMemory.Close();
						return output;
				}
			}
		}

		private  HTC2Configuration FillConfiguration(byte[] cfgData, byte[] namesData)
		{
			// Builds channels first, then groups that point to those same Channel objects, then
			// the global section. The reader moves forward in sequence, so the read order must
			// mirror GetConfigDataArray exactly.
			HTC2Configuration output = new HTC2Configuration();

			using (MemoryStream memoryOfConfiguration = new MemoryStream(cfgData))
			{
				BinaryReader reader = new BinaryReader(memoryOfConfiguration);
				Func<int, string> GetName = (address) =>
				{
					string result = null;

					// A first byte of 0xFF marks an empty slot, so the name is null and the unit
					// falls back to its default name. Otherwise the name ends at the first zero
					// byte or after 24 bytes, whichever comes first.
					if (namesData[address] != 0xFF)
					{
						int nameBytesCount = 0;
						for (; nameBytesCount < 24; nameBytesCount++)
						{
							if (namesData[address + nameBytesCount] == 0) break;
						}

						result = Encoding.UTF8.GetString(namesData, address, nameBytesCount);
					}
					return result;
				};

				for (int i = 0; i < HTC2Configuration.CHANNEL_COUNT; i++)
				{
					string name = GetName(0x18 * i);
					// Every channel is created one-way here; IsTwoWay is filled in from the last
					// section of the config block.
					output.Channels[i] = new Channel(i, name);
				}

				for (int i = 0; i < HTC2Configuration.GROUP_COUNT; i++)
				{
					string name = GetName((0x18 + i) * 0x18);
					Group group = new Group(i, name);

					//read every group
					byte mode = reader.ReadByte();
					if ((mode & DAILY_MASK) > 0)
					{
						group.IsDailyModeActive = true;
						if ((mode & WEEKLY_MASK) > 0)
						{
							// Both bits set fails the whole load; neither bit set is accepted and
							// leaves the group in weekly mode.
							throw new Exception("both daily and weekly mode active");
						}
					}
					if ((mode & AUTO_MASK) > 0)
					{
						group.IsAutoActive = true;
					}
					if ((mode & ASTRO_MASK) > 0)
					{
						group.IsAstroActive = true;
					}

					//start times (up, down)
					{
						DateTime[] upTimes = new DateTime[8], downTimes = new DateTime[8];

						Action<DateTime[]> ReadTimeArr = arr =>
						{
							for (int j = 0; j < 8; j++)
							{
								byte hour = reader.ReadByte();
								byte min = reader.ReadByte();
								// Times are placed on day 1 of year 1 because only hour and minute
								// matter; an hour above 23 or a minute above 59 throws here.
								arr[j] = new DateTime(1, 1, 1, hour, min, 0);
							}
						};

						ReadTimeArr(upTimes);
						ReadTimeArr(downTimes);

						//every day of week
						DayPlan dailyPlan = new DayPlan();
						dailyPlan.UpHour = upTimes[0];
						dailyPlan.DownHour = downTimes[0];
						dailyPlan.Enabled = group.IsDailyModeActive;
						group.DailyModePlan = dailyPlan;

						//read weekset
						byte activeSet = reader.ReadByte();
						for (int j = 1; j < 8; j++)
						{
							DayPlan plan = new DayPlan();
							// Weekday plan j reads bit j-1, so activeSet 0x05 enables
							// WeeklyModePlans[0] and [2].
							if ((activeSet & (1 << (j - 1))) > 0)
							{
								plan.Enabled = true;
							}
							plan.UpHour = upTimes[j];
							plan.DownHour = downTimes[j];
							group.WeeklyModePlans[j - 1] = plan;
						}
					}
					//fetch channel bitmask
					uint activeChannels = reader.ReadUInt32();
					List<Channel> list = new List<Channel>();
					for (int j = 0; j < HTC2Configuration.CHANNEL_COUNT; j++)
					{
						// Only bits 0 to 23 are checked, and the matching Channel instances from
						// output.Channels are shared with the group.
						if ((activeChannels & (uint)(1 << j)) > 0)
						{
							list.Add(output.Channels[j]);
						}
					}
					group.Channels = list;

					//set group
					output.Groups[i] = group;
				}

				//others

				output.HtcSettings.AstroAdjustUp = reader.ReadSByte();
				output.HtcSettings.AstroAdjustDown = reader.ReadSByte();

				// long / lat
				Location loc = new Location();
				loc.Longitude = reader.ReadInt16();
				loc.Latitude = reader.ReadInt16();

				//time zone
				SByte timeZoneHours = reader.ReadSByte();
				SByte timeZoneMinutes = reader.ReadSByte();
				// The offset is rebuilt from signed hours and minutes, so 1 and 0 give +01:00. It
				// is then matched against the sorted TimeZones list: the first zone with equal
				// hours and minutes wins, and no match aborts the load.
				TimeSpan timeZone = new TimeSpan(timeZoneHours, timeZoneMinutes, 0);
				loc.TimeZoneInfo = null;

				foreach (TimeZoneInfo z in City.TimeZones)
				{
					if (z.BaseUtcOffset.Hours == timeZone.Hours)
					{
						if (z.BaseUtcOffset.Minutes == timeZone.Minutes)
						{
							loc.TimeZoneInfo = z;
							break;
						}
					}
				}

				if (loc.TimeZoneInfo == null)
				{
					throw new Exception(string.Format("Invalid time zone: {0}:{1}", timeZone.Hours, timeZone.Minutes));
				}

				output.HtcSettings.IsDst = reader.ReadBoolean();
				//city id
				byte cityId = reader.ReadByte();
				// The city byte indexes City.Cities, so an id past the end of that list fails the
				// load.
				loc.City = City.GetById(cityId);
				//set location
				output.HtcSettings.Location = loc;

				//global byte:
				byte globalSettings = reader.ReadByte();

				output.HtcSettings.IsGlobalAstro = (globalSettings & GLOBAL_ASTRO_MASK) > 0;
				output.HtcSettings.IsGlobalAuto = (globalSettings & GLOBAL_AUTO_MASK) > 0;
				output.HtcSettings.IsGlobalRandom = (globalSettings & GLOBAL_RAND_MASK) > 0;
				// Only the low four bits pick the random time, and only a single set flag maps to
				// a value; 0, or a combination such as 0x03, gives 0.
				switch (globalSettings & 0x0F)
				{
					case RANDOM_5:
						output.HtcSettings.RandomTime = 5;
						break;
					case RANDOM_15:
						output.HtcSettings.RandomTime = 15;
						break;
					case RANDOM_30:
						output.HtcSettings.RandomTime = 30;
						break;
					case RANDOM_45:
						output.HtcSettings.RandomTime = 45;
						break;
					default:
						output.HtcSettings.RandomTime = 0;
						break;
				}

				// The language byte indexes the fixed language table, and the spacer byte after it
				// is read and discarded.
				output.HtcSettings.Language = Language.GetById(reader.ReadByte());
				reader.ReadByte();

				output.HtcSettings.DisplayBrightness = reader.ReadUInt16();
				output.HtcSettings.IsAutoReportEnabled = reader.ReadBoolean();
				output.HtcSettings.IsManualReportEnabled = reader.ReadBoolean();

				//two-way info
				for (int i = 0; i < HTC2Configuration.CHANNEL_COUNT; i++)
				{
					output.Channels[i].IsTwoWay = reader.ReadBoolean();
				}

				// The clock is not read from the block, so DateTime is set to the local time of
				// loading, which SaveToDevice later writes back.
				output.HtcSettings.DateTime = DateTime.Now;

				reader.Close();
			}

			return output;
		}
	}
}
