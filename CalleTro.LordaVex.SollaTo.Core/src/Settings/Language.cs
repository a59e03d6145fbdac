/*
 * A fixed table of eight display languages, each with an id, English and native names and a
 * culture string. Entries are looked up by id or listed read-only.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace CalleTro.LordaVex.SollaTo.Core.Settings
{
	[DataContract]
	public class Language
	{
		/// <summary>
		/// Each entry's id equals its index in this array, which GetById relies on.
		/// </summary>
		private static readonly Language[] langs =
		{
			new Language(0, "Polish","Polski", "pl-PL"),
			new Language(1, "English","English", "en-US"),
			new Language(2, "German","Deutsch", "de-DE"),
			new Language(3, "French","Français", "fr-FR"),
			new Language(4, "Russian","Ру́сский", "ru-RU"),
			new Language(5, "Dutch","Nederlands", "nl-NL"),
			new Language(6, "Czech","Český", "cs-CZ"),
			new Language(7, "Italian","Italiana", "it-IT")
		};

		public static readonly IReadOnlyCollection<Language> AllLanguages = new List<Language>(langs).AsReadOnly();

		public Language()
		{
		}

		private Language(int id, string name, string nativeName, string cultureInfoStr)
		{
			Id = id;
			NativeName = nativeName;
			EnglishName = name;
			CultureInfoSerialization = cultureInfoStr;
		}

		[DataMember]
		public int Id { get; private set; }
		[DataMember]
		public string EnglishName { get; private set; }
		[DataMember]
		public string NativeName { get; private set; }
		[DataMember]
		public string CultureInfoSerialization { get; private set; }

		[XmlIgnore]
		[IgnoreDataMember]
		public CultureInfo CultureInfo { get { return CultureInfo.GetCultureInfo(CultureInfoSerialization); } }

		public static Language GetById(int id)
		{
			// Indexes the array directly, so an id outside 0 to 7 throws IndexOutOfRangeException.
			return langs[id];
		}
		public override string ToString()
		{
			return string.Format("{0} ({1})", NativeName, EnglishName);
		}
	}
}
